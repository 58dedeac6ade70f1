/*
 * Lists schedules in a grid sorted by description and opens an event schedule dialog to create,
 * copy or edit one. The constructor configures the list, builds the Increment and Description
 * value lists and hooks the grid's cell button event. LayoutGrid attaches both value lists to
 * their columns and hides the rest. AddRecord, CopyRecord and EditRecord each call InitCardForm
 * first, which replaces the frmEvent dialog, and then show that dialog modally only when opening
 * the record succeeds. The dialog field is the state these actions share, and FormUnloaded
 * disposes whatever instance is left.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.AddIn;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// This class is describing user interface for <b>Schedule</b>
    /// </summary>
    public class frmScheduleList : frmBaseListView
    {
        /// <summary>
        /// ID of Schedule Maintenance user interface
        /// </summary>
        public const int FORM_ID = 941000141;

        /// <summary>
        /// String of user interface
        /// </summary>
        public static string FORM_NAME => ResRmsText.Text("FRM_SCHEDULE_LIST");

        #region " Form Constructor "

        private const string RES_PREFIX = "FRM_SCHEDULE_";
        private readonly boScheduleList BO;
        private readonly ModuleContext CTX;
        /// <summary>
        /// Detail dialog for the current add, copy or edit. InitCardForm disposes it and builds a
        /// new one on each of those actions, and FormUnloaded disposes the one held last.
        /// </summary>
        private frmEventSchedule frmEvent;

        private Infragistics.Win.ValueList vlIncrement;
        private Infragistics.Win.ValueList vlDescription;

        /// <summary>
        /// Access to this list is tied to the merchandising schedules manager right.
        /// </summary>
        protected override string GetManagerRightKey => ManagerRights.Merchandising.MERCH_SCHEDULES;

        public frmScheduleList(ModuleContext context)
            : base(context)
        {
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.FormID = FORM_ID;
            CTX = context;
            BO = GetObject<boScheduleList>(context.Context);
            {
                // FitAllColumns is set as the default autofit here, while LayoutGrid separately
                // sets ExtendLastColumn on the grid layout.
                ListConfig.DefaultSettings.AutoFit = rrGridAutoFit.FitAllColumns;
                ListConfig.RecLimitType = rrListRecLimitType.AllRecords;
            }

            vlIncrement = ListGrid.DisplayLayout.ValueLists.Add("Increment");
            vlIncrement.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
            // Increment cells show the text and picture from the schedule increment options in
            // place of the stored ScheduleIncrement value.
            FormOptionText.StringToValueListCollection(typeof(ScheduleIncrement), vlIncrement.ValueListItems, rhSchedule.Option.Text.Increment(true));

            vlDescription = ListGrid.DisplayLayout.ValueLists.Add("Description");
            vlDescription.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;

            ListGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(GridCellButtonClick);
            Text = FORM_NAME;
        }

        /// <summary>
        /// The base unload runs first, then the last dialog built by InitCardForm is disposed and
        /// the field is cleared, so a later call finds null and does nothing.
        /// </summary>
        protected override void FormUnloaded()
        {
            base.FormUnloaded();
            if (frmEvent != null)
            {
                frmEvent.Dispose();
                frmEvent = null;
            }
        }

        protected override void BindForm()
        {
            base.BindForm();
        }

        protected override void LayoutForm(ListFormAction action)
        {
            base.LayoutForm(action);
            // New, Delete, Edit and Copy are enabled before ValidateToolBarCommand runs, unlike
            // the item class and supplier lists, which enable only Open.
            EnableToolBarCommand(ToolbarCommand.New);
            EnableToolBarCommand(ToolbarCommand.Delete);
            EnableToolBarCommand(ToolbarCommand.Edit);
            EnableToolBarCommand(ToolbarCommand.Copy);
            ValidateToolBarCommand();
        }

        #endregion

        #region " Form Action "

        /// <summary>
        /// The param value is not used; opening the list always calls Prepare(true, false).
        /// </summary>
        protected override void OpenList(string param)
        {
            Prepare(true, false);
        }

        protected override bool InitSortOrder()
        {
            // The false argument is the descending flag, so rows sort by Description in ascending
            // order, and the search label is worded to name that same column.
            ListGrid.DisplayLayout.Bands[0].SortedColumns.Add("Description", false);
            lblSearch.Text = string.Format(MELDADEX.APP.Resources.ResAppText.Text("FRM_LIST_SEARCH1"), MELDADEX.APP.Resources.AppResource.LBL_GENERAL_DESCRIPTION);
            return true;
        }
        
        #endregion

        #region " Grid Layout "

        protected override void LayoutGrid(Infragistics.Win.UltraWinGrid.UltraGridLayout layout)
        {
            string format = FormHelper.GetCurrencyFormat(BO.CH.Settings.General.Rounding.Amount);
            base.LayoutGrid(layout);
            // The last visible column is stretched to take up any width the others leave free.
            layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in layout.Bands[0].Columns)
            {
                // Only Description and Increment get captions and value lists; HQID, declared in
                // GetGridLayout, falls to the default branch and is hidden and kept out of the
                // column chooser.
                switch (col.Key)
                {
                    case "Description":
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_GENERAL_DESCRIPTION;
                        col.ValueList = vlDescription;
                        break;
                    case "Increment":
                        col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_INCREMENT;
                        col.ValueList = vlIncrement;
                        break;
                    default:
                        col.Hidden = true;
                        col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }

        /// <summary>
        /// Empty override, so the base RefreshLayout does not run for this list.
        /// </summary>
        protected override void RefreshLayout()
        {
        }

        protected override rrListLayout GetGridLayout(int index)
        {
            // Three columns are declared, and their keys must match the cases in LayoutGrid for
            // captions and value lists to be applied to them.
            rrListLayout layout = new rrListLayout();
            rrGridBand band = layout.AddBand();
            band.AddColumn("HQID", 100, false, true, false);
            band.AddColumn("Description", 150, true, false, false);
            band.AddColumn("Increment", 200, false, true, false);
            return layout;
        }
        #endregion


        #region " Grid Events "

        private void GridCellButtonClick(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            object row = e.Cell.Row.ListObject;
        }

        #endregion


        #region " Click Events "

        protected override void ToolbarClicked(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            string key = e.Tool.Key;
            base.ToolbarClicked(e);
        }

        /// <summary>
        /// Empty override, so toolbar value changes are not passed on to the base class.
        /// </summary>
        protected override void ToolbarValueChanged(Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
        }

        #endregion


        #region " Data Events "

        protected override void AddRecord()
        {
            InitCardForm();
            // The record is opened with CardFormAction.Create and 0, and the dialog is shown
            // modally only when OpenRecord returns true.
            if (frmEvent.OpenRecord(CardFormAction.Create, 0))
                frmEvent.ShowDialog();
        }

        protected override void CopyRecord()
        {
            InitCardForm();
            // A copy is the current row opened with the Create action rather than Edit; the dialog
            // is shown only when OpenCurrent returns true.
            if (frmEvent.OpenCurrent(CardFormAction.Create))
                frmEvent.ShowDialog();
        }

        protected override void EditRecord()
        {
            // Without an active row there is nothing to edit, so the method returns before any
            // dialog is built.
            if (ActiveDataRowObject == null)
                return;
            InitCardForm();
            // A stand-alone store edits with CardFormAction.Edit; any other store type uses
            // EditWarn.
            CardFormAction action = (ApplicationSession.Configuration.StoreType == StoreDatabaseType.Stand_Alone) ? CardFormAction.Edit : CardFormAction.EditWarn;
            if (frmEvent.OpenCurrent(action))
                frmEvent.ShowDialog();
        }

        private void InitCardForm()
        {
            // A new dialog is built for every call, the previous one disposed, and linked back to
            // this list through RecordList.
            frmEvent?.Dispose();
            frmEvent = FormFactory.CreateCard<frmEventSchedule>(CTX);
            frmEvent.RecordList = this;
        }

        protected override void UpdateListStatus()
        {
            base.UpdateListStatus();
        }

        protected override void DataRowActivated()
        {
            base.DataRowActivated();
        }

        public void Prepare(bool active, bool account)
        {
        }

        public void Prepare(borScheduleBase bor)
        {
        }

        public void Dispose(Form owner)
        {
        }
        #endregion

        #region " Windows Form Designer generated code "
		
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList0
            // 
            this.pnlList0.Size = new System.Drawing.Size(384, 12);
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(8, 187);
            this.pnlList1.Size = new System.Drawing.Size(384, 89);
            // 
            // pnlList2
            // 
            this.pnlList2.Location = new System.Drawing.Point(8, 276);
            this.pnlList2.Size = new System.Drawing.Size(384, 12);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Location = new System.Drawing.Point(8, 288);
            this.pnlCommand.Size = new System.Drawing.Size(384, 32);
            // 
            // ultraSB
            // 
            this.ultraSB.Location = new System.Drawing.Point(0, 320);
            this.ultraSB.Size = new System.Drawing.Size(400, 20);
            // 
            // txtSearch
            // 
            this.txtSearch.Size = new System.Drawing.Size(0, 21);
            // 
            // frmScheduleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 340);
            this.Name = "frmScheduleList";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);

        }
		
        #endregion
    }
}
