// Stand-in for the host's POP engine report catalogue (MELDADEX.POP.Global.Report), written for this module.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MELDADEX.POP
{
    public partial class Global
    {
        /// <summary>The engine's report catalogue.</summary>
        public static class Report
        {
            /// <summary>Images of the report tree.</summary>
            public static class Res
            {
                private static readonly ImageList _icons = new ImageList();

                public static ImageList IconList
                {
                    get { return _icons; }
                }
            }

            /// <summary>The reports the engine offers, parents before their children.</summary>
            public static class Broker
            {
                /// <summary>
                /// The stand-in engine carries no report definitions of its own (its reports are opened by key
                /// through FormRepMgt.Print and FormApp.ShowReport), so its catalogue has no entries.
                /// </summary>
                public static IList<MenuTreeItem> List()
                {
                    return new List<MenuTreeItem>();
                }
            }
        }
    }

    /// <summary>Kind of entry in the report catalogue.</summary>
    public enum MenuTreeItemType
    {
        Report
    }

    /// <summary>One entry of the report catalogue.</summary>
    public class MenuTreeItem
    {
        public string Parent { get; set; }
        public string Key { get; set; }
        public string Title { get; set; }
        public Image Icon { get; set; }
        public bool NewGroup { get; set; }
        public bool Enabled { get; set; }
        public MenuTreeItemType EntryType { get; set; }
    }
}
