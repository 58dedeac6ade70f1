// Stand-in for the host framework's grid helpers (MELDADEX.APP.Forms RrAdvGrid/GridFormat/GridHelper, MELDADEX.APP.Forms.Controls.Grid), written for this module.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace MELDADEX.APP.Forms
{
    /// <summary>Gives the layout of a grid band (rrListLayout of band index).</summary>
    public delegate rrListLayout GridLayoutReader(int index);

    /// <summary>A grid control with the host's layout handling: CreateManager takes the layout reader; binding the data applies
    /// the layout, then raises InitializeLayout; RefreshLayout is raised when the layout is applied again.</summary>
    public class RrAdvGrid : UserControl
    {
        private readonly UltraGrid _grid = new UltraGrid { Dock = DockStyle.Fill };
        private readonly rrListConfig _config = new rrListConfig();
        private GridLayoutReader _reader;

        public RrAdvGrid()
        {
            Controls.Add(_grid);
            _grid.InitializeLayout += (s, e) =>
            {
                ApplyLayout(e.Layout);
                var handler = InitializeLayout;
                if (handler != null)
                    handler(this, e);
                var refresh = RefreshLayout;
                if (refresh != null)
                    refresh(this, e);
            };
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeLayoutEventHandler RefreshLayout;

        public UltraGrid Grid { get { return _grid; } }

        public rrListConfig Config { get { return _config; } }

        public object DataSource
        {
            get { return _grid.DataSource; }
            set { _grid.DataSource = value; }
        }

        public string DataMember
        {
            get { return _grid.DataMember; }
            set { _grid.DataMember = value; }
        }

        /// <summary>Arrow keys move between cells (and Enter to the next cell).</summary>
        public bool KeyNavigation { get; set; }

        /// <summary>Lets the user change cells (or not).</summary>
        public void EnableUpdate(bool enable)
        {
            _grid.DisplayLayout.Override.AllowUpdate = enable ? DefaultableBoolean.True : DefaultableBoolean.False;
        }

        /// <summary>Takes the layout reader the grid's layout comes from.</summary>
        public void CreateManager(IModuleContext context, GridLayoutReader reader)
        {
            _reader = reader;
        }

        private void ApplyLayout(UltraGridLayout layout)
        {
            rrListLayout list = _reader == null ? null : _reader(0);
            if (list == null || list.Bands.Count == 0 || layout.Bands.Count == 0)
                return;
            var wanted = new Dictionary<string, rrGridColumn>();
            foreach (rrGridColumn c in list.Bands[0].Columns)
                wanted[c.Key] = c;
            foreach (UltraGridColumn column in layout.Bands[0].Columns)
            {
                rrGridColumn c;
                if (wanted.TryGetValue(column.Key, out c))
                {
                    column.Hidden = !c.Visible;
                    if (c.Width > 0)
                        column.Width = c.Width;
                    column.Header.VisiblePosition = c.Position;
                }
                else
                {
                    column.Hidden = true;
                }
            }
        }

        /// <summary>Sorts by the first sortable column of the layout; false when there is none.</summary>
        public bool InitSortOrder()
        {
            rrListLayout list = _reader == null ? null : _reader(0);
            if (list == null || list.Bands.Count == 0 || _grid.DisplayLayout.Bands.Count == 0)
                return false;
            foreach (rrGridColumn c in list.Bands[0].Columns)
            {
                if (c.Visible && c.Sortable && _grid.DisplayLayout.Bands[0].Columns.Exists(c.Key))
                {
                    _grid.DisplayLayout.Bands[0].SortedColumns.Add(c.Key, false);
                    return true;
                }
            }
            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (KeyNavigation && keyData == Keys.Enter && _grid.ActiveCell != null)
            {
                _grid.PerformAction(UltraGridAction.NextCell);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>Look of grids and their drop-downs.</summary>
    public static class GridFormat
    {
        /// <summary>Back colour of cells that cannot be changed.</summary>
        public static readonly Color DISABLED_COLOR = SystemColors.Control;

        /// <summary>A drop-down that stores valueMember and shows displayMember.</summary>
        public static UltraDropDown CreateDropDown(string valueMember, string displayMember)
        {
            var dd = new UltraDropDown { ValueMember = valueMember, DisplayMember = displayMember, Visible = false };
            InitDropDown(dd);
            return dd;
        }

        /// <summary>Gives the drop-down the host's look (headers shown, the value column hidden when another is displayed).</summary>
        public static void InitDropDown(UltraDropDown dropDown)
        {
            dropDown.Visible = false;
            dropDown.InitializeLayout += (s, e) =>
            {
                if (e.Layout.Bands.Count == 0 || string.IsNullOrEmpty(dropDown.DisplayMember) || dropDown.DisplayMember == dropDown.ValueMember)
                    return;
                if (e.Layout.Bands[0].Columns.Exists(dropDown.ValueMember))
                    e.Layout.Bands[0].Columns[dropDown.ValueMember].Hidden = true;
            };
        }
    }

    /// <summary>Keyboard and error handling of editable grids.</summary>
    public static class GridHelper
    {
        /// <summary>Enter commits the cell and moves to the next; Escape undoes the cell's change.</summary>
        public static void ActiveCellKeyDown(UltraGrid grid, KeyEventArgs e)
        {
            if (grid.ActiveCell == null)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                grid.PerformAction(UltraGridAction.ExitEditMode);
                grid.PerformAction(UltraGridAction.NextCell);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                grid.PerformAction(UltraGridAction.UndoCell);
                e.Handled = true;
            }
        }

        /// <summary>Shows the grid's data error in a message box instead of the grid's own.</summary>
        public static void ErrorHandler(Form owner, ErrorEventArgs e)
        {
            e.Cancel = true;
            Dialog.HandleValidation(e.ErrorText);
        }
    }
}

namespace MELDADEX.APP.Forms.Controls.Grid
{
    /// <summary>Keeps the column layout (widths, hidden, order) a user saved for a grid.</summary>
    public class rrGridViewManager
    {
        private readonly UltraGrid _grid;
        private readonly Dictionary<string, int[]> _saved = new Dictionary<string, int[]>();

        public rrGridViewManager(UltraGrid grid)
        {
            _grid = grid;
        }

        public UltraGrid Grid { get { return _grid; } }

        /// <summary>Remembers the band 0 columns' width, hidden state and position.</summary>
        public void Save()
        {
            _saved.Clear();
            if (_grid.DisplayLayout.Bands.Count == 0)
                return;
            foreach (UltraGridColumn c in _grid.DisplayLayout.Bands[0].Columns)
                _saved[c.Key] = new[] { c.Width, c.Hidden ? 1 : 0, c.Header.VisiblePosition };
        }

        /// <summary>Puts the remembered layout back (nothing when none was saved).</summary>
        public void Restore()
        {
            if (_grid.DisplayLayout.Bands.Count == 0)
                return;
            foreach (UltraGridColumn c in _grid.DisplayLayout.Bands[0].Columns)
            {
                int[] v;
                if (_saved.TryGetValue(c.Key, out v))
                {
                    c.Width = v[0];
                    c.Hidden = v[1] == 1;
                    c.Header.VisiblePosition = v[2];
                }
            }
        }
    }

    /// <summary>The grid's column commands: GridSave remembers the layout, GridView puts it back, GridOpt lets the user pick the shown columns.</summary>
    public static class GridMenuManager
    {
        public static void ToolbarClicked(rrGridViewManager gvm, ToolClickEventArgs e)
        {
            if (gvm == null)
                return;
            switch (e.Tool.Key)
            {
                case "GridSave":
                    gvm.Save();
                    break;
                case "GridView":
                    gvm.Restore();
                    break;
                case "GridOpt":
                    ChooseColumns(gvm.Grid);
                    break;
            }
        }

        private static void ChooseColumns(UltraGrid grid)
        {
            if (grid.DisplayLayout.Bands.Count == 0)
                return;
            using (var form = new Form { Text = "Columns", StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(260, 320) })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                var columns = new List<UltraGridColumn>();
                foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
                {
                    columns.Add(c);
                    list.Items.Add(string.IsNullOrEmpty(c.Header.Caption) ? c.Key : c.Header.Caption, !c.Hidden);
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                for (int i = 0; i < columns.Count; i++)
                    columns[i].Hidden = !list.GetItemChecked(i);
            }
        }
    }
}
