/*
 * Lists the tokens stored for one profile in a selectable grid and lets the user delete a token or
 * open its receipt history. The profile id from the constructor becomes a PROFILEID filter in
 * InitForm and again in PrepareFilter, which can add an account-number condition and then reloads.
 * LayoutForm trims the base ribbon to a Delete button plus a hidden view-history tool.
 * ToolbarClicked routes those two keys to DeleteToken and ViewHistory and sends every other key to
 * the base form. Database changes go through static helpers that pass the desktop context's
 * default scope to doTokenList.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using Infragistics.Win.UltraWinTabControl;
using MELDADEX.RMS.Forms.Properties;
using MELDADEX.POP;
using MELDADEX.RMS.BO;
using MELDADEX.APP.Common;
using MELDADEX.Fashion.BO;
using MELDADEX.RMS.DB;
using MELDADEX.Fashion.Common;

namespace MELDADEX.RMS.Forms
{
    public class frmTokenList : frmBaseListEdit
    {
        
        public static string FORM_NAME
        {
            get { return AppResource.FRM_TOKEN_LIST; }
        }

        public static string FORM_MENU
        {
            get { return AppResource.FRM_TOKEN_LIST; }
        }
        
        /// <summary>
        /// Assigned to FormID in the constructor.
        /// </summary>
        public const int FORM_ID = 1050110020;

        private boTokenList BO;
        private readonly ModuleContext CTX;
        public int TokenCount = 0;

       
        private bool _isDelVisible = false;
        public bool IsDelVisible
        {
            get { return _isDelVisible; }
            set { _isDelVisible = value; }
        }

        /// <summary>
        /// Profile whose tokens are listed. It is set first in the constructor and used as a filter
        /// in InitForm and PrepareFilter.
        /// </summary>
        private int _profileId = 0;

        public event Func<int> onTokenListLoaded;

        public frmTokenList(ModuleContext context,int profileId) : base(context)
        {
            // The form opens in select mode with grid updates allowed, no record limit, and the
            // HOME ribbon's FILTER group hidden.
            _profileId = profileId;
            MinimumSize = new Size(640, 400);
            FormID = FORM_ID;
            this.CTX = context;
            this.BO = GetObject<boTokenList>(context.Context);
            InitializeComponent();
            this.Mode = ListEditFormMode.Select;
            this.ListGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;

            this.ListConfig.RecLimitType = rrListRecLimitType.All; 
            // Title
            this.Text = FORM_NAME;
            ToolBar.Ribbon.Tabs["HOME"].Groups["FILTER"].Visible = false;
            this.Icon = Resources.token_list_3_24a;
        }
        /// <summary>
        /// InitForm
        /// </summary>
        protected override void InitForm()
        {
            // Gives the view a PROFILEID condition, so only tokens of the constructor's profile
            // are loaded.
            rrFilterConditions fltrs = BO.View.CreateFilters();
            fltrs.AddFilter("PROFILEID", rrFilterComparisionOperator.Equals, _profileId);
            this.BO.View.CopySystemFilters(fltrs);
        }
        
        /// <summary>
        /// LayoutForm
        /// </summary>
        protected override void LayoutForm(ListFormAction action)
        {
            base.LayoutForm(action);
            this.EnableToolBarCommand(ToolbarCommand.RecClose);
            ValidateToolBarCommand();
            
          
            // Creates a FUNC group at index 1 of the HOME tab to hold the view-history tool. The
            // group and the tool are both set hidden below.
            RibbonGroup toolGroup = new RibbonGroup("FUNC");
            this.ToolBar.Ribbon.Tabs["HOME"].Groups.Insert(1,toolGroup);
            // Group HOME
           
            this.ToolBar.Tools["RecAdd"].SharedProps.Visible = false;
            this.ToolBar.Tools["RecEdit"].SharedProps.Visible = false;
            this.ToolBar.Tools["RecSave"].SharedProps.Visible = false;
            this.ToolBar.Tools["RecUndo"].SharedProps.Visible = false;
            this.ToolBar.Tools["RecCopy"].SharedProps.Visible = false;
            // Delete stays visible but starts disabled. It is enabled below only if the grid
            // already holds rows when this runs, so an empty grid leaves it disabled.
            this.ToolBar.Tools["RecDel"].SharedProps.Visible = true;
            this.ToolBar.Tools["RecDel"].SharedProps.Enabled = false;
           
            this.ToolBar.Ribbon.Tabs["HOME"].Groups["REFRESH"].Visible = false;
            toolGroup.Visible = false;


            ButtonTool toolViewHistory = new ButtonTool("TOOL_VHIS");
            toolViewHistory.SharedProps.AppearancesLarge.Appearance.Image = Resources.view_history_1_48;
           
                
            toolViewHistory.SharedProps.AppearancesSmall.Appearance.Image = Resources.view_history_1_24;
            ToolBar.Tools.Add(toolViewHistory);
           
            toolGroup.Tools.AddTool("TOOL_VHIS");

            toolGroup.PreferredToolSize = RibbonToolSize.Large;

            toolGroup.Caption = "";
            ToolBar.Tools["TOOL_VHIS"].SharedProps.Visible = false;

            if (ListGrid.Rows.Count > 0)
                ToolBar.Tools["RecDel"].SharedProps.Enabled = true;

            ToolBar.Tools["TOOL_VHIS"].SharedProps.Enabled = false;
        }

        protected override rrListLayout GetGridLayout(int index)
        {
            // Declares the seven bound columns in one band. LayoutGrid keys on these same names to
            // set captions, order and widths, and hides any column not among them.
            rrListLayout layout = new rrListLayout();
            rrGridBand band0 = layout.AddBand();

            band0.AddColumn("CardType", 50, true, true, false);
            band0.AddColumn("CardNumber", 50, true, true, false);
            band0.AddColumn("ExpDate", 50, true, true, false);
            band0.AddColumn("FirstName", 50, true, true, false);
            band0.AddColumn("LastName", 50, true, true, false);
            band0.AddColumn("AccountNumber", 50, true, true, false);
            band0.AddColumn("ProfileID", 50, true, true, false);
            return layout;
        }

        
        public void PrepareFilter(int AccountNO)
        {
            // Rebuilds the view filters and reloads. An AccountNO of 0 adds no account condition
            // and lists every token of the profile. A value of 1234 lists only that profile's
            // tokens with AccountNumber 1234.
            rrFilterConditions fltrs = BO.View.CreateFilters();
            // The profile given to the constructor stays a condition, as in InitForm.
            fltrs.AddFilter("PROFILEID", rrFilterComparisionOperator.Equals, _profileId);

            if (AccountNO != 0)
            {
                fltrs.AddFilter("AccountNumber", rrFilterComparisionOperator.Equals, AccountNO);
            }
            
            this.BO.View.CopySystemFilters(fltrs);

            RefreshData(rrDataLoadMode.LoadNew);
        }

        /// <summary>
        /// Row double clicked
        /// </summary>
        protected override void RowDoubleClicked()
        {
            // While IsDelVisible is true a double click does nothing; otherwise the base form
            // handles it.
            if (_isDelVisible == true)
                return;

            base.RowDoubleClicked();
        }

        /// <summary>
        /// LayoutGrid
        /// </summary>
        protected override void LayoutGrid(UltraGridLayout layout)
        {
            
            base.LayoutGrid(layout);

            

            // Band 0 allows updates, but every listed column except CardType and ProfileID is set
            // to NoEdit, so only those two stay editable.
            layout.Bands[0].Override.AllowUpdate = DefaultableBoolean.True;

            this.ToolBar.Tools["RecSave"].SharedProps.Visible = false;
            this.ToolBar.Tools["RecUndo"].SharedProps.Visible = false;

            foreach (UltraGridColumn col in layout.Bands[0].Columns)
            {
                
                switch (col.Key)
                {
                    case "CardType" :
                        
                        col.Header.Caption = AppResource.LBL_CARD_TYPE;
                        col.Header.VisiblePosition = 1;                        
                        col.Width = 100;

                        
                        break;

                    case "CardNumber":

                        col.Header.Caption = AppResource.LBL_CARDNO;
                        col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
                        col.CellActivation = Activation.NoEdit;
                        col.Header.VisiblePosition = 2;
                        col.Width = 100;

                        break;

                    case "ExpDate":
                        col.Header.Caption = AppResource.MSG_EXPDATE;
                        
                        col.CellActivation = Activation.NoEdit;
                        col.Header.VisiblePosition = 3;
                        col.Width = 100;
                        break;

                    case "FirstName":
                        col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
                        col.CellActivation = Activation.NoEdit;
                        
                        col.Header.VisiblePosition = 4;
                        col.Width = 100;
                        break;

                    case "LastName":
                        col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
                        col.CellActivation = Activation.NoEdit;
                        
                        col.Header.VisiblePosition = 5;
                        col.Width = 100;
                        break;

                    case "AccountNumber":
                        col.Header.Caption = AppResource.COL_ACCOUNT_NUMBER;
                        col.CellActivation = Activation.NoEdit;                        
                        col.Header.VisiblePosition = 6;
                        col.Width = 100;

                        break;
                    case "ProfileID":
                        col.Header.Caption = "Processor Type";
                        col.Header.VisiblePosition = 1;
                        col.Width = 100;
                        break;
                    // Any column not named above is hidden and left out of the column chooser.
                    // This includes ID and IsDefault, which SetDefault and ViewHistory read from
                    // the row.
                    default :
                        col.Hidden = true;
                        col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }



        /// <summary>
        /// SetDefault()
        /// </summary>
        protected void SetDefault()
        {
            // Needs an active row. It clears IsDefault on every row, marks the active one, then
            // saves the choice for that row's ID through UpdateMPSTokenDefault.
            if (ListGrid.ActiveRow == null)
                return;

            foreach (UltraGridRow gridRow in ListGrid.Rows)
            {
                gridRow.Cells["IsDefault"].Value = false;
            }
            ListGrid.ActiveRow.Cells["IsDefault"].Value = true;

            UpdateMPSTokenDefault(CTX, Convert.ToInt32(ListGrid.ActiveRow.Cells["ID"].Value));
        }

        /// <summary>
        /// ViewHistory()
        /// </summary>
        protected void ViewHistory()
        {
            // Opens the receipt list for the active row's ID, and does nothing when no row is
            // active.
            if (ListGrid.ActiveRow == null)
                return;

            CTX.ShowReceiptList(Convert.ToInt32(ListGrid.ActiveRow.Cells["ID"].Value));
        }

        /// <summary>
        /// DeleteToken()
        /// </summary>
        protected void DeleteToken()
        {
            // Nothing happens without an active row or unless the user answers Yes. The dialog's
            // default button is No.
            if (ListGrid.ActiveRow == null)
                return;
            else if (MessageBox.Show(AppResource.VAL_FOR_DEL_MSG, AppResource.STORE_OPR_MANAGER, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                // Parses the card number text from index 12 onward as the card reference; a
                // 16-character value ending in 1234 gives 1234. A value of 12 or fewer characters
                // makes Substring or Convert.ToInt32 throw.
                int cardRef = Convert.ToInt32(ListGrid.ActiveRow.Cells["CardNumber"].Value.ToString().Substring(12));
                DeleteToken(CTX, ListGrid.ActiveRow.Cells["AccountNumber"].Value.ToString(), cardRef);
                // Reloads so the deleted token leaves the grid.
                RefreshData(rrDataLoadMode.LoadNew);
            }
        }

        /// <summary>
        /// FormUnloaded
        /// </summary>
        protected override void FormUnloaded()
        {
            base.FormUnloaded();
            GC.Collect();
        }


        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            base.FormUnloaded();
            this.Close();
            this.Dispose();
            this.Close();
            this.Dispose();
            GC.Collect();
        }

       

        private void frmTokenList_Shown(object sender, EventArgs e)
        {
           
        }

        private void frmTokenList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes and disposes the form directly.
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
                this.Dispose();
            }
        }

        internal static void UpdateMPSTokenDefault(ModuleContext CTX, int ID)
        {
            // The as-cast gives null when the context is not a DesktopContext, and reading
            // Database then throws NullReferenceException. DeleteToken below behaves the same way.
            doTokenList.UpdateIsDefaultToken((CTX.Context as MELDADEX.RMS.BO.DesktopContext).Database.DefaultScope, ID);
        }

        internal static void DeleteToken(ModuleContext CTX, string CustAcc, int CardRef)
        {
            doTokenList.DeleteToken((CTX.Context as MELDADEX.RMS.BO.DesktopContext).Database.DefaultScope, CustAcc, CardRef);
        }

        /// <summary>
        ///  Called then the toolbar is clicked
        /// </summary>
        /// <param name="e"></param>
        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            // Only TOOL_VHIS and RecDel are handled here. Every other tool, including the base
            // record commands, goes to the base form.
            switch (e.Tool.Key)
            {
                case "TOOL_VHIS":
                    ViewHistory();
                    break;

                case "RecDel":
                    this.DeleteToken();
                    break;

                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTokenList));
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList0
            // 
            this.pnlList0.Location = new System.Drawing.Point(8, 151);
            this.pnlList0.Size = new System.Drawing.Size(806, 12);
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(8, 187);
            this.pnlList1.Size = new System.Drawing.Size(806, 223);
            // 
            // pnlList2
            // 
            this.pnlList2.Location = new System.Drawing.Point(8, 410);
            this.pnlList2.Size = new System.Drawing.Size(806, 34);
            // 
            // pnlCommand
            // 
            this.pnlCommand.Location = new System.Drawing.Point(8, 444);
            this.pnlCommand.Size = new System.Drawing.Size(806, 32);
            // 
            // ultraSB
            // 
            this.ultraSB.Location = new System.Drawing.Point(0, 476);
            this.ultraSB.Size = new System.Drawing.Size(822, 31);
            // 
            // txtSearch
            // 
            this.txtSearch.Size = new System.Drawing.Size(558, 21);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 507);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTokenList";
            this.Text = "TokenList";
            this.Shown += new System.EventHandler(this.frmTokenList_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmTokenList_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
