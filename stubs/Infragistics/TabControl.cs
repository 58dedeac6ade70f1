// Stand-in for the Infragistics tab control (Infragistics.Win.UltraWinTabControl), built on a WinForms TabControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>The page of one tab: the controls shown while that tab is selected.</summary>
    public class UltraTabPageControl : TabPage
    {
        public UltraTabPageControl()
        {
            UseVisualStyleBackColor = true;
        }

        public UltraTab Tab { get; internal set; }
    }

    /// <summary>Controls shown on every tab; the stand-in moves them onto the selected tab's page.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>One tab: key, caption and page.</summary>
    public class UltraTab : IKeyedSubObject
    {
        private string text;
        private UltraTabPageControl tabPage;
        private bool visible = true;

        public UltraTab()
        {
        }

        public string Key { get; set; }

        public UltraTabControl TabControl { get; internal set; }

        public string Text
        {
            get { return text ?? string.Empty; }
            set
            {
                text = value;
                if (tabPage != null)
                    tabPage.Text = value;
            }
        }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                tabPage = value;
                if (value != null)
                {
                    value.Tab = this;
                    value.Text = Text;
                }
                TabControl?.ShowTabs();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; TabControl?.ShowTabs(); }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> tabs = new List<UltraTab>();
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            this.owner = owner;
        }

        public UltraTab this[int index] { get { return tabs[index]; } }

        public UltraTab this[string key]
        {
            get
            {
                UltraTab tab = tabs.Find(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
                if (tab == null)
                    throw new KeyNotFoundException("No tab with key " + key);
                return tab;
            }
        }

        public void AddRange(UltraTab[] newTabs)
        {
            foreach (UltraTab tab in newTabs)
            {
                tab.TabControl = owner;
                tabs.Add(tab);
            }
            owner.ShowTabs();
        }

        public IEnumerator<UltraTab> GetEnumerator()
        {
            return tabs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return tabs.GetEnumerator();
        }
    }

    /// <summary>Tabs with a page each, on a WinForms TabControl; the shared page's controls show on every tab.</summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private UltraTabSharedControlsPage sharedControlsPage;
        private bool initializing;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get; }

        /// <summary>The page whose controls show on every tab.</summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedControlsPage; }
            set
            {
                sharedControlsPage = value;
                PlaceSharedPage();
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            ShowTabs();
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new TabControls(this);
        }

        /// <summary>Puts the visible tabs' pages in the TabControl, in the tabs' order.</summary>
        internal void ShowTabs()
        {
            if (initializing)
                return;
            TabPage selected = base.SelectedTab;
            List<TabPage> wanted = new List<TabPage>();
            foreach (UltraTab tab in Tabs)
            {
                if (tab.TabPage == null)
                    tab.TabPage = new UltraTabPageControl();
                if (tab.Visible)
                    wanted.Add(tab.TabPage);
            }
            bool same = wanted.Count == TabPages.Count;
            for (int i = 0; same && i < wanted.Count; i++)
                same = TabPages[i] == wanted[i];
            if (!same)
            {
                TabPages.Clear();
                foreach (TabPage page in wanted)
                    TabPages.Add(page);
                if (selected != null && TabPages.Contains(selected))
                    base.SelectedTab = selected;
            }
            PlaceSharedPage();
        }

        private void PlaceSharedPage()
        {
            if (sharedControlsPage == null || sharedControlsPage.Controls.Count == 0)
                return;
            TabPage page = base.SelectedTab;
            if (page == null || sharedControlsPage.Parent == page)
                return;
            sharedControlsPage.Parent?.Controls.Remove(sharedControlsPage);
            sharedControlsPage.Dock = DockStyle.None;
            sharedControlsPage.Bounds = page.ClientRectangle;
            sharedControlsPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            page.Controls.Add(sharedControlsPage);
            sharedControlsPage.SendToBack();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            PlaceSharedPage();
            if (base.SelectedTab != null)
                ActivateBindings(base.SelectedTab);
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (TabPage page in TabPages)
                ActivateBindings(page);
        }

        /// <summary>
        /// Under Mono, data bindings of controls on a page that was not yet shown may stay inactive;
        /// adding such a binding again makes it read its data source.
        /// </summary>
        private static void ActivateBindings(Control root)
        {
            foreach (Control control in root.Controls)
            {
                foreach (Binding binding in new List<Binding>(System.Linq.Enumerable.Cast<Binding>(control.DataBindings)))
                {
                    if (binding.IsBinding)
                        continue;
                    control.DataBindings.Remove(binding);
                    control.DataBindings.Add(binding);
                }
                ActivateBindings(control);
            }
        }

        /// <summary>Takes the designer's pages: a tab page goes in as a tab, the shared page is kept aside.</summary>
        private class TabControls : TabControl.ControlCollection
        {
            private readonly UltraTabControl owner;

            public TabControls(UltraTabControl owner)
                : base(owner)
            {
                this.owner = owner;
            }

            public override void Add(Control value)
            {
                UltraTabSharedControlsPage shared = value as UltraTabSharedControlsPage;
                if (shared != null)
                {
                    owner.sharedControlsPage = shared;
                    owner.PlaceSharedPage();
                    return;
                }
                UltraTabPageControl page = value as UltraTabPageControl;
                if (page != null && page.Tab == null && owner.initializing)
                    return;
                base.Add(value);
            }
        }
    }
}
