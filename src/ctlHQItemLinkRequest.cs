using System.Windows.Forms;
using MELDADEX.Fashion.Common;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// First step of the HQ item link wizard: which store items the worksheet is filled with.
    /// ItemSelected is 0 for every store item, 1 for the items not linked to HQ yet.
    /// </summary>
    public class ctlHQItemLinkRequest : UserControl
    {
        private ModuleContext CTX;
        private readonly RadioButton optAll = new RadioButton();
        private readonly RadioButton optUnlinked = new RadioButton();

        public ctlHQItemLinkRequest()
        {
            optAll.Text = ResFashionText.Text("WKSH_HQITEMLINK_ALL");
            optAll.SetBounds(16, 16, 300, 24);
            optUnlinked.Text = ResFashionText.Text("WKSH_HQITEMLINK_UNLINKED");
            optUnlinked.SetBounds(16, 48, 300, 24);
            Controls.Add(optAll);
            Controls.Add(optUnlinked);
        }

        public int ItemSelected
        {
            get { return optUnlinked.Checked ? 1 : 0; }
        }

        public void Init(ModuleContext context)
        {
            CTX = context;
        }

        public void Open()
        {
            optAll.Checked = true;
        }
    }
}
