// Stand-in for the POP engine's card form base (MELDADEX.RMSPOP.Forms.Base.frmBaseCard), written for this module.
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace MELDADEX.RMSPOP.Forms.Base
{
    /// <summary>
    /// A dialog card with the engine's toolbar: ribbon tab HOME with group SAVE (SAVE1 "Save and close",
    /// SAVE2, SAVE3), group NAV (REFRESH) and group CLOSE (CLOSE). SAVE1..SAVE3 call SaveRecord(1..3); SAVE1
    /// closes the card with OK when it saved. CLOSE closes it with Cancel. ultraTB and _toolBar are the same
    /// toolbar; a derived card may handle ToolClick as well.
    /// </summary>
    public class frmBaseCard : Form
    {
        private readonly IContainer _baseComponents = new Container();
        protected UltraToolbarsManager ultraTB;
        protected UltraToolbarsManager _toolBar;

        public frmBaseCard()
        {
            ultraTB = new UltraToolbarsManager(_baseComponents);
            _toolBar = ultraTB;
            ultraTB.Tools.AddRange(new ToolBase[]
            {
                Tool("SAVE1", "Save and close"), Tool("SAVE2", "Save and new"), Tool("SAVE3", "Save"),
                Tool("REFRESH", "Refresh"), Tool("CLOSE", "Close")
            });
            var home = new RibbonTab("HOME", "Home");
            ultraTB.Ribbon.Tabs.Add(home);
            AddGroup(home, "SAVE", "Save", "SAVE1", "SAVE2", "SAVE3");
            AddGroup(home, "NAV", "Navigate", "REFRESH");
            AddGroup(home, "CLOSE", "Close", "CLOSE");
            ultraTB.ToolClick += BaseToolClick;
            ultraTB.DockWithinContainer = this;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Saves the card; action is the save tool's number (1 = save and close). The base has nothing to save.</summary>
        protected virtual bool SaveRecord(int action)
        {
            return false;
        }

        private static ButtonTool Tool(string key, string caption)
        {
            var tool = new ButtonTool(key);
            tool.SharedProps.Caption = caption;
            return tool;
        }

        private static void AddGroup(RibbonTab tab, string key, string caption, params string[] tools)
        {
            var group = new RibbonGroup(key, caption);
            tab.Groups.Add(group);
            group.Tools.AddToolRange(tools);
        }

        private void BaseToolClick(object sender, ToolClickEventArgs e)
        {
            // A toolbar click leaves the focus where it is: the bound editors hand what they show to their records first.
            if (e.Tool.Key.StartsWith("SAVE"))
                WriteBoundValues(this);
            switch (e.Tool.Key)
            {
                case "SAVE1":
                    if (SaveRecord(1))
                        CloseWith(DialogResult.OK);
                    break;
                case "SAVE2":
                    SaveRecord(2);
                    break;
                case "SAVE3":
                    SaveRecord(3);
                    break;
                case "CLOSE":
                    CloseWith(DialogResult.Cancel);
                    break;
            }
        }

        private static void WriteBoundValues(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                foreach (Binding b in c.DataBindings)
                {
                    if (b.DataSourceUpdateMode != DataSourceUpdateMode.Never && b.IsBinding)
                        b.WriteValue();
                }
                WriteBoundValues(c);
            }
        }

        /// <summary>Ends a modal card with the result; closes a modeless one.</summary>
        private void CloseWith(DialogResult result)
        {
            DialogResult = result;
            if (!Modal)
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _baseComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
