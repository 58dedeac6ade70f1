/*
 * Runs a three-page wizard that takes an item request and a filter, then runs a calculation on a
 * background worker while a progress page is shown. Pages 0, 1 and 2 are the request, filter and
 * progress controls. SetStep hides the page at _currentStep and shows the new one, and SetButtons
 * then records the new page as current. Open must be called after construction to show the first
 * page. Finish moves to the progress page and starts the worker, whose DoWork builds a query from
 * the filter page and passes it to the business object; when the worker completes, the outcome
 * sets the dialog result.
 */
using System;
using System.Windows.Forms;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.Fashion.BO;
using MELDADEX.Fashion.Common;
using MELDADEX.APP.Resources;

namespace MELDADEX.RMS.Forms
{
    public partial class frmHQItemLinkWzrd : frmBase
    {
        public const int FORM_ID = 201203041;               // Unique Form ID

        public static string FORM_NAME
        {
            get
            {
                return ResFashionText.Text("WKSH_HQITEMLINK");
            }
        }

        private readonly ModuleContext CTX;
        private readonly boHQItemLinkWksh BO;
        private rrTable _table = null;
        /// <summary>
        /// Index of the visible page. It starts at 0 and changes only in SetButtons, so an
        /// exception earlier in SetStep leaves it unchanged.
        /// </summary>
        private int _currentStep;
        /// <summary>
        /// True from Finish until the worker completes; it decides whether Cancel stops the job or
        /// closes the form.
        /// </summary>
        private bool _jobActive = false;
        /// <summary>
        /// Number of pages walked by the constructor's hiding loop, matching the indices 0 to 2
        /// handled by GetStepControl.
        /// </summary>
        private const int MAX_STEPS = 3;

        public frmHQItemLinkWzrd()
            :
            base()
        {
            this.InitializeComponent();
        }
        public frmHQItemLinkWzrd(ModuleContext context, boHQItemLinkWksh bo)
            :
            base(context)
        {
            if (bo == null)
            {
                throw new ArgumentNullException("object");
            }

            this.FormID = FORM_ID;

            this.CTX = context;
            this.BO = bo;

            // The filter page and the query built in DoWork both use this one table, so it is
            // fetched before the controls are initialised.
            this._table = this.BO.GetTable();

            this.InitializeComponent();
            this.SuspendLayout();

            // Set form context
            this.ctlRequest.Init(context);
            this.ctlFilter.Init(context, this._table);

            //
            // Hide all Controls
            //
            for (int i = 0; i < MAX_STEPS; i++)
            {
                // Every page starts hidden and disabled, and Open then shows page 0.
                Control ctl = GetStepControl(i);
                ctl.Enabled = false;
                ctl.Visible = false;
            }
            this.ResumeLayout(false);
        }

        #region Public Accessors

        public bool Open()
        {
            ctlRequest.Open();

            // _currentStep is still 0 here, so Cast hides and re-shows page 0, leaving only Next
            // enabled.
            SetStep(0, WizardStepDirection.Cast);

            return true;
        }

        #endregion

        #region Control Events
        void cmdCancel_Click(object sender, EventArgs e)
        {
            if (this._jobActive)
            {
                // Cancel Thread
                if (MessageBox.Show(ResAppText.QuestionCancel(), AppResource.STORE_OPR_MANAGER, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ctlProgress.Message(ResAppText.MessageCancelling());
                    // Disabling Cancel prevents a second request. The form stays open until the
                    // worker finishes and RunWorkerCompleted sets Abort.
                    this.cmdCancel.Enabled = false;
                    this.bgWorker.CancelAsync();
                }
            }
            else
            {
                // Cancel Form
                this.DialogResult = DialogResult.Cancel;
            }
        }

        void cmdBack_Click(object sender, EventArgs e)
        {
            // FindStep only adds or subtracts one, so the button states keep the index in range:
            // from page 1, Back gives 0, and from page 0, Next gives 1.
            this.SetStep(this.FindStep(WizardStepDirection.Back), WizardStepDirection.Back);
        }

        void cmdNext_Click(object sender, EventArgs e)
        {
            this.SetStep(this.FindStep(WizardStepDirection.Next), WizardStepDirection.Next);
        }

        void cmdFinish_Click(object sender, EventArgs e)
        {
            // Finish jumps straight to the progress step, then starts the job. The job counts as
            // active from here, so a Cancel before the worker runs asks to cancel it.
            this.SetStep(2 /* Progress Step */, WizardStepDirection.Next);
            this._jobActive = true;
            this.bgWorker.RunWorkerAsync();
        }

        void SetStep(int step, WizardStepDirection dir)
        {
            try
            {
                // The progress page is opened only when it is entered moving forward, as Finish
                // does.
                if (dir == WizardStepDirection.Next && step == 2)
                    ctlProgress.Open();

                // set current step to inactive
                var ctl = GetStepControl(this._currentStep);
                ctl.Visible = false;
                ctl.Enabled = false;

                // set current step to active
                ctl = GetStepControl(step);
                ctl.Enabled = true;
                ctl.Visible = true;

                // set form caption
                SetCaption(step);

                // set button state
                SetButtons(step);
            }
            catch (Exception ex)
            {
                // Errors are shown through the dialog helper instead of escaping the click
                // handler.
                Dialog.HandleError(this, ex);
            }
        }

        void SetButtons(int step)
        {
            this.cmdCancel.Enabled = true;
            // Page 0 enables only Next, page 1 enables Back and Finish, and page 2 enables
            // neither, which leaves Cancel as the only button while the job runs.
            this.cmdBack.Enabled = (step < 2 && step > 0);
            this.cmdNext.Enabled = (step < 1);
            this.cmdFinish.Enabled = (step == 1);

            this._currentStep = step;
        }

        void SetCaption(int step)
        {
            this.Text = frmHQItemLinkWzrd.FORM_NAME;
        }

        int FindStep(WizardStepDirection dir)
        {
            if (dir == WizardStepDirection.Cast)
                return this._currentStep;

            if (dir == WizardStepDirection.Next)
                return this._currentStep + 1;

            // Back, like any direction other than Cast and Next, steps down by one with no lower
            // bound.
            return this._currentStep - 1;
        }

        Control GetStepControl(int step)
        {
            switch (step)
            {
                case 1:
                    return this.ctlFilter;

                case 2:
                    return this.ctlProgress;

                case 0:
                // Any index other than 1 or 2 falls back to the request page.
                default:
                    return this.ctlRequest;
            }
        }

        #endregion

        #region Background Worker Events
        void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //Format Filter
            rrTableQuery filter = new rrTableQuery(this._table);
            // This runs on the worker thread. The filter page fills a query built over the shared
            // table.
            this.ctlFilter.Apply(filter);

            System.ComponentModel.BackgroundWorker worker =
                sender as System.ComponentModel.BackgroundWorker;

            // Run
            this.BO.Calculate(this.ctlRequest.ItemSelected, filter, worker);

            // Cancellation is checked only after Calculate returns, and setting e.Cancel is what
            // makes RunWorkerCompleted report Cancelled.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        void bgWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this event on the thread that started it, so the progress
            // page can be updated directly.
            this.ctlProgress.Report(e.ProgressPercentage);
        }

        void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Stop Job
            this._jobActive = false;

            // Check for Error
            if (e.Error != null)
            {
                Dialog.HandleError(this, e.Error);
            }

            // Check for Cancel
            if (e.Error != null || e.Cancelled)
            {
                // An error is shown first and then also ends in Abort, as a cancel does; only a
                // run without error or cancel returns OK.
                this.DialogResult = DialogResult.Abort;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
