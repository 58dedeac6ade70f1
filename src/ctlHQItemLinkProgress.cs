using System.Windows.Forms;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Last step of the HQ item link wizard: the progress of the worksheet calculation and a message line.
    /// </summary>
    public class ctlHQItemLinkProgress : UserControl
    {
        private readonly ProgressBar prgJob = new ProgressBar();
        private readonly Label lblMessage = new Label();

        public ctlHQItemLinkProgress()
        {
            prgJob.SetBounds(16, 48, 400, 24);
            lblMessage.SetBounds(16, 16, 400, 24);
            Controls.Add(lblMessage);
            Controls.Add(prgJob);
        }

        public void Open()
        {
            prgJob.Value = 0;
            lblMessage.Text = string.Empty;
        }

        public void Message(string text)
        {
            lblMessage.Text = text;
        }

        public void Report(int percent)
        {
            prgJob.Value = System.Math.Max(prgJob.Minimum, System.Math.Min(prgJob.Maximum, percent));
        }
    }
}
