// Stand-in for the host application's main window and module manager (MELDADEX.APP.Forms), written for this module's start program.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MELDADEX.APP.BO;

namespace MELDADEX.APP.Forms
{
    /// <summary>The host's list of loaded modules, by number.</summary>
    public class ModuleManager : IModuleManager
    {
        private readonly SortedDictionary<int, ModuleContextBase> _modules = new SortedDictionary<int, ModuleContextBase>();
        private readonly HashSet<string> _asking = new HashSet<string>();

        public ModuleManager(IBusinessContext context)
        {
            Context = context;
        }

        public IBusinessContext Context { get; private set; }

        /// <summary>The main window (set by the start program).</summary>
        public IMDIController Controller { get; set; }

        /// <summary>Registers a loaded module under its number.</summary>
        public void Add(int number, ModuleContextBase module)
        {
            _modules[number] = module;
        }

        /// <summary>The loaded modules by number.</summary>
        public IEnumerable<KeyValuePair<int, ModuleContextBase>> Modules { get { return _modules; } }

        /// <summary>The loaded module of that number, or null.</summary>
        public IModuleContext this[int moduleNumber]
        {
            get
            {
                ModuleContextBase module;
                return _modules.TryGetValue(moduleNumber, out module) ? module : null;
            }
        }

        /// <summary>Asks each loaded module for the table's pick list; a module that hands the table back to the manager is skipped.</summary>
        public ILookupable LookupTable(string table, int subtype, ILookupFormRule rule, string code)
        {
            if (string.IsNullOrEmpty(table) || _asking.Contains(table))
                return null;
            _asking.Add(table);
            try
            {
                foreach (ModuleContextBase module in _modules.Values)
                {
                    ILookupable result = module.LookupTable(table, subtype, rule, code);
                    if (result != null)
                        return result;
                }
                return null;
            }
            finally
            {
                _asking.Remove(table);
            }
        }
    }

    /// <summary>The host's main window: the modules' menus as a tree (a pick runs Execute(key, null)), their main menu items in the
    /// menu bar, a field for a table name and code that opens the table's pick list and shows the record picked, and a field for
    /// a key that runs Execute(key, null) as the host's other menus do.</summary>
    public class frmMain : Form, IMDIController
    {
        private readonly ModuleManager _manager;
        private readonly MenuStrip _menu = new MenuStrip { Name = "menuMain" };
        private readonly TreeView _tree = new TreeView { Name = "treeMenu", Dock = DockStyle.Fill, HideSelection = false };
        private readonly TextBox _txtTable = new TextBox { Name = "txtTable", Width = 120 };
        private readonly TextBox _txtCode = new TextBox { Name = "txtCode", Width = 120 };
        private readonly Button _btnLookup = new Button { Name = "btnLookup", Text = "Lookup", AutoSize = true };
        private readonly TextBox _txtKey = new TextBox { Name = "txtKey", Width = 120 };
        private readonly Button _btnExecute = new Button { Name = "btnExecute", Text = "Execute", AutoSize = true };
        private readonly TextBox _txtPicked = new TextBox { Name = "txtPicked", ReadOnly = true, Dock = DockStyle.Fill };
        private readonly StatusStrip _status = new StatusStrip { Name = "statusMain" };
        private readonly ToolStripStatusLabel _statusText = new ToolStripStatusLabel { Name = "lblStatus", Spring = true, TextAlign = ContentAlignment.MiddleLeft };

        public frmMain(ModuleManager manager)
        {
            _manager = manager;
            _manager.Controller = this;
            Text = MELDADEX.APP.Common.ApplicationData.Name;
            ClientSize = new Size(800, 560);
            StartPosition = FormStartPosition.CenterScreen;

            var lookup = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Name = "pnlLookup" };
            lookup.Controls.Add(new Label { Text = "Table", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            lookup.Controls.Add(_txtTable);
            lookup.Controls.Add(new Label { Text = "Code", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            lookup.Controls.Add(_txtCode);
            lookup.Controls.Add(_btnLookup);
            lookup.Controls.Add(new Label { Text = "Key", AutoSize = true, Margin = new Padding(3, 8, 3, 0) });
            lookup.Controls.Add(_txtKey);
            lookup.Controls.Add(_btnExecute);
            var picked = new Panel { Dock = DockStyle.Top, Height = 26 };
            picked.Controls.Add(_txtPicked);

            _status.Items.Add(_statusText);
            Controls.Add(_tree);
            Controls.Add(picked);
            Controls.Add(lookup);
            Controls.Add(_menu);
            Controls.Add(_status);
            MainMenuStrip = _menu;

            _tree.NodeMouseDoubleClick += (s, e) => Run(e.Node);
            _tree.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Run(_tree.SelectedNode); };
            _btnLookup.Click += (s, e) => Lookup();
            _btnExecute.Click += (s, e) => { foreach (var pair in _manager.Modules) Execute(pair.Value, _txtKey.Text.Trim()); };
            Load += (s, e) => BuildMenus();
        }

        public Form Form { get { return this; } }

        public void ChildStatusChanged(object sender, StatusChangeEventArgs e)
        {
            _statusText.Text = string.Join(" ", new[] { e.Text, e.Text2, e.Text3 }.Where(t => !string.IsNullOrEmpty(t)).ToArray());
        }

        public void SendFormMessage(object sender, FormMessageEventArgs e)
        {
            _statusText.Text = "Message to " + e.Target;
        }

        /// <summary>Fills the tree and the menu bar from the loaded modules' applications.</summary>
        public void BuildMenus()
        {
            _tree.Nodes.Clear();
            _menu.Items.Clear();
            var file = new ToolStripMenuItem("File") { Name = "mnuFile" };
            _menu.Items.Add(file);
            foreach (var pair in _manager.Modules)
            {
                ModuleContextBase module = pair.Value;
                ModuleAppBase[] apps = module.GetApplications() ?? new ModuleAppBase[0];
                foreach (ModuleAppBase app in apps.Where(a => a != null && a.Enabled).OrderBy(a => a.Order))
                {
                    AddApplication(module, app);
                    foreach (rrMainMenuItem item in app.GetMainMenuItems() ?? new rrMainMenuItem[0])
                        AddMainMenuItem(module, item.Parent == rrMainMenuParent.File ? file.DropDownItems : _menu.Items, item);
                }
            }
            var exit = new ToolStripMenuItem("Exit") { Name = "mnuExit" };
            exit.Click += (s, e) => Close();
            if (file.DropDownItems.Count > 0)
                file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(exit);
            _tree.ExpandAll();
        }

        private void AddApplication(ModuleContextBase module, ModuleAppBase app)
        {
            rrApplicationItem[] items = app.GetMenuItems();
            if (items == null || items.Length == 0)
                return;
            TreeNode root = _tree.Nodes.Add("APP:" + app.Number, app.Title);
            var groups = new Dictionary<string, TreeNode>();
            foreach (rrApplicationItem item in items.Where(i => i != null))
            {
                TreeNode parent = root;
                if (!string.IsNullOrEmpty(item.Parent) && groups.ContainsKey(item.Parent))
                    parent = groups[item.Parent];
                TreeNode node = parent.Nodes.Add(item.Key, item.Title);
                node.Tag = item.Type == rrAppItemType.Group ? null : new MenuEntry(module, item.Key, item.Enabled);
                if (!item.Enabled)
                    node.ForeColor = SystemColors.GrayText;
                if (item.Type == rrAppItemType.Group)
                    groups[item.Key] = node;
            }
        }

        private void AddMainMenuItem(ModuleContextBase module, ToolStripItemCollection into, rrMainMenuItem item)
        {
            if (item.NewGroup && into.Count > 0)
                into.Add(new ToolStripSeparator());
            var entry = new ToolStripMenuItem(item.Caption) { Name = "mnu" + item.Key, Enabled = item.Enabled };
            into.Add(entry);
            if (item.SubItems != null && item.SubItems.Length > 0)
            {
                foreach (rrMainMenuItem sub in item.SubItems)
                    AddMainMenuItem(module, entry.DropDownItems, sub);
            }
            else
            {
                string key = item.Key;
                entry.Click += (s, e) => Execute(module, key);
            }
        }

        private void Run(TreeNode node)
        {
            var entry = node == null ? null : node.Tag as MenuEntry;
            if (entry == null || !entry.Enabled)
                return;
            Execute(entry.Module, entry.Key);
        }

        /// <summary>Runs the menu entry of the module (errors in a message box).</summary>
        public void Execute(ModuleContextBase module, string key)
        {
            _statusText.Text = key;
            try
            {
                module.Execute(key, null);
            }
            catch (Exception e)
            {
                Dialog.HandleError(this, e);
            }
        }

        /// <summary>Opens the pick list of the table named in the field at the code and shows the record picked.</summary>
        public void Lookup()
        {
            try
            {
                ILookupable picked = _manager.LookupTable(_txtTable.Text.Trim(), 0, null, _txtCode.Text.Trim());
                _txtPicked.Text = Describe(picked);
            }
            catch (Exception e)
            {
                Dialog.HandleError(this, e);
            }
        }

        /// <summary>"(nothing picked)" or the record's public simple properties as "Name=Value" pairs.</summary>
        public static string Describe(object record)
        {
            if (record == null)
                return "(nothing picked)";
            var parts = new List<string>();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(record))
            {
                if (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType == typeof(decimal) || p.PropertyType == typeof(DateTime))
                    parts.Add(p.Name + "=" + p.GetValue(record));
            }
            return parts.Count == 0 ? record.ToString() : string.Join("; ", parts.ToArray());
        }

        private class MenuEntry
        {
            public MenuEntry(ModuleContextBase module, string key, bool enabled)
            {
                Module = module;
                Key = key;
                Enabled = enabled;
            }

            public ModuleContextBase Module { get; private set; }
            public string Key { get; private set; }
            public bool Enabled { get; private set; }
        }
    }
}
