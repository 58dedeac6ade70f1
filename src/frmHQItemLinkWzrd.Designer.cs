using MELDADEX.Fashion.Common;
using Infragistics.Win.Misc;
using System.Windows.Forms;
namespace MELDADEX.RMS.Forms
{
    partial class frmHQItemLinkWzrd
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picLogo;
        private UltraButton cmdCancel;
        private UltraButton cmdBack;
        private UltraButton cmdNext;
        private UltraButton cmdFinish;
        private Panel linebox;
        private ctlHQItemLinkProgress ctlProgress;
        private ctlHQItemLinkFilter ctlFilter;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private ctlHQItemLinkRequest ctlRequest;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmHQItemLinkWzrd));
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.cmdBack = new Infragistics.Win.Misc.UltraButton();
            this.cmdNext = new Infragistics.Win.Misc.UltraButton();
            this.cmdFinish = new Infragistics.Win.Misc.UltraButton();
            this.linebox = new Panel();
            this.picLogo = new PictureBox();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.ctlRequest = new MELDADEX.RMS.Forms.ctlHQItemLinkRequest();
            this.ctlFilter = new MELDADEX.RMS.Forms.ctlHQItemLinkFilter();
            this.ctlProgress = new MELDADEX.RMS.Forms.ctlHQItemLinkProgress();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdCancel.Location = new System.Drawing.Point(233, 327);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdBack
            // 
            this.cmdBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBack.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdBack.Enabled = false;
            this.cmdBack.Location = new System.Drawing.Point(314, 327);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(72, 23);
            this.cmdBack.TabIndex = 2;
            this.cmdBack.Text = "< &Back";
            this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdNext.Enabled = false;
            this.cmdNext.Location = new System.Drawing.Point(392, 327);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(75, 23);
            this.cmdNext.TabIndex = 3;
            this.cmdNext.Text = "&Next >";
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdFinish
            // 
            this.cmdFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFinish.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdFinish.Enabled = false;
            this.cmdFinish.Location = new System.Drawing.Point(473, 327);
            this.cmdFinish.Margin = new Padding(3, 3, 0, 3);
            this.cmdFinish.Name = "cmdFinish";
            this.cmdFinish.Size = new System.Drawing.Size(72, 23);
            this.cmdFinish.TabIndex = 4;
            this.cmdFinish.Text = "&Finish";
            this.cmdFinish.Click += new System.EventHandler(this.cmdFinish_Click);
            // 
            // linebox 
            // 
            this.linebox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linebox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linebox.Location = new System.Drawing.Point(5, 321);
            this.linebox.Name = "linebox";
            this.linebox.Size = new System.Drawing.Size(544, 4);
            this.linebox.TabIndex = 21;
            // 
            // picLogo
            // 
            this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(4, 4);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(164, 312);
            this.picLogo.TabIndex = 22;
            this.picLogo.TabStop = false;
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            // 
            // ctlRequest
            // 
            this.ctlRequest.Location = new System.Drawing.Point(174, 4);
            this.ctlRequest.Name = "ctlRequest";
            this.ctlRequest.Size = new System.Drawing.Size(372, 312);
            this.ctlRequest.TabIndex = 0;
            // 
            // ctlFilter
            // 
            this.ctlFilter.Location = new System.Drawing.Point(174, 4);
            this.ctlFilter.Name = "ctlFilter";
            this.ctlFilter.Size = new System.Drawing.Size(372, 312);
            this.ctlFilter.TabIndex = 0;
            // 
            // ctlProgress
            // 
            this.ctlProgress.Location = new System.Drawing.Point(174, 4);
            this.ctlProgress.Name = "ctlProgress";
            this.ctlProgress.Size = new System.Drawing.Size(372, 312);
            this.ctlProgress.TabIndex = 0;
            // 
            // frmHQItemLinkWzrd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(552, 354);
            this.Controls.Add(this.ctlRequest);
            this.Controls.Add(this.ctlFilter);
            this.Controls.Add(this.ctlProgress);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdBack);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdFinish);
            this.Controls.Add(this.linebox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHQItemLinkWzrd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HQ Item Link";
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
