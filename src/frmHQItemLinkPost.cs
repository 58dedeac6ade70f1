/*
 * Shows how many worksheet rows the post will touch and posts them when asked. The outcome is
 * returned as the form's DialogResult.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MELDADEX.APP.Forms;
using MELDADEX.Fashion.BO;
using MELDADEX.Fashion.Common;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Posts the HQ item link worksheet. OK when the rows were posted, Retry when duplicate HQ links
    /// kept them from being posted, Cancel when the user closes without posting.
    /// </summary>
    public class frmHQItemLinkPost : Form
    {
        private readonly boHQItemLinkWksh BO;

        public frmHQItemLinkPost(boHQItemLinkWksh bo)
        {
            BO = bo;
            Text = ResFashionText.Text("WKSH_HQITEMLINK");
            ClientSize = new System.Drawing.Size(360, 110);
            StartPosition = FormStartPosition.CenterParent;
            // Only rows with an HQ item and an action other than None are counted. For example, 5
            // rows where 2 lack an HQ item and 1 has action None show 2.
            var lblInfo = new Label { Text = string.Format(ResFashionText.Text("MSG_HQITEMLINK_POST"), BO.List.Cast<borHQItemLink>().Count(r => r.HqItem != null && r.Action != HQItemLinkAction.None)) };
            lblInfo.SetBounds(12, 12, 336, 48);
            var cmdPost = new Button { Text = ResFashionText.Text("CMD_POST") };
            cmdPost.SetBounds(192, 72, 75, 24);
            cmdPost.Click += cmdPost_Click;
            // The Cancel button's DialogResult and CancelButton together make both a click and
            // Escape close the form with Cancel.
            var cmdCancel = new Button { Text = ResFashionText.Text("CMD_CANCEL"), DialogResult = DialogResult.Cancel };
            cmdCancel.SetBounds(273, 72, 75, 24);
            Controls.AddRange(new Control[] { lblInfo, cmdPost, cmdCancel });
            CancelButton = cmdCancel;
        }

        private void cmdPost_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult closes a modal form, and a false result from Post gives
                // Retry.
                DialogResult = BO.Post() ? DialogResult.OK : DialogResult.Retry;
            }
            catch (Exception ex)
            {
                // On an exception no DialogResult is set, so the form stays open after the error
                // is shown and the user can post again or cancel.
                Dialog.HandleError(this, ex);
            }
        }
    }
}
