// Stand-in for the POP engine's pick-list window (MELDADEX.RMSPOP.Forms), written for this module.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MELDADEX.RMSPOP.Forms
{
    /// <summary>A modal pick list: the rows in a grid (dgvRows), OK (btnOK) takes the current row, Cancel (btnCancel) none.</summary>
    internal class PopLookupForm : Form
    {
        private readonly DataGridView _grid;
        private readonly DataView _rows;

        internal PopLookupForm(string title, DataTable table)
        {
            Text = "POP - " + title;
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            _rows = table.DefaultView;
            _grid = new DataGridView
            {
                Name = "dgvRows",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                DataSource = _rows
            };
            _grid.CellDoubleClick += delegate { if (_grid.CurrentRow != null) DialogResult = DialogResult.OK; };
            var ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        /// <summary>Shows the list; the picked row, or null when cancelled or the list is empty.</summary>
        internal DataRowView Pick()
        {
            if (ShowDialog() != DialogResult.OK || _grid.CurrentRow == null)
                return null;
            return _grid.CurrentRow.DataBoundItem as DataRowView;
        }
    }
}
