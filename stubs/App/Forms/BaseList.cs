// Stand-in for the host framework's base list forms and form factory (MELDADEX.APP.Forms: frmBaseList, frmBaseListView, frmBaseListEdit, frmBaseListWksh, FormFactory), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.Resources;

namespace MELDADEX.APP.Forms
{
    /// <summary>
    /// Base of the list screens: a toolbar (tools "RecAdd", "RecEdit", "RecCopy", "RecDel", "Refresh", "cmbFilter"...; ribbon tab "HOME"),
    /// a search box and ListGrid, which shows the rows of the list business object got through GetObject. Its commands call
    /// AddRecord, EditRecord, CopyRecord, DeleteRecord and RefreshData. As a lookup (FormFactory.CreateLookup) OK gives back
    /// the active row through GetSelected.
    /// </summary>
    public class frmBaseList : frmBase
    {
        /// <summary>Commands and events a list screen takes part in.</summary>
        public enum ToolbarCommand
        {
            Clicked,
            ValueChanged,
            Navigate,
            Activate,
            Add,
            New,
            Edit,
            Copy,
            Delete,
            Open,
            Save,
            Revert,
            SearchConditions,
            RecClose,
            RecEdit,
            RecReopen
        }

        protected UltraToolbarsManager ToolBar;
        protected UltraGrid ListGrid;
        protected UltraTextEditor txtSearch;
        protected UltraLabel lblSearch;
        protected UltraStatusBar ultraSB;
        protected Panel pnlList0;
        protected Panel pnlList1;
        protected Panel pnlList2;
        protected Panel pnlCommand;
        protected ToolBase btnRecAdd;
        protected ToolBase btnRecEdit;
        protected ToolBase btnRecCopy;
        protected ToolBase btnRecDel;

        /// <summary>The loaded rows and their business object (no rows until the list is first loaded; null without a list business object).</summary>
        protected rrListData _list;

        /// <summary>The list business object whose rows the grid shows (set by GetObject).</summary>
        private IBusinessList _source;

        /// <summary>The grid view manager of the grid's column commands (GridSave, GridView, GridOpt).</summary>
        protected MELDADEX.APP.Forms.Controls.Grid.rrGridViewManager _gvm;

        private readonly rrListConfig _config = new rrListConfig();
        private readonly HashSet<ToolbarCommand> _commands = new HashSet<ToolbarCommand>();
        private readonly Button _btnOK = new Button { Name = "btnOK", Text = "OK", Visible = false };
        private readonly Button _btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Visible = false };
        private Delegate _handler;
        private object _picked;
        private string _param;
        private bool _opened;
        private bool _loading;

        public frmBaseList()
        {
            BuildForm();
        }

        public frmBaseList(IModuleContext context) : base(context)
        {
            BuildForm();
        }

        private void BuildForm()
        {
            Size = new Size(760, 480);
            pnlList0 = new Panel { Name = "pnlList0", Dock = DockStyle.Fill };
            pnlList1 = new Panel { Name = "pnlList1", Dock = DockStyle.Top, Height = 34 };
            pnlList2 = new Panel { Name = "pnlList2", Dock = DockStyle.Fill };
            pnlCommand = new Panel { Name = "pnlCommand", Dock = DockStyle.Bottom, Height = 36, Visible = false };

            lblSearch = new UltraLabel { Name = "lblSearch", Text = MELDADEX.APP.Resources.ResAppText.Text("FRM_LIST_SEARCH"), Location = new Point(6, 9), Size = new Size(150, 20) };
            txtSearch = new UltraTextEditor { Name = "txtSearch", Location = new Point(160, 6), Size = new Size(260, 22) };
            txtSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; RefreshData(); } };
            txtSearch.TextChanged += (s, e) => { if (_opened) RefreshData(); };
            pnlList1.Controls.Add(lblSearch);
            pnlList1.Controls.Add(txtSearch);

            ListGrid = new UltraGrid { Name = "ListGrid", Dock = DockStyle.Fill };
            ListGrid.InitializeLayout += (s, e) => LayoutGrid(e.Layout);
            ListGrid.DoubleClickRow += (s, e) => RowDoubleClicked();
            ListGrid.AfterCellActivate += (s, e) => { if (!_loading) DataRowActivated(); };
            pnlList2.Controls.Add(ListGrid);

            _btnOK.Click += (s, e) => PickActiveRow();
            _btnCancel.Location = new Point(pnlCommand.Width - 90, 6);
            _btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnOK.Location = new Point(pnlCommand.Width - 175, 6);
            _btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlCommand.Controls.Add(_btnOK);
            pnlCommand.Controls.Add(_btnCancel);

            ultraSB = new UltraStatusBar { Name = "ultraSB", Dock = DockStyle.Bottom };

            pnlList0.Controls.Add(pnlList2);
            pnlList0.Controls.Add(pnlList1);
            Controls.Add(pnlList0);
            Controls.Add(pnlCommand);
            Controls.Add(ultraSB);

            ToolBar = new UltraToolbarsManager();
            ToolBar.DockWithinContainer = this;
            btnRecAdd = AddTool("RecAdd", AppResource.TXT_NEW);
            btnRecEdit = AddTool("RecEdit", "Edit");
            btnRecCopy = AddTool("RecCopy", "Copy");
            btnRecDel = AddTool("RecDel", "Delete");
            AddTool("RecSave", "Save");
            AddTool("RecUndo", "Undo");
            AddTool("Refresh", "Refresh");
            AddTool("GridSave", "Save layout");
            AddTool("GridView", "Fit columns");
            AddTool("GridOpt", "Columns");
            AddTool("WkshOpen", "Open");
            AddTool("WkshCommit", "Commit");
            AddTool("RecClose", "Close");
            var filter = new ComboBoxTool("cmbFilter");
            filter.SharedProps.Caption = "Filter";
            filter.SharedProps.Visible = false;
            ToolBar.Tools.Add(filter);

            RibbonTab home = ToolBar.Ribbon.Tabs.Add("HOME");
            home.Caption = "Home";
            AddGroup(home, "NAV", "RecClose");
            AddGroup(home, "DATAOPT", "RecAdd", "RecEdit", "RecCopy", "RecDel", "RecSave", "RecUndo");
            AddGroup(home, "FILTER", "cmbFilter");
            AddGroup(home, "REFRESH", "Refresh", "GridSave", "GridView", "GridOpt");
            AddGroup(home, "WKSH", "WkshOpen", "WkshCommit");
            foreach (string key in new[] { "RecSave", "RecUndo", "WkshOpen", "WkshCommit" })
                ToolBar.Tools[key].SharedProps.Visible = false;

            ToolBar.ToolClick += (s, e) => ToolbarClicked(e);
            ToolBar.ToolValueChanged += (s, e) => ToolbarValueChanged(e);

            _gvm = new MELDADEX.APP.Forms.Controls.Grid.rrGridViewManager(ListGrid);
            Load += (s, e) => { if (!_opened) Open(); onFormLoadFinished(); };
            // The screen closes either way: an error that FormUnloaded lets out is shown through Application.ThreadException.
            FormClosed += (s, e) => { try { FormUnloaded(); } catch (Exception ex) { Application.OnThreadException(ex); } };
        }

        private ToolBase AddTool(string key, string caption)
        {
            var tool = new ButtonTool(key);
            tool.SharedProps.Caption = caption;
            ToolBar.Tools.Add(tool);
            return tool;
        }

        private static void AddGroup(RibbonTab tab, string key, params string[] tools)
        {
            RibbonGroup group = tab.Groups.Add(key);
            group.Caption = key;
            group.Tools.AddToolRange(tools);
        }

        /// <summary>How the list loads and lays out its grid.</summary>
        public rrListConfig ListConfig { get { return _config; } }

        /// <summary>True when the list was opened to pick a record (OK gives back the active row).</summary>
        public bool IsLookup { get; internal set; }

        /// <summary>The business object of type T, remembered as the list's source when it is a list.</summary>
        protected T GetObject<T>(IBusinessContext context)
        {
            T bo = ObjectFactory.GetObject<T>(context);
            var list = bo as IBusinessList;
            if (list != null)
            {
                _source = list;
                if (_list == null)
                    _list = new rrListData(list, new ArrayList());
            }
            return bo;
        }

        /// <summary>The record of the active row (null when none).</summary>
        public object ActiveDataRowObject
        {
            get { return ListGrid.ActiveRow == null ? null : ListGrid.ActiveRow.ListObject; }
        }

        /// <summary>The record of the active row as T (default when none or not a T).</summary>
        public T GetSelected<T>()
        {
            object record = ActiveDataRowObject ?? _picked;
            return record is T ? (T)record : default(T);
        }

        /// <summary>Loads the rows and shows them; the first time also lays out the screen. False when the user may not see the list.</summary>
        public bool Open()
        {
            if (!HasRight(GetManagerRightKey))
            {
                Dialog.HandleValidation(MELDADEX.APP.Resources.ResAppText.Text("MSG_NO_ACCESS"));
                return false;
            }
            if (!_opened)
            {
                ListConfig.Load(FormID);
                ShowLookupButtons();
                InitForm();
                BindForm();
                OpenList(_param);
                LoadRows();
                ApplySortOrder();
                LayoutForm(ListFormAction.Load);
                _opened = true;
            }
            else
            {
                OpenList(_param);
                LoadRows();
                LayoutForm(ListFormAction.Refresh);
            }
            UpdateListStatus();
            DataRowActivated();
            return true;
        }

        /// <summary>Opens the list to pick a record: OK (or a double click) calls the handler with the record and closes with OK.</summary>
        public bool Open<T>(ILookupFormRule rule, LookupFormAction action, LookupFormHandler<T> handler, string param)
        {
            IsLookup = true;
            _handler = handler;
            _param = param;
            return Open();
        }

        /// <summary>Makes the row whose record's Code, Number, ID (or item code, account number, message title) is key the active row (nothing when key is empty or not found).</summary>
        public void FindByKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                return;
            foreach (UltraGridRow row in ListGrid.Rows)
            {
                foreach (string name in new[] { "Code", "Number", "ID", "ItemLookupCode", "AccountNumber", "Title" })
                {
                    object value = rrFilterCondition.ValueOf(row.ListObject, name);
                    if (value != null && string.Equals(Convert.ToString(value), key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        ListGrid.ActiveRow = row;
                        return;
                    }
                }
            }
        }

        /// <summary>The rows of the list business object that match the search text and the view's filters.</summary>
        protected virtual IList SelectRows()
        {
            if (_source == null)
                return null;
            IList rows = _source.SelectList(txtSearch.Text.Trim());
            return _source.View == null ? rows : _source.View.Apply(rows);
        }

        private void LoadRows()
        {
            _loading = true;
            try
            {
                IList rows = SelectRows();
                if (rows != null)
                {
                    _list = new rrListData(_source, rows);
                    ListGrid.DataSource = rows;
                }
            }
            finally
            {
                _loading = false;
            }
        }

        /// <summary>Loads the rows again and keeps the active record (by ID) active.</summary>
        public void RefreshData(rrDataLoadMode mode = rrDataLoadMode.LoadNew)
        {
            object id = rrFilterCondition.ValueOf(ActiveDataRowObject, "ID");
            LoadRows();
            if (id != null)
                FindByKey(Convert.ToString(id));
            UpdateListStatus();
            DataRowActivated();
        }

        /// <summary>Makes the row of the record with that ID the active row.</summary>
        protected void FindByID(int id)
        {
            foreach (UltraGridRow row in ListGrid.Rows)
            {
                var rec = row.ListObject as IRecord;
                object value = rec != null ? (object)rec.ID : rrFilterCondition.ValueOf(row.ListObject, "ID");
                if (value != null && Convert.ToInt32(value) == id)
                {
                    ListGrid.ActiveRow = row;
                    return;
                }
            }
        }

        /// <summary>Makes the row step rows after the active one (before it when negative) the active row; false when there is none.</summary>
        internal bool MoveActive(int step)
        {
            int index = ListGrid.ActiveRow == null ? -1 : ListGrid.ActiveRow.Index + step;
            if (index < 0 || index >= ListGrid.Rows.Count)
                return false;
            ListGrid.ActiveRow = ListGrid.Rows[index];
            return true;
        }

        /// <summary>Loads the rows again with the active record kept active.</summary>
        protected void RefreshRecord()
        {
            RefreshData();
        }

        /// <summary>Rights of the logged-on user (null without a session).</summary>
        protected ContextAccessManager AccessManager
        {
            get { return BusinessCtx == null ? null : BusinessCtx.Access; }
        }

        /// <summary>The data changed elsewhere: load the rows again.</summary>
        public void InvalidateData()
        {
            RefreshData();
        }

        /// <summary>Takes part in the command (ValidateToolBarCommand then shows the tools of the commands taken part in).</summary>
        protected void EnableToolBarCommand(ToolbarCommand command)
        {
            _commands.Add(command);
        }

        /// <summary>Enables each record tool when the screen handles it, the user holds the screen's right with more than view access,
        /// and (for edit, copy and delete) a row is active. Delete: the screen enables the command or takes the toolbar's clicks itself.</summary>
        protected void ValidateToolBarCommand()
        {
            string right = GetManagerRightKey;
            bool change = HasRight(right) && !IsViewOnly(right);
            bool row = ActiveDataRowObject != null;
            SetTool(btnRecAdd, change && (Overrides("AddRecord") || _commands.Contains(ToolbarCommand.Add) || _commands.Contains(ToolbarCommand.New)));
            SetTool(btnRecEdit, row && (Overrides("EditRecord") || IsLookup || _commands.Contains(ToolbarCommand.Edit) || _commands.Contains(ToolbarCommand.Open)));
            SetTool(btnRecCopy, change && row && (Overrides("CopyRecord") || _commands.Contains(ToolbarCommand.Copy)));
            SetTool(btnRecDel, change && row && _source != null && (_commands.Contains(ToolbarCommand.Delete) || Overrides("ToolbarClicked", typeof(ToolClickEventArgs))));
        }

        private static void SetTool(ToolBase tool, bool enabled)
        {
            tool.SharedProps.Enabled = enabled;
        }

        private bool Overrides(string method, params Type[] parameters)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, parameters, null);
            return m != null && m.DeclaringType != typeof(frmBaseList) && m.DeclaringType != typeof(frmBaseListView)
                && m.DeclaringType != typeof(frmBaseListEdit) && m.DeclaringType != typeof(frmBaseListWksh);
        }

        private void PickActiveRow()
        {
            object record = ActiveDataRowObject;
            if (record == null)
                return;
            _picked = record;
            if (_handler != null && _handler.Method.GetParameters()[0].ParameterType.IsInstanceOfType(record))
            {
                if (!(bool)_handler.DynamicInvoke(record))
                    return;
            }
            DialogResult = DialogResult.OK;
            if (!Modal)
                Close();
        }

        /// <summary>Right key of the screen (null: no right needed).</summary>
        protected virtual string GetManagerRightKey { get { return null; } }

        /// <summary>First step of opening (after the lookup buttons are set up).</summary>
        protected virtual void InitForm()
        {
        }

        /// <summary>A lookup shows OK and Cancel (also for Enter and Escape).</summary>
        private void ShowLookupButtons()
        {
            pnlCommand.Visible = IsLookup;
            _btnOK.Visible = _btnCancel.Visible = IsLookup;
            if (IsLookup)
            {
                AcceptButton = _btnOK;
                CancelButton = _btnCancel;
            }
        }

        /// <summary>Binds the screen's controls before the rows are loaded.</summary>
        protected virtual void BindForm()
        {
            ListGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
        }

        /// <summary>Takes the open parameter (the base: the initial search text).</summary>
        protected virtual void OpenList(string param)
        {
            if (!string.IsNullOrEmpty(param) && !_opened && !IsLookup)
                txtSearch.Text = param;
        }

        /// <summary>The grid layout of band index (null: every column of the records shows).</summary>
        protected virtual rrListLayout GetGridLayout(int index)
        {
            return null;
        }

        /// <summary>Applies GetGridLayout to the bands: columns it names show in its order and widths, the others are hidden.</summary>
        protected virtual void LayoutGrid(UltraGridLayout layout)
        {
            rrListLayout list = GetGridLayout(0);
            if (list == null)
                return;
            for (int b = 0; b < list.Bands.Count && b < layout.Bands.Count; b++)
            {
                UltraGridBand band = layout.Bands[b];
                var wanted = new Dictionary<string, rrGridColumn>();
                foreach (rrGridColumn c in list.Bands[b].Columns)
                    wanted[c.Key] = c;
                foreach (UltraGridColumn column in band.Columns)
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
        }

        /// <summary>Lays out the grid again.</summary>
        protected virtual void RefreshLayout()
        {
            LayoutGrid(ListGrid.DisplayLayout);
        }

        /// <summary>Sets the first sort order of the grid.</summary>
        internal virtual void ApplySortOrder()
        {
            InitSortOrder();
        }

        /// <summary>Sorts by the first sortable column of the layout; false when there is none.</summary>
        protected virtual bool InitSortOrder()
        {
            rrListLayout layout = GetGridLayout(0);
            if (layout == null || layout.Bands.Count == 0)
                return false;
            foreach (rrGridColumn c in layout.Bands[0].Columns)
            {
                if (c.Visible && c.Sortable && ListGrid.DisplayLayout.Bands[0].Columns.Exists(c.Key))
                {
                    ListGrid.DisplayLayout.Bands[0].SortedColumns.Add(c.Key, false);
                    return true;
                }
            }
            return false;
        }

        /// <summary>Last step of opening: the tools follow the rights and the active row.</summary>
        protected virtual void LayoutForm(ListFormAction action)
        {
            ValidateToolBarCommand();
        }

        /// <summary>Shows the number of rows in the status bar.</summary>
        protected virtual void UpdateListStatus()
        {
            ultraSB.Text = ListGrid.Rows.Count + " " + MELDADEX.APP.Resources.ResAppText.Text("RECORDS");
        }

        /// <summary>Another row became active: the tools follow, then the list status (which may narrow the tools further).</summary>
        protected virtual void DataRowActivated()
        {
            ValidateToolBarCommand();
            UpdateListStatus();
        }

        /// <summary>A row was double-clicked: a lookup picks it, a list edits it.</summary>
        protected virtual void RowDoubleClicked()
        {
            if (IsLookup)
                PickActiveRow();
            else if (btnRecEdit.SharedProps.Enabled)
                EditRecord();
        }

        /// <summary>The screen finished loading.</summary>
        protected virtual void onFormLoadFinished()
        {
            ListGrid.Focus();
        }

        /// <summary>The screen was closed: shown again, it loads its rows anew (the picked record stays for GetSelected).</summary>
        protected virtual void FormUnloaded()
        {
            _opened = false;
        }

        /// <summary>Runs the tool's command.</summary>
        protected virtual void ToolbarClicked(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "RecAdd":
                    AddRecord();
                    break;
                case "RecEdit":
                    EditRecord();
                    break;
                case "RecCopy":
                    CopyRecord();
                    break;
                case "RecDel":
                    DeleteRecord();
                    break;
                case "Refresh":
                    RefreshData();
                    break;
                case "GridSave":
                case "GridView":
                case "GridOpt":
                    MELDADEX.APP.Forms.Controls.Grid.GridMenuManager.ToolbarClicked(_gvm, e);
                    break;
                case "RecClose":
                    Close();
                    break;
            }
        }

        /// <summary>A tool's value changed (the filter): the rows are loaded again.</summary>
        protected virtual void ToolbarValueChanged(ToolEventArgs e)
        {
            if (_opened)
                RefreshData();
        }

        /// <summary>Adds a record (lists with a card override it; the RecAdd tool is enabled only then).</summary>
        protected virtual void AddRecord()
        {
            Dialog.Message(MELDADEX.APP.Resources.ResAppText.Text("MSG_NOT_AVAILABLE"));
        }

        /// <summary>Edits the active record (lists with a card override it; a lookup picks the row).</summary>
        protected virtual void EditRecord()
        {
            if (IsLookup)
                PickActiveRow();
            else
                Dialog.Message(MELDADEX.APP.Resources.ResAppText.Text("MSG_NOT_AVAILABLE"));
        }

        /// <summary>Copies the active record (lists with a card override it).</summary>
        protected virtual void CopyRecord()
        {
            Dialog.Message(MELDADEX.APP.Resources.ResAppText.Text("MSG_NOT_AVAILABLE"));
        }

        /// <summary>Deletes the active record through the list business object after asking.</summary>
        protected virtual void DeleteRecord()
        {
            object record = ActiveDataRowObject;
            if (record == null || _source == null)
                return;
            if (Dialog.Question(this, MELDADEX.APP.Resources.ResAppText.Text("MSG_DELETE_RECORD"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (_source.DeleteRecord(record))
                RefreshData();
        }
    }

    /// <summary>The rows a list shows and the list business object they came from.</summary>
    public class rrListData
    {
        public rrListData(IBusinessList source, IList rows)
        {
            Source = source;
            List = rows;
        }

        /// <summary>The list business object.</summary>
        public IBusinessList Source { get; private set; }

        /// <summary>The loaded rows.</summary>
        public IList List { get; private set; }

        /// <summary>The filters of the business object.</summary>
        public rrListView View { get { return Source == null ? null : Source.View; } }
    }

    /// <summary>A list that shows records and opens a card to change them.</summary>
    public class frmBaseListView : frmBaseList
    {
        public frmBaseListView(IModuleContext context) : base(context)
        {
        }
    }

    /// <summary>A list whose rows are edited in the grid; RecSave stores them through the business object (IBusinessListSave).</summary>
    public class frmBaseListEdit : frmBaseList
    {
        public frmBaseListEdit(IModuleContext context) : base(context)
        {
        }

        /// <summary>The tool that stores the edited rows.</summary>
        protected ToolBase btnRecSave { get { return ToolBar.Tools["RecSave"]; } }

        /// <summary>What the list is for: Select (pick a row), List or Create (edit rows).</summary>
        public ListEditFormMode Mode { get; set; }

        protected override void BindForm()
        {
            bool edit = Mode != ListEditFormMode.Select && !IsViewOnly(GetManagerRightKey);
            ListGrid.DisplayLayout.Override.AllowUpdate = edit ? DefaultableBoolean.True : DefaultableBoolean.False;
            ToolBar.Tools["RecSave"].SharedProps.Visible = edit;
            ToolBar.Tools["RecUndo"].SharedProps.Visible = edit;
        }

        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "RecSave":
                    SaveList();
                    break;
                case "RecUndo":
                    RefreshData();
                    break;
                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

        /// <summary>Stores the edited rows through the business object.</summary>
        protected void SaveRecord()
        {
            SaveList();
        }

        private void SaveList()
        {
            ListGrid.PerformAction(UltraGridAction.CommitRow);
            var saver = _list == null ? null : _list.Source as IBusinessListSave;
            IList rows = ListGrid.DataSource as IList;
            if (saver == null || rows == null)
                return;
            try
            {
                saver.SaveList(rows);
                RefreshData();
            }
            catch (CancelException)
            {
            }
            catch (Exception ex)
            {
                Dialog.HandleError(this, ex);
            }
        }
    }

    /// <summary>A worksheet: rows given by ListData (IBindingList), opened by OpenWorksheet, committed by the derived screen.</summary>
    public class frmBaseListWksh : frmBaseList
    {
        public frmBaseListWksh()
        {
        }

        public frmBaseListWksh(IModuleContext context) : base(context)
        {
        }

        /// <summary>The worksheet's rows.</summary>
        protected virtual IBindingList ListData { get { return null; } }

        /// <summary>Prepares the worksheet's rows; false when there is nothing to show.</summary>
        protected virtual bool OpenWorksheet(string param)
        {
            return ListData != null;
        }

        protected override void InitForm()
        {
            base.InitForm();
            ToolBar.Tools["WkshOpen"].SharedProps.Visible = true;
            ToolBar.Tools["WkshCommit"].SharedProps.Visible = true;
            ListGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
        }

        protected override void OpenList(string param)
        {
            OpenWorksheet(param);
        }

        protected override IList SelectRows()
        {
            return ListData;
        }

        /// <summary>The worksheet's rows changed: they are shown again.</summary>
        protected void DatasetChanged()
        {
            ListGrid.DataSource = ListData;
            UpdateListStatus();
        }

        /// <summary>Sorts by the column.</summary>
        protected void InitSortOrder(string key, bool ascending)
        {
            ListGrid.DisplayLayout.Bands[0].SortedColumns.Clear();
            ListGrid.DisplayLayout.Bands[0].SortedColumns.Add(key, !ascending);
        }

        /// <summary>Sets the first sort order (the base: the layout's first sortable column).</summary>
        protected new virtual void InitSortOrder()
        {
            base.InitSortOrder();
        }

        internal override void ApplySortOrder()
        {
            InitSortOrder();
        }
    }

    /// <summary>Creates the module's list, card and lookup screens through their (module context) constructors.</summary>
    public static class FormFactory
    {
        private static T Create<T>(object[] args)
        {
            return (T)Create(typeof(T), args);
        }

        private static object Create(Type type, object[] args)
        {
            foreach (ConstructorInfo ctor in type.GetConstructors())
            {
                ParameterInfo[] ps = ctor.GetParameters();
                if (ps.Length != args.Length)
                    continue;
                bool fits = true;
                for (int i = 0; i < ps.Length && fits; i++)
                    fits = args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
                if (!fits)
                    continue;
                try
                {
                    return ctor.Invoke(args);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException ?? e;
                }
            }
            throw new MissingMethodException(type.FullName + " has no constructor for these arguments.");
        }

        /// <summary>Opens the list screen of that type in a window of its own, with its rows.</summary>
        public static frmBaseList OpenList(IModuleContext context, Type formType, int formId)
        {
            var frm = (frmBaseList)Create(formType, new object[] { context });
            if (formId != 0)
                frm.FormID = formId;
            if (!frm.Open())
            {
                frm.Dispose();
                return null;
            }
            IWin32Window owner = frm.MainWindow;
            if (owner is Form)
                frm.Owner = (Form)owner;
            frm.Show();
            return frm;
        }

        /// <summary>Opens the list screen of that type as a dialog over the main window.</summary>
        public static DialogResult OpenListDialog(IModuleContext context, Type formType)
        {
            using (var frm = (frmBaseList)Create(formType, new object[] { context }))
            {
                if (!frm.Open())
                    return DialogResult.Cancel;
                IWin32Window owner = frm.MainWindow;
                return owner == null ? frm.ShowDialog() : frm.ShowDialog(owner);
            }
        }

        /// <summary>A new card screen of that type (not yet opened on a record).</summary>
        public static T CreateCard<T>(IModuleContext context) where T : frmBaseCard
        {
            return Create<T>(new object[] { context });
        }

        /// <summary>A new list screen of that type for picking a record.</summary>
        public static T CreateLookup<T>(IModuleContext context) where T : frmBaseList
        {
            return CreateLookup<T>(new object[] { context });
        }

        /// <summary>A new list screen of that type and form number for picking a record.</summary>
        public static T CreateLookup<T>(IModuleContext context, int formId) where T : frmBaseList
        {
            T frm = CreateLookup<T>(new object[] { context });
            frm.FormID = formId;
            return frm;
        }

        /// <summary>A new list screen of that type, built with these constructor arguments, for picking a record.</summary>
        public static T CreateLookup<T>(object[] args) where T : frmBaseList
        {
            T frm = Create<T>(args);
            frm.IsLookup = true;
            return frm;
        }
    }
}
