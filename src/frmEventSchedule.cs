/*
 * Edits a weekly schedule record as a grid with one row per time slot of the day and one tick
 * column per weekday. InitRecord loads or creates the record and binds it for the description and
 * increment editors. ShowRecord then rebuilds the grid and ticks the slots stored in the record's
 * Listschedule table. Set and Clear, from buttons or the ribbon, tick or untick selected cells and
 * whole selected columns, and Clear also gathers the cleared slots into a Clearschedule table.
 * SaveRecord turns every ticked cell into one single-day, single-slot row, hands the table to the
 * record and calls Update. The slot length in intInterval drives both building the grid and
 * matching stored times to row labels.
 */
namespace MELDADEX.RMS.Forms
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Resources;
    using System.Globalization;
    using MELDADEX.RMS.DB;
    using MELDADEX.RMS.BO;
    using MELDADEX.APP.Resources;
    using MELDADEX.APP.Core.Shared;
    using MELDADEX.APP.Core.Shared.Contracts;
    using MELDADEX.APP.BO;
    using MELDADEX.APP.Forms;
    using MELDADEX.RMS.Forms.Properties;
    using MELDADEX.APP.Common;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;
    using MELDADEX.APP.Forms.Common;
    using MELDADEX.RMS.AddIn;
    using System.Drawing;
    using Infragistics.Win;

    /// <summary>
    /// Overrides the base card form's record members (InitRecord, SaveRecord, RecordID, HasChanges,
    /// AccessOK, InitMode) and its toolbar handler.
    /// </summary>
    public class frmEventSchedule : MELDADEX.APP.Forms.frmBaseCardRec
    {
        public const int FORM_ID = 101113013;

        private readonly ModuleContext CTX;
        private readonly boSchedule BO;

        private borScheduleEdit BOR;

        private int interval;

        public long glngRowCount;
        public long glngColCount;
        public int glngIndexI;
        public int glngIndexJ;
        public long glngCount;
        public int glngCurrentRow;


        private System.Windows.Forms.Label lblIncrement;
        private System.Windows.Forms.Label lblDescription;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
        private Infragistics.Win.Misc.UltraButton cmdClear;
        private Infragistics.Win.Misc.UltraButton cmdSet;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdSchedule;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIncrement;

        private long m_lngHour = 0;

        private string strStartTime;
        /// <summary>
        /// Slot length in minutes (15, 30 or 60), set only by cmbIncrement_SelectionChanged;
        /// InitialiseGrid and ShowRecord both step by it, so it must be set before either runs.
        /// </summary>
        private int intInterval;
        private int sglRows;
        private int intDotPosition;
        /// <summary>
        /// Collects cleared slots across every Clear action on this form instance; its columns are
        /// added on first use and its rows are never removed here, so it grows with each Clear.
        /// </summary>
        private DataTable dtResult = new DataTable();
        private const int cHours = 24;

        private const int cMinutes = 60;
        public const string cSeparator = " - ";
        public DateTime start;
        public DateTime end;

        string startText;
        string endText;

        private const string RES_PREFIX = "FRM_SCHEDULE_";

        protected override string GetManagerRightKey
        {
            get { return ManagerRights.Merchandising.MERCH_SCHEDULES; }
        }

        /// <summary>
        /// Parameterless constructor; it leaves CTX and BO unset, so loading a record needs the
        /// context constructor.
        /// </summary>
        public frmEventSchedule()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent so the resource texts replace the fixed English label
            // texts the designer assigns.
            AssignLabel();
        }

        private void AssignLabel()
        {
            lblDescription.Text = AppResource.LBL_GENERAL_DESCRIPTION;
            lblIncrement.Text = AppResource.LBL_TIME_INCREMENT;
        }

        public frmEventSchedule(ModuleContext context)
            : base(context)
        {
            FormID = FORM_ID;
            CTX = context;
            // The business object is created through the factory with this module's context; every
            // load, copy and access check below goes through it.
            BO = (boSchedule)ObjectFactory.GetObject(typeof(boSchedule), context.Context);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.btnRecCopy.SharedProps.Enabled = true;

            // Adds a FUNC group at position 1 of the HOME ribbon tab holding the SET and CLR
            // tools; their keys must match the cases in ToolbarClicked.
            RibbonGroup grp = new RibbonGroup("FUNC");
            this.ToolBar.Ribbon.Tabs["HOME"].Groups.Insert(1, grp);
            var toolSetSchedule = new ButtonTool("SET") { SharedProps = { Caption = AppResource.TOOL_SET } };
            var toolClearSchedule = new ButtonTool("CLR") { SharedProps = { Caption = AppResource.LBL_CLEAR } };

            this.ToolBar.Tools.AddRange(new ToolBase[] { toolSetSchedule, toolClearSchedule });
            this.ToolBar.Ribbon.Tabs["HOME"].Groups["FUNC"].Tools.AddToolRange(new string[] { "SET", "CLR" });
            this.ToolBar.Ribbon.Tabs["HOME"].Groups["FUNC"].Caption = AppResource.TOOL_MANAGE_SCHEDULES;
            this.ToolBar.Ribbon.Tabs["HOME"].Groups["FUNC"].PreferredToolSize = RibbonToolSize.Large;
            ((RibbonGroup)this.ToolBar.Ribbon.Tabs["HOME"].Groups["FUNC"]).SetToolbarAccessibilityRMHCMode(ApplicationSession.Configuration.StoreType == StoreDatabaseType.EntityFramework);

            toolSetSchedule.SharedProps.AppearancesSmall.Appearance.Image = Resources.check_02_24;
            toolSetSchedule.SharedProps.AppearancesLarge.Appearance.Image = Resources.check_02_256;
            toolClearSchedule.SharedProps.AppearancesSmall.Appearance.Image = Resources.uncheck_03_24;
            toolClearSchedule.SharedProps.AppearancesLarge.Appearance.Image = Resources.uncheck_03_48;

            ValueList increment = new ValueList();

            // Item positions (0 = 15 min, 1 = 30 min, 2 = 1 hour) are what
            // cmbIncrement_SelectionChanged maps to minutes and what InitRecord sets from the
            // record's Increment, so this order must stay in step with both.
            increment.ValueListItems.AddRange(new ValueListItem[]{
                new ValueListItem(ScheduleIncrement.Minute15 ,AppResource.CMB_15_MIN),
                new ValueListItem(ScheduleIncrement.Minute30,AppResource.CMB_30_MIN),
                new ValueListItem(ScheduleIncrement.Hour1,AppResource.CMB_1_HOUR)
               
     });

            this.cmbIncrement.ValueList = increment;
            // Called after InitializeComponent for the same reason as in the parameterless
            // constructor.
            AssignLabel();
        } //frmEventSchedule

        /// <summary>
        /// Rebuilds the grid from scratch with a text Time column followed by one Boolean column
        /// per DayOfWeek, Sunday first, so column index 1 is Sunday and 7 is Saturday; every cell
        /// starts unticked and any ticks on screen are lost.
        /// </summary>
        private void InitialiseGrid()
        {
            strStartTime = "12.00 AM";
            m_lngHour = 0;
            startText = "00:00 AM";
            endText = "23:59 PM";

            // Both ends fall on today's date and the loop below stops before 23:59, so with a
            // 15-minute interval the last row starts at 23:45 and the grid has 96 rows.
            start = DateTime.ParseExact(startText, "HH:mm tt", CultureInfo.InvariantCulture);
            end = DateTime.ParseExact(endText, "HH:mm tt", CultureInfo.InvariantCulture);

            DataTable dt = new DataTable();

            dt.Columns.Add("Time");

            foreach (DayOfWeek enumWeekDay in Enum.GetValues(typeof(DayOfWeek)))
            {
                dt.Columns.Add(enumWeekDay.ToString(), typeof(System.Boolean));
            }

            for (DateTime dtime = start; dtime < end; dtime = dtime.AddMinutes(intInterval))
            {
                // Labels look like "09:00 AM-09:15 AM"; ShowRecord matches on this exact text and
                // SaveRecord and cmdClear_Click split it on '-' to get the times back, so the
                // format must match in all four places.
                dt.Rows.Add(dtime.ToString("hh:mm tt") + "-" + dtime.AddMinutes(intInterval).ToString("hh:mm tt"), false, false, false, false, false, false, false);
            }

            grdSchedule.DataSource = dt;

        }

        public int ScheduleID
        {
            get { return RecordID; }
        }

        protected override int RecordID
        {
            get
            {
                // 0 while no record is loaded.
                if (BOR == null)
                    return 0;
                else
                    return BOR.ID;
            }
        }

        protected override bool HasChanges
        {
            get
            {
                // Only changes tracked by the record object count; false while no record is
                // loaded.
                if (BOR == null)
                    return false;
                else
                    return BOR.HasChanges();
            }
        }

        protected override bool AccessOK(AccessTokenType access)
        {
            return BO.AccessOK(access);
        }

        protected override void InitMode(bool readOnly)
        {

            base.InitMode(readOnly);

            // Read-only mode locks the description and increment editors; the grid cells already
            // disallow direct edits.
            this.txtDescription.ReadOnly = readOnly;
            this.cmbIncrement.ReadOnly = readOnly;
        }

        protected override void ToolbarClicked(ToolClickEventArgs e)
        {

            switch (e.Tool.Key)
            {
                case ("SET"):
                    // The ribbon tools reuse the button handlers; neither handler reads sender or
                    // arguments, so nulls are passed.
                    cmdSet_Click(null, null);
                    break;
                case ("CLR"):
                    cmdClear_Click(null, null);
                    break;

                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

        /// <summary>
        /// ADD with a nonzero ID copies that record and blanks its description; ADD with 0 starts a
        /// new record; any other action opens the record for edit. If the business object yields
        /// null, the method returns false before the base form is initialised.
        /// </summary>
        protected override bool InitRecord(CardFormAction action, int ID)
        {
            if (action == CardFormAction.ADD)
                ActiveControl = txtDescription;

            if (action == CardFormAction.ADD)
            {
                Text = AppResource.FRM_NAME_SCHEDULE + " : " + AppResource.TXT_NEW;

                if (ID != 0)
                {
                    BOR = BO.Copy(ID, borScheduleEditMode.AsCopy);
                    if (BOR != null) BOR.Description = "";
                }
                else
                {
                    BOR = BO.Init();
                }
            }
            else
            {
                BOR = BO.Edit(ID, borScheduleEditMode.AsCopy);
                Text = AppResource.FRM_NAME_SCHEDULE + " : " + BOR?.Description;
            }


            if (BOR == null)
                return false;

            // The increment position is set before ShowRecord because the grid ShowRecord builds
            // uses intInterval, which the combo's selection handler sets.
            base.InitRecord(action, ID);
            this.recSource.DataSource = BOR;
            // The record's Increment is converted to an integer and used directly as the list
            // position, so it relies on the value list order built in the constructor.
            this.cmbIncrement.SelectedIndex = Convert.ToInt32(this.BOR.Increment);
            ShowRecord();

            return true;
        }

        /// <summary>
        /// Each stored row is read by position: 2 StartDay, 3 EndDay, 4 StartTime, 5 EndTime, the
        /// layout SaveRecord writes. Times are cut to hour and minute on today's date. Each slot
        /// from the start, up to but not including the end, is matched to a grid row by its label,
        /// and day columns StartDay to EndDay inclusive are ticked, never the Time column.
        /// </summary>
        private void ShowRecord()
        {
            InitialiseGrid();

            if (BOR.Listschedule != null)
            {

                foreach (DataRow row in BOR.Listschedule.Rows)
                {
                    Int32 startdayindex;
                    Int32 enddayindex;

                    DateTime rangeStart;
                    DateTime rangeEnd;

                    startdayindex = Convert.ToInt32(row[2]);
                    enddayindex = Convert.ToInt32(row[3]);

                    // A saved slot 09:00:00 to 09:14:59 becomes 09:00 to 09:14, so with a
                    // 15-minute interval only "09:00 AM-09:15 AM" matches; with a 30-minute
                    // interval the same slot ticks "09:00 AM-09:30 AM".
                    rangeStart = Convert.ToDateTime(Convert.ToDateTime(row[4]).ToString("HH:mm tt"));
                    rangeEnd = Convert.ToDateTime(Convert.ToDateTime(row[5]).ToString("HH:mm tt"));

                    for (var lTime = rangeStart; lTime < rangeEnd; lTime = lTime.AddMinutes(intInterval))
                    {
                        foreach (UltraGridRow gridRow in this.grdSchedule.Rows)
                        {

                            // Only stored times that fall on the current interval's row boundaries
                            // find a matching label; others tick nothing.
                            if (Convert.ToString(gridRow.Cells[0].Value) == lTime.ToString("hh:mm tt") + "-" + lTime.AddMinutes(intInterval).ToString("hh:mm tt"))
                            {
                                foreach (var cell in gridRow.Cells)
                                {
                                    if (cell.Column.Index >= startdayindex && cell.Column.Index <= enddayindex && cell.Column.Index != 0)
                                    {
                                        cell.Value = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Writes one row per ticked cell, with StartDay and EndDay both set to that column's index
        /// (1 = Sunday to 7 = Saturday) and ID and HQID as 0; adjacent ticks are not merged into
        /// longer ranges. The new table replaces Listschedule before Update is called.
        /// </summary>
        protected override bool SaveRecord(int action)
        {

            DataTable dtTimeTable = new DataTable();

            //ID,HQID,StartDay,EndDay,StartTime,EndTime

            dtTimeTable.Columns.Add("ID");
            dtTimeTable.Columns.Add("HQID");
            dtTimeTable.Columns.Add("StartDay");
            dtTimeTable.Columns.Add("EndDay");
            dtTimeTable.Columns.Add("StartTime");
            dtTimeTable.Columns.Add("EndTime");


            foreach (UltraGridRow gridRow in this.grdSchedule.Rows)
            {
                foreach (var cell in gridRow.Cells)
                {

                    if ((cell.Column.Index != 0) && Convert.ToBoolean(cell.Value) == true)
                    {
                        Int32 StartColIndex = cell.Column.Index;
                        Int32 EndColIndex = cell.Column.Index;

                        String slotLabel = ((string)cell.Row.Cells[0].Value);
                        var slotTimes = slotLabel.Split('-');

                        // The label "09:00 AM-09:15 AM" splits into 09:00:00 and 09:15:00; one
                        // second is taken off the end, giving 09:14:59, the end time stored for
                        // that slot.
                        DateTime StartTime = Convert.ToDateTime(slotTimes[0]);
                        DateTime EndTime;

                        EndTime = Convert.ToDateTime(slotTimes[1]);
                        var tEndTime = EndTime.AddSeconds(-1);


                        // Overwritten for every ticked cell, so after the loop these hold the
                        // values of the last ticked cell visited.
                        BOR.StartTime = StartTime;
                        BOR.EndTime = tEndTime;

                        dtTimeTable.Rows.Add(0, 0, StartColIndex, EndColIndex, StartTime, tEndTime); 
                    }

                }
            }

            BOR.Listschedule = dtTimeTable;

            BOR.Update();

            return true;

        }
        /// <summary>
        /// Ticks every selected day cell and every cell in each selected day column, skipping the
        /// Time column in both cases. The grid disallows direct edits, so Set and Clear are the
        /// ways cells change.
        /// </summary>
        private void cmdSet_Click(System.Object sender, System.EventArgs e)
        {

            foreach (UltraGridCell cel in grdSchedule.Selected.Cells)
            {
                if (cel.Column.Key != "Time")
                {
                    cel.Value = true;
                }
            }

            foreach (Infragistics.Win.UltraWinGrid.ColumnHeader column in grdSchedule.Selected.Columns)
            {
                if (column.Column.Key != "Time")
                {
                    foreach (UltraGridRow gridRow in this.grdSchedule.Rows)
                    {
                        // Makes each row active in turn, leaving the last row active when the loop
                        // ends.
                        this.grdSchedule.ActiveRow = gridRow;
                        foreach (UltraGridCell cell in gridRow.Cells)
                        {
                            if (cell.Column.Key == column.Column.Key)
                            {
                                cell.Value = true;
                            }
                        }

                    }
                }
            }
        }

        private void cmbIncrement_SelectionChanged(System.Object sender, System.EventArgs e)
        {
            // Maps position 0, 1, 2 to 15, 30, 60 minutes; any other position leaves intInterval
            // unchanged.
            switch (cmbIncrement.SelectedIndex)
            {
                case 0:
                    intInterval = 15;
                    break;
                case 1:
                    intInterval = 30;
                    break;
                case 2:
                    intInterval = 60;
                    break;
            }

            // 1440 minutes a day divided by the slot length, e.g. 96 rows for 15 minutes or 24 for
            // 60.
            sglRows = 1440 / intInterval;

            if (intDotPosition > 0)
            {
                if (!((intInterval == 25) || (intInterval == 50)))
                {
                    sglRows = sglRows + 1;
                }
            }

            // Rebuilding the grid drops every tick on screen; the record's stored list is handed
            // to Clearschedule first.
            BOR.Clearschedule = BOR.Listschedule;
            InitialiseGrid();
        }

        /// <summary>
        /// Unticks selected day cells and every cell of selected day columns. For each one it
        /// appends a row to dtResult in SaveRecord's layout: the day index as both StartDay and
        /// EndDay, and an end time one second short of the slot end. A cell that is both selected
        /// and in a selected column is appended twice. The whole accumulated table is then set as
        /// Clearschedule.
        /// </summary>
        private void cmdClear_Click(System.Object sender, System.EventArgs e)
        {
            Int32 StartColIndex = 0;
            Int32 EndColIndex = 0;

            // Columns are added only on the first Clear; later calls reuse the same table and keep
            // its earlier rows.
            if (dtResult.Columns.Count== 0)
            {
              dtResult.Columns.Add("ID");
              dtResult.Columns.Add("HQID");
              dtResult.Columns.Add("StartDay");
              dtResult.Columns.Add("EndDay");
              dtResult.Columns.Add("StartTime");
              dtResult.Columns.Add("EndTime");
            }

            foreach (UltraGridCell cel in grdSchedule.Selected.Cells)
            {
                
                if (cel.Column.Key != "Time")
                {
                    cel.Value = false;
                }


                if (cel.Column.Key != "Time")
                {

                    StartColIndex = cel.Column.Index;
                    EndColIndex = cel.Column.Index;


                    String slotLabel = ((string)cel.Row.Cells[0].Value);
                    var slotTimes = slotLabel.Split('-');

                    DateTime StartTime = Convert.ToDateTime(slotTimes[0]);
                    DateTime EndTime;

                    EndTime = Convert.ToDateTime(slotTimes[1]);
                    var tEndTime = EndTime.AddSeconds(-1);


                    BOR.StartTime = StartTime;
                    BOR.EndTime = tEndTime;

                    dtResult.Rows.Add(0, 0, StartColIndex, EndColIndex, StartTime, tEndTime); 
                }
            }

            foreach (Infragistics.Win.UltraWinGrid.ColumnHeader column in grdSchedule.Selected.Columns)
            {
                if (column.Column.Key != "Time")
                {
                    foreach (UltraGridRow gridRow in this.grdSchedule.Rows)
                    {

                        foreach (UltraGridCell cell in gridRow.Cells)
                        {

                            if (cell.Column.Key == column.Column.Key)
                            {
                                cell.Value = false;

                                StartColIndex = cell.Column.Index;
                                EndColIndex = cell.Column.Index;


                                String slotLabel = ((string)cell.Row.Cells[0].Value);
                                var slotTimes = slotLabel.Split('-');

                                DateTime StartTime = Convert.ToDateTime(slotTimes[0]);
                                DateTime EndTime;
                                EndTime = Convert.ToDateTime(slotTimes[1]);
                                var tEndTime = EndTime.AddSeconds(-1);


                                BOR.StartTime = StartTime;
                                BOR.EndTime = tEndTime;

                                dtResult.Rows.Add(0, 0, StartColIndex, EndColIndex, StartTime, tEndTime); 
                            }
                        }
                    }
                }
            }

            BOR.Clearschedule = dtResult;
            
        }

        /// <summary>
        /// Widths are percentages of the grid's width, 20 for Time and 14 for each day, 118 in
        /// total; ResizeAllColumns then fits the columns to the grid. Keys are the DayOfWeek names
        /// InitialiseGrid gives the columns; captions come from resources and any other column is
        /// hidden.
        /// </summary>
        private void grdSchedule_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

            e.Layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

            foreach (var column in e.Layout.Bands[0].Columns)
            {
                switch (column.Key)
                {
                    case "Time":
                        column.Width = ((20 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_TIME;
                        break;
                    case "Sunday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_SUNDAY;
                        break;
                    case "Monday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_MONDAY;
                        break;
                    case "Tuesday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_TUESDAY;
                        break;
                    case "Wednesday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_WEDNESDAY;
                        break;
                    case "Thursday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_THURSDAY;
                        break;
                    case "Friday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_FRIDAY;
                        break;
                    case "Saturday":
                        column.Width = ((14 * grdSchedule.Width)) / 100;
                        column.Header.Caption = AppResource.COL_SAT;
                        break;
                    default:
                        column.Hidden = true;
                        break;
                }

            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Here the Set and Clear buttons, the grid's InitializeLayout and the combo's
        /// SelectionChanged are wired to this form's handlers, and the description and increment
        /// editors bind to recSource's Description and Increment.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEventSchedule));
            this.lblIncrement = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdSet = new Infragistics.Win.Misc.UltraButton();
            this.cmdClear = new Infragistics.Win.Misc.UltraButton();
            this.grdSchedule = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmbIncrement = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.pnlCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIncrement)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCard
            // 
            this.pnlCard.Controls.Add(this.cmbIncrement);
            this.pnlCard.Controls.Add(this.grdSchedule);
            this.pnlCard.Controls.Add(this.cmdClear);
            this.pnlCard.Controls.Add(this.cmdSet);
            this.pnlCard.Controls.Add(this.lblIncrement);
            this.pnlCard.Controls.Add(this.lblDescription);
            this.pnlCard.Controls.Add(this.txtDescription);
            this.pnlCard.Location = new System.Drawing.Point(8, 151);
            this.pnlCard.Size = new System.Drawing.Size(740, 262);
            // 
            // recSource
            // 
            this.recSource.DataSource = typeof(MELDADEX.RMS.BO.borScheduleEdit);
            // 
            // lblIncrement
            // 
            this.lblIncrement.AutoSize = true;
            this.lblIncrement.BackColor = System.Drawing.Color.Transparent;
            this.lblIncrement.Location = new System.Drawing.Point(285, 24);
            this.lblIncrement.MaximumSize = new System.Drawing.Size(100, 0);
            this.lblIncrement.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblIncrement.Name = "lblIncrement";
            this.lblIncrement.Size = new System.Drawing.Size(100, 13);
            this.lblIncrement.TabIndex = 54;
            this.lblIncrement.Text = "Time Increment";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Location = new System.Drawing.Point(17, 23);
            this.lblDescription.MaximumSize = new System.Drawing.Size(100, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 52;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Description", true));
            this.txtDescription.Location = new System.Drawing.Point(85, 20);
            this.txtDescription.MaxLength = 50;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(160, 21);
            this.txtDescription.TabIndex = 53;
            // 
            // cmdSet
            // 
            this.cmdSet.AcceptsFocus = false;
            appearance1.TextHAlignAsString = "Left";
            this.cmdSet.Appearance = appearance1;
            this.cmdSet.Location = new System.Drawing.Point(12, 360);
            this.cmdSet.Name = "cmdSet";
            this.cmdSet.Size = new System.Drawing.Size(97, 23);
            this.cmdSet.TabIndex = 57;
            this.cmdSet.Text = "          Set";
            this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
            // 
            // cmdClear
            // 
            this.cmdClear.AcceptsFocus = false;
            appearance2.TextHAlignAsString = "Left";
            this.cmdClear.Appearance = appearance2;
            this.cmdClear.Location = new System.Drawing.Point(115, 360);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(97, 23);
            this.cmdClear.TabIndex = 58;
            this.cmdClear.Text = "          Clear";
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // grdSchedule
            // 
            this.grdSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdSchedule.DisplayLayout.Appearance = appearance3;
            this.grdSchedule.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdSchedule.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdSchedule.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.True;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.SystemColors.Window;
            this.grdSchedule.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdSchedule.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
            this.grdSchedule.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdSchedule.DisplayLayout.GroupByBox.Hidden = true;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackColor2 = System.Drawing.SystemColors.Control;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdSchedule.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
            this.grdSchedule.DisplayLayout.MaxColScrollRegions = 1;
            this.grdSchedule.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdSchedule.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdSchedule.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdSchedule.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.grdSchedule.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdSchedule.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdSchedule.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdSchedule.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdSchedule.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdSchedule.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.grdSchedule.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            appearance10.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdSchedule.DisplayLayout.Override.CellAppearance = appearance10;
            this.grdSchedule.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.grdSchedule.DisplayLayout.Override.CellPadding = 0;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance11.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.BorderColor = System.Drawing.SystemColors.Window;
            this.grdSchedule.DisplayLayout.Override.GroupByRowAppearance = appearance11;
            appearance12.TextHAlignAsString = "Left";
            this.grdSchedule.DisplayLayout.Override.HeaderAppearance = appearance12;
            this.grdSchedule.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            this.grdSchedule.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.grdSchedule.DisplayLayout.Override.RowAppearance = appearance13;
            this.grdSchedule.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdSchedule.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdSchedule.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            this.grdSchedule.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdSchedule.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdSchedule.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdSchedule.Location = new System.Drawing.Point(3, 52);
            this.grdSchedule.Name = "grdSchedule";
            this.grdSchedule.Size = new System.Drawing.Size(734, 176);
            this.grdSchedule.TabIndex = 59;
            this.grdSchedule.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdSchedule_InitializeLayout);
            // 
            // cmbIncrement
            // 
            this.cmbIncrement.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.recSource, "Increment", true));
            this.cmbIncrement.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbIncrement.Location = new System.Drawing.Point(382, 20);
            this.cmbIncrement.Name = "cmbIncrement";
            this.cmbIncrement.Size = new System.Drawing.Size(160, 21);
            this.cmbIncrement.TabIndex = 60;
            this.cmbIncrement.SelectionChanged += new System.EventHandler(this.cmbIncrement_SelectionChanged);
            // 
            // frmEventSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 421);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEventSchedule";
            this.RightToLeftLayout = true;
            this.Text = "Weekly Schedule";
            this.pnlCard.ResumeLayout(false);
            this.pnlCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIncrement)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
#endregion
