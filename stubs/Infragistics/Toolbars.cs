// Stand-in for the Infragistics toolbars and ribbon (Infragistics.Win.UltraWinToolbars), shown on a WinForms ToolStrip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum RibbonToolSize { Default, Normal, Large }
    public enum ToolDisplayStyle { Default, ImageAndText, ImageOnlyOnRibbon, TextOnlyAlways }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; }
    }

    public delegate void ToolEventHandler(object sender, ToolEventArgs e);

    /// <summary>An image setting of a tool (small or large).</summary>
    public class AppearancesHolder
    {
        private Appearance appearance;
        private readonly Action changed;

        internal AppearancesHolder(Action changed)
        {
            this.changed = changed;
        }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    Appearance = new Appearance();
                return appearance;
            }
            set
            {
                appearance = value ?? new Appearance();
                appearance.Changed += (s, e) => changed();
                changed();
            }
        }

        internal Appearance OwnAppearance { get { return appearance; } }
    }

    /// <summary>Caption and state shared by every place a tool is shown.</summary>
    public class ToolPropsBase
    {
        private string caption;
        private bool visible = true;
        private bool enabled = true;
        private readonly ToolBase tool;

        internal ToolPropsBase(ToolBase tool)
        {
            this.tool = tool;
            AppearancesSmall = new AppearancesHolder(Changed);
            AppearancesLarge = new AppearancesHolder(Changed);
        }

        internal void Changed()
        {
            tool.Changed();
        }

        public string Caption { get { return caption ?? tool.Key; } set { caption = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        /// <summary>
        /// MergeOrder and DisplayStyle are stored but never read here. MakeItem puts the image
        /// above the text whenever a tool has an image, whatever DisplayStyle says, where the
        /// library follows the display style.
        /// </summary>
        public int MergeOrder { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public AppearancesHolder AppearancesSmall { get; }
        public AppearancesHolder AppearancesLarge { get; }
    }

    public class SharedProps : ToolPropsBase
    {
        internal SharedProps(ToolBase tool)
            : base(tool)
        {
        }
    }

    /// <summary>Settings of a tool in one place (such as a ribbon group).</summary>
    public class InstanceProps
    {
        /// <summary>
        /// Both settings are only stored, and Invalidate never reads them. Tool size and group
        /// breaks therefore leave the strip unchanged, while the Infragistics ribbon uses them to
        /// lay out the tools in a group.
        /// </summary>
        public bool IsFirstInGroup { get; set; }
        public RibbonToolSize PreferredSizeOnRibbon { get; set; }
    }

    /// <summary>A tool known by key; one object whether it sits in the root collection or in groups.</summary>
    public abstract class ToolBase : IKeyedSubObject
    {
        protected ToolBase(string key)
        {
            Key = key;
            SharedProps = new SharedProps(this);
            InstanceProps = new InstanceProps();
        }

        public string Key { get; }

        public SharedProps SharedProps { get; }

        public InstanceProps InstanceProps { get; }

        /// <summary>The manager the tool belongs to (set when added to its Tools).</summary>
        public UltraToolbarsManager ToolbarsManager { get; internal set; }

        internal void Changed()
        {
            ToolbarsManager?.Invalidate();
        }

        /// <summary>Makes the ToolStrip item that shows this tool.</summary>
        internal virtual ToolStripItem CreateItem()
        {
            ToolStripButton button = new ToolStripButton(SharedProps.Caption);
            button.Click += (s, e) => ToolbarsManager?.OnToolClick(this);
            return button;
        }

        internal Image SmallImage(ImageList list)
        {
            Appearance small = SharedProps.AppearancesSmall.OwnAppearance;
            Appearance large = SharedProps.AppearancesLarge.OwnAppearance;
            return (small != null ? small.GetImage(list) : null) ?? (large != null ? large.GetImage(list) : null);
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key)
            : base(key)
        {
        }
    }

    /// <summary>A drop-down list in the toolbar; picking an item raises ToolValueChanged.</summary>
    public class ComboBoxTool : ToolBase
    {
        private int selectedIndex = -1;

        private ValueList valueList;

        public ComboBoxTool(string key)
            : base(key)
        {
            ValueList = new ValueList();
        }

        /// <summary>The items offered in the drop-down.</summary>
        public ValueList ValueList
        {
            get { return valueList; }
            set
            {
                if (valueList != null)
                    valueList.ValueListItems.Changed -= Items_Changed;
                valueList = value ?? new ValueList();
                valueList.ValueListItems.Changed += Items_Changed;
                Changed();
            }
        }

        /// <summary>Raised when the selected item changes (the manager raises ToolValueChanged as well).</summary>
        public event ToolEventHandler ToolValueChanged;

        private void RaiseValueChanged()
        {
            ToolValueChanged?.Invoke(this, new ToolEventArgs(this));
            ToolbarsManager?.OnToolValueChanged(this);
        }

        private void Items_Changed(object sender, EventArgs e)
        {
            Changed();
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                    return;
                selectedIndex = value;
                Changed();
                RaiseValueChanged();
            }
        }

        internal override ToolStripItem CreateItem()
        {
            ToolStripComboBox combo = new ToolStripComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.ToolTipText = SharedProps.Caption;
            foreach (ValueListItem item in ValueList.ValueListItems)
                combo.Items.Add(item.DisplayText);
            if (selectedIndex < combo.Items.Count)
                combo.SelectedIndex = selectedIndex;
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (combo.SelectedIndex != selectedIndex)
                {
                    selectedIndex = combo.SelectedIndex;
                    RaiseValueChanged();
                }
            };
            return combo;
        }
    }

    /// <summary>A button that drops down a menu of other tools.</summary>
    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key)
            : base(key)
        {
            Tools = new ToolsCollection(this);
        }

        public ToolsCollection Tools { get; }

        internal override ToolStripItem CreateItem()
        {
            ToolStripDropDownButton dropDown = new ToolStripDropDownButton(SharedProps.Caption);
            foreach (ToolBase tool in Tools)
            {
                if (!tool.SharedProps.Visible)
                    continue;
                ToolBase current = tool;
                // Each tool in the menu becomes a plain clickable menu item, whatever its kind. A
                // nested popup menu opens no submenu and a combo box shows no list, where the
                // library shows each tool as its own kind.
                ToolStripMenuItem item = new ToolStripMenuItem(tool.SharedProps.Caption);
                item.Enabled = tool.SharedProps.Enabled;
                item.Click += (s, e) => ToolbarsManager?.OnToolClick(current);
                dropDown.DropDownItems.Add(item);
            }
            return dropDown;
        }
    }

    /// <summary>Tools by key and position; the root collection owns them, others refer to root tools.</summary>
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        private readonly List<ToolBase> tools = new List<ToolBase>();
        private readonly object owner;

        internal ToolsCollection(object owner)
        {
            this.owner = owner;
        }

        private UltraToolbarsManager Manager
        {
            get
            {
                if (owner is UltraToolbarsManager manager)
                    return manager;
                if (owner is ToolBase tool)
                    return tool.ToolbarsManager;
                if (owner is RibbonGroup group)
                    return group.Manager;
                return null;
            }
        }

        public ToolBase this[int index] { get { return tools[index]; } }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = Find(key);
                if (tool == null)
                    throw new KeyNotFoundException("No tool with key " + key);
                return tool;
            }
        }

        internal ToolBase Find(string key)
        {
            return tools.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public bool Exists(string key)
        {
            return Find(key) != null;
        }

        public void Add(ToolBase tool)
        {
            UltraToolbarsManager manager = Manager;
            if (owner is UltraToolbarsManager)
                tool.ToolbarsManager = manager;
            else if (manager != null && manager.Tools.Find(tool.Key) == null)
                manager.Tools.Add(tool);
            if (Find(tool.Key) == null)
                tools.Add(tool);
            manager?.Invalidate();
        }

        public void AddRange(ToolBase[] newTools)
        {
            foreach (ToolBase tool in newTools)
                Add(tool);
        }

        /// <summary>Places the root tool with this key here.</summary>
        public ToolBase AddTool(string key)
        {
            UltraToolbarsManager manager = Manager;
            if (manager == null)
                throw new InvalidOperationException("The tool " + key + " has no toolbars manager to come from.");
            ToolBase tool = manager.Tools[key];
            if (Find(key) == null)
                tools.Add(tool);
            manager.Invalidate();
            return tool;
        }

        public void AddToolRange(string[] keys)
        {
            foreach (string key in keys)
                AddTool(key);
        }

        public IEnumerator<ToolBase> GetEnumerator()
        {
            return tools.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return tools.GetEnumerator();
        }
    }

    /// <summary>A group of tools on a ribbon tab.</summary>
    public class RibbonGroup : IKeyedSubObject
    {
        private bool visible = true;
        private string caption;

        public RibbonGroup(string key)
            : this(key, null)
        {
        }

        public RibbonGroup(string key, string caption)
        {
            Key = key;
            this.caption = caption;
            Tools = new ToolsCollection(this);
        }

        public string Key { get; }

        internal UltraToolbarsManager Manager { get; set; }

        public ToolsCollection Tools { get; }

        public string Caption { get { return caption ?? Key; } set { caption = value; Manager?.Invalidate(); } }

        public bool Visible { get { return visible; } set { visible = value; Manager?.Invalidate(); } }

        public RibbonToolSize PreferredToolSize { get; set; }
    }

    public class RibbonGroupCollection : IEnumerable<RibbonGroup>
    {
        private readonly List<RibbonGroup> groups = new List<RibbonGroup>();
        private readonly RibbonTab tab;

        internal RibbonGroupCollection(RibbonTab tab)
        {
            this.tab = tab;
        }

        public RibbonGroup this[string key]
        {
            get
            {
                RibbonGroup group = groups.Find(g => string.Equals(g.Key, key, StringComparison.OrdinalIgnoreCase));
                if (group == null)
                    throw new KeyNotFoundException("No ribbon group with key " + key);
                return group;
            }
        }

        public RibbonGroup Add(string key)
        {
            RibbonGroup group = new RibbonGroup(key);
            Add(group);
            return group;
        }

        public void Add(RibbonGroup group)
        {
            Insert(groups.Count, group);
        }

        public void Insert(int index, RibbonGroup group)
        {
            group.Manager = tab.Manager;
            groups.Insert(Math.Min(index, groups.Count), group);
            tab.Manager?.Invalidate();
        }

        internal void SetManager(UltraToolbarsManager manager)
        {
            foreach (RibbonGroup group in groups)
                group.Manager = manager;
        }

        public IEnumerator<RibbonGroup> GetEnumerator()
        {
            return groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return groups.GetEnumerator();
        }
    }

    /// <summary>A tab of the ribbon, with its groups.</summary>
    public class RibbonTab : IKeyedSubObject
    {
        private bool visible = true;
        private string caption;
        private UltraToolbarsManager manager;

        public RibbonTab(string key)
            : this(key, null)
        {
        }

        public RibbonTab(string key, string caption)
        {
            Key = key;
            this.caption = caption;
            Groups = new RibbonGroupCollection(this);
        }

        public string Key { get; }

        internal UltraToolbarsManager Manager
        {
            get { return manager; }
            set { manager = value; Groups.SetManager(value); }
        }

        public RibbonGroupCollection Groups { get; }

        public string Caption { get { return caption ?? Key; } set { caption = value; manager?.Invalidate(); } }

        public bool Visible { get { return visible; } set { visible = value; manager?.Invalidate(); } }
    }

    public class RibbonTabCollection : IEnumerable<RibbonTab>
    {
        private readonly List<RibbonTab> tabs = new List<RibbonTab>();
        private readonly UltraToolbarsManager manager;

        internal RibbonTabCollection(UltraToolbarsManager manager)
        {
            this.manager = manager;
        }

        public RibbonTab this[string key]
        {
            get
            {
                RibbonTab tab = tabs.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
                if (tab == null)
                    throw new KeyNotFoundException("No ribbon tab with key " + key);
                return tab;
            }
        }

        public RibbonTab Add(string key)
        {
            RibbonTab tab = new RibbonTab(key);
            Add(tab);
            return tab;
        }

        public void Add(RibbonTab tab)
        {
            tab.Manager = manager;
            tabs.Add(tab);
            manager.Invalidate();
        }

        public IEnumerator<RibbonTab> GetEnumerator()
        {
            return tabs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return tabs.GetEnumerator();
        }
    }

    /// <summary>Settings of the ribbon's application menu (kept; the stand-in shows no application menu).</summary>
    public class ApplicationMenu2010
    {
        public ApplicationMenu2010()
        {
            ContentArea = new ApplicationMenuContentArea();
        }

        public ApplicationMenuContentArea ContentArea { get; }
        public Appearance HeaderAppearance { get; set; }
    }

    public class ApplicationMenuContentArea
    {
        public ApplicationMenuContentArea()
        {
            Settings = new ApplicationMenuAreaSettings();
        }

        public ApplicationMenuAreaSettings Settings { get; }
    }

    public class ApplicationMenuAreaSettings
    {
        public Appearance Appearance { get; set; }
    }

    /// <summary>The ribbon: tabs of groups of tools.</summary>
    public class Ribbon
    {
        private readonly UltraToolbarsManager manager;
        private bool visible;

        internal Ribbon(UltraToolbarsManager manager)
        {
            this.manager = manager;
            Tabs = new RibbonTabCollection(manager);
            ApplicationMenu2010 = new ApplicationMenu2010();
        }

        public RibbonTabCollection Tabs { get; }

        public ApplicationMenu2010 ApplicationMenu2010 { get; }

        /// <summary>
        /// Changing this only redraws the strip. Invalidate never reads it, so the groups stay on
        /// the strip while the ribbon is hidden. In the library, a hidden ribbon is not shown.
        /// </summary>
        public bool Visible { get { return visible; } set { visible = value; manager.Invalidate(); } }
    }

    /// <summary>Designer settings that are only kept.</summary>
    public class SettingsBase
    {
        public bool ForceSerialization { get; set; }
    }

    /// <summary>
    /// Keeps the tools by key and shows the ribbon's visible groups on a ToolStrip docked at the top of
    /// DockWithinContainer; clicking a tool raises ToolClick, changing a combo/text tool raises ToolValueChanged.
    /// </summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private Control dockWithinContainer;
        private ToolStrip strip;
        private bool initializing;

        public UltraToolbarsManager()
        {
            Tools = new ToolsCollection(this);
            Ribbon = new Ribbon(this);
            MenuSettings = new SettingsBase();
            ToolbarSettings = new SettingsBase();
        }

        public UltraToolbarsManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;

        public ToolsCollection Tools { get; }

        public Ribbon Ribbon { get; }

        public SettingsBase MenuSettings { get; }

        public SettingsBase ToolbarSettings { get; }

        /// <summary>The form or panel the toolbar is shown in.</summary>
        public Control DockWithinContainer
        {
            get { return dockWithinContainer; }
            set
            {
                if (strip != null && dockWithinContainer != null)
                    dockWithinContainer.Controls.Remove(strip);
                dockWithinContainer = value;
                if (value != null)
                {
                    if (strip == null)
                    {
                        strip = new ToolStrip();
                        strip.Dock = DockStyle.Top;
                        strip.GripStyle = ToolStripGripStyle.Hidden;
                        strip.ImageScalingSize = new Size(24, 24);
                    }
                    value.Controls.Add(strip);
                }
                Invalidate();
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Invalidate();
        }

        internal void OnToolClick(ToolBase tool)
        {
            ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
        }

        internal void OnToolValueChanged(ToolBase tool)
        {
            ToolValueChanged?.Invoke(this, new ToolEventArgs(tool));
        }

        /// <summary>Shows the tools again after a change.</summary>
        internal void Invalidate()
        {
            if (strip == null || initializing)
                return;
            strip.SuspendLayout();
            try
            {
                strip.Items.Clear();
                bool first = true;
                // Ribbon tabs do not show as tabs here: the visible groups of every visible tab
                // sit side by side in one row, with a separator between groups and no group
                // captions. The Infragistics ribbon shows only the selected tab's groups, each in
                // a captioned box.
                foreach (RibbonTab tab in Ribbon.Tabs)
                {
                    if (!tab.Visible)
                        continue;
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        if (!group.Visible)
                            continue;
                        bool any = false;
                        foreach (ToolBase tool in group.Tools)
                        {
                            if (!tool.SharedProps.Visible)
                                continue;
                            if (!any && !first)
                                strip.Items.Add(new ToolStripSeparator());
                            any = true;
                            first = false;
                            strip.Items.Add(MakeItem(tool));
                        }
                    }
                }
            }
            finally
            {
                strip.ResumeLayout();
            }
        }

        private ToolStripItem MakeItem(ToolBase tool)
        {
            ToolStripItem item = tool.CreateItem();
            item.Name = tool.Key;
            item.Tag = tool;
            item.Enabled = tool.SharedProps.Enabled;
            // Only one image per tool is shown: the small appearance's image, or the large one
            // when there is no small one, scaled to the strip's 24 by 24 pixels. On the library's
            // ribbon, a tool shown large uses its large image.
            Image image = tool.SmallImage(null);
            if (image != null && !(item is ToolStripControlHost))
            {
                item.Image = image;
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                item.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            return item;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && strip != null)
                strip.Dispose();
            base.Dispose(disposing);
        }
    }
}
