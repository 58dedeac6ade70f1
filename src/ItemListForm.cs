/*
 * Two grid list forms built on a shared base list view: one lists items, the other lists
 * customers. Each constructor sets the form ID, gets its business object from the module context,
 * removes the record limit and sets the localized title. The GetGridLayout overrides declare the
 * columns, and the LayoutGrid overrides set captions, formats and visibility on whatever columns
 * the grid band actually has. The item form can be narrowed with Prepare, which caches the last
 * type so a repeat call does nothing. The customer form opens its card dialog through a delegate
 * taken from the service provider, passing a table name, a one-letter mode and a record id, and
 * sends the RecDel toolbar key to its own delete.
 */
using System;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Core.Shared.Helper;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Item list form. Item types are shown as display text through a value list, and Prepare can
    /// limit the rows to one item type.
    /// </summary>
    public class frmItemList : MELDADEX.APP.Forms.frmBaseListView
    {
        /// <summary>
        /// Copied into FormID by the constructor.
        /// </summary>
        public const int FORM_ID = 951003020;

        /// <summary>
        /// Item business object. Its View receives the filters built in Prepare, and its CH
        /// settings supply the rounding used for the Price and Cost formats.
        /// </summary>
        private readonly MELDADEX.RMS.BO.boItemList BO;
        private readonly MELDADEX.RMS.Forms.ModuleContext CTX;

        /// <summary>
        /// Value list registered on the grid layout under the key "ItemType". LayoutGrid attaches
        /// it to the ItemType column, so it must already be filled when that method runs.
        /// </summary>
        private ValueList vlItemType;

        /// <summary>
        /// Type passed to the last completed Prepare call. It is null until then, so the first call
        /// always builds filters.
        /// </summary>
        private int? _seltype;

        /// <summary>リストフォーム名取得プロパティ</summary>
        /// <remarks>リストフォーム名をリソースより取得する</remarks>
        public static string FORM_NAME
        {
            // Read from the resources on each access, not cached, so it is called again whenever
            // the title is rebuilt.
            get { return MELDADEX.RMS.Common.ResRmsText.Text("FRM_ITEM_LIST"); }
        }


        /// <summary>
        /// The items of vlItemType are filled here, once per form. Later grid layouts reuse the
        /// same list instead of rebuilding it.
        /// </summary>
        public frmItemList(MELDADEX.RMS.Forms.ModuleContext context) : base(context)
        {
            this.MinimumSize = new System.Drawing.Size(640, 400);

            this.FormID = FORM_ID;

            this.CTX = context;
            // The business object is resolved from the inner context, and LayoutGrid and Prepare
            // both read it.
            this.BO = this.GetObject<MELDADEX.RMS.BO.boItemList>(context.Context);

            this.ListConfig.RecLimitType = MELDADEX.APP.Forms.rrListRecLimitType.Unlimited;

            // DisplayText style makes cells show only the item text, not the stored value with it.
            // The items come from the ItemType enum type and the option text that
            // StringToValueListCollection parses.
            this.vlItemType = this.ListGrid.DisplayLayout.ValueLists.Add("ItemType");
            this.vlItemType.DisplayStyle = ValueListDisplayStyle.DisplayText;
            MELDADEX.APP.Forms.FormOptionText.StringToValueListCollection(typeof(ItemType), this.vlItemType.ValueListItems, MELDADEX.RMS.Common.rhItem.Option.Text.ItemType(true));


            this.Text = FORM_NAME;

        }


        /// <summary>
        /// Calls the base layout first and then enables the search-conditions command.
        /// ValidateToolBarCommand runs last so it sees the command already enabled.
        /// </summary>
        protected override void LayoutForm(MELDADEX.APP.Forms.ListFormAction action)
        {

            base.LayoutForm(action);

            this.EnableToolBarCommand(ToolbarCommand.SearchConditions);

            this.ValidateToolBarCommand();
        }


        /// <summary>
        /// Both format strings are built before the base layout runs. The loop then visits every
        /// column of the first band. Known keys get a localized caption, and any other key falls to
        /// the default branch, which hides the column.
        /// </summary>
        protected override void LayoutGrid(Infragistics.Win.UltraWinGrid.UltraGridLayout layout)
        {
            // Price uses the amount rounding and Cost uses the cost rounding, so the two columns
            // can show different numbers of decimals.
            string numFmt = MELDADEX.APP.Forms.FormHelper.GetCurrencyFormat(this.BO.CH.Settings.General.Rounding.Amount);
            string costFmt = MELDADEX.APP.Forms.FormHelper.GetCurrencyFormat(this.BO.CH.Settings.General.Rounding.Cost);
            
            base.LayoutGrid(layout);

            foreach (UltraGridColumn column in layout.Bands[0].Columns)
            {
                switch (column.Key)
                {
                    case "ItemLookupCode":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEMLOOKUPCODE;
                        break;
                    case "Description":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_GENERAL_DESCRIPTION;
                        break;
                    case "SubDescription1":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC1;
                        break;
                    case "SubDescription2":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC2;
                        break;
                    case "SubDescription3":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC3;
                        break;
                    case "BinLocation":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_BINLOCATION;
                        break;

                    case "ItemType":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_ITEM_TYPE;
                        // Attaching the value list maps each stored type value to its display text
                        // in the cell.
                        column.ValueList = this.vlItemType;
                        break;

                    case "Inactive":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.CARD_COLUMN_INACTIVE;
                        break;
                    case "Price":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_PRICE;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        column.Format = numFmt;
                        break;
                    case "Cost":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAPTION_COST;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        // Cost shows in the format of the cost rounding.
                        column.Format = costFmt;
                        break;
                    // Right-aligned like the money columns, but with no format string, so it keeps
                    // the grid's default number display.
                    case "Quantity":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_QTYAVAILABLE;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        break;
                    case "LastUpdated":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_LASTUPDATED;
                        break;


                    // Columns with no case are hidden and also removed from the column chooser, so
                    // the user cannot bring them back. A column added in GetGridLayout without a
                    // case here stays invisible.
                    default:
                        column.Hidden = true;
                        column.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }
        /// <summary>
        /// The index argument is not read, so every index gets the same single-band layout of
        /// twelve columns. The keys here must match the cases in LayoutGrid to get captions.
        /// </summary>
        protected override MELDADEX.APP.Forms.rrListLayout GetGridLayout(int index)
        {
            MELDADEX.APP.Forms.rrListLayout layout = new MELDADEX.APP.Forms.rrListLayout();

            MELDADEX.APP.Forms.rrGridBand band = layout.AddBand();

            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("ItemLookupCode", 0, 150, true, true, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("ItemType", 1, 70, true, false, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("Description", 2, 200, true, true, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("SubDescription1", 3, 120, false, true, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("SubDescription2", 4, 120, false, true, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("SubDescription3", 5, 120, false, true, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("BinLocation", 6, 100, false, true, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("Inactive", 7, 70, false, false, false));

            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("Price", 8, 80, true, false, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("Cost", 9, 80, false, false, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("Quantity", 10, 60, true, false, false));
            band.AddColumn(new MELDADEX.APP.Forms.rrGridColumn("LastUpdated", 11, 70, false, false, false));

            return layout;
        }

        /// <summary>
        /// A type of 1 shows only active Options items and puts the option name before the form
        /// name in the title. Any other value shows all active items under the plain form name. For
        /// example, Prepare(1) followed by Prepare(1) does the work once, while a following
        /// Prepare(0) rebuilds the filters.
        /// </summary>
        public void Prepare(int type)
        {
            // Returns early when the type matches the last completed call, which avoids rebuilding
            // the filters and reloading the data.
            if ( this._seltype.HasValue && this._seltype.Value == type )
            {
                return;
            }

            // Starts from a new filter collection each time, so filters from an earlier type are
            // not carried over.
            rrFilterConditions fc = this.BO.View.CreateFilters();

            // Added for every type, so inactive items never appear through Prepare.
            fc.AddFilter("Inactive", rrFilterComparisionOperator.Equal, false);

            if ( type == 1 )
            {
                fc.AddFilter("ItemType", rrFilterComparisionOperator.Equal, ItemType.Options);
                this.Text = string.Format("{0} {1}", MELDADEX.RMS.Common.rhItem.Option.Value.ItemType(ItemType.Options), frmItemList.FORM_NAME);

            }
            else
            {
                this.Text = frmItemList.FORM_NAME;
            }

            // Passes the finished filters to the view. It has to come before InvalidateData so the
            // reload uses the new conditions.
            this.BO.View.CopySystemFilters(fc);

            this.InvalidateData();

            // Set only after the filters and the reload are done. If an earlier step throws, the
            // type is not cached and the next call with it tries again.
            this._seltype = type;
        }

        /// <summary>
        /// Designer-style layout that places the panels and status bar inside a 392 by 306 client
        /// area. Each BeginInit is paired with an EndInit, and layout stays suspended until
        /// ResumeLayout(false).
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this.ultraSB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtSearch).BeginInit();
            this.SuspendLayout();

            this.pnlList0.Size = new System.Drawing.Size(392, 12);
            this.pnlList1.Location = new System.Drawing.Point(0, 64);
            this.pnlList1.Size = new System.Drawing.Size(392, 178);
            this.pnlList2.Location = new System.Drawing.Point(0, 242);
            this.pnlList2.Size = new System.Drawing.Size(392, 12);
            this.pnlCommand.Location = new System.Drawing.Point(0, 254);
            this.pnlCommand.Size = new System.Drawing.Size(392, 32);
            this.ultraSB.Location = new System.Drawing.Point(0, 286);
            this.ultraSB.Size = new System.Drawing.Size(392, 20);
            this.txtSearch.Size = new System.Drawing.Size(15, 21);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(392, 306);
            this.Name = "frmItemList";

            ((System.ComponentModel.ISupportInitialize)this.ultraSB).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtSearch).EndInit();
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Customer list form. Add, edit, copy and delete all go through the card dialog delegate.
    /// </summary>
    public class frmCustomerList : MELDADEX.APP.Forms.frmBaseListView
    {
        public const int FORM_ID = 951003040;

        /// <summary>
        /// Customer business object. Its CH settings give the amount rounding used for the money
        /// columns.
        /// </summary>
        private readonly MELDADEX.RMS.BO.boCustomerList BO;
        private readonly MELDADEX.RMS.Forms.ModuleContext CTX;

        /// <summary>リストフォーム名取得プロパティ</summary>
        /// <remarks>リストフォーム名をリソースより取得する</remarks>
        public static string FORM_NAME
        {
            get { return MELDADEX.RMS.Common.ResRmsText.Text("FRM_CUSTOMER_LIST"); }
        }


        /// <summary>
        /// Unlike the item form, it builds no value list and has no Prepare step. The grid shows
        /// every row the business object loads.
        /// </summary>
        public frmCustomerList(MELDADEX.RMS.Forms.ModuleContext context) : base(context)
        {
            this.MinimumSize = new System.Drawing.Size(640, 400);

            this.FormID = FORM_ID;

            this.CTX = context;
            this.BO = this.GetObject<MELDADEX.RMS.BO.boCustomerList>(context.Context);
            this.ListConfig.RecLimitType = MELDADEX.APP.Forms.rrListRecLimitType.Unlimited;

            this.Text = FORM_NAME;

        }

        /// <summary>
        /// Same order as the item form: the base layout, then the search-conditions command, then
        /// ValidateToolBarCommand.
        /// </summary>
        protected override void LayoutForm(MELDADEX.APP.Forms.ListFormAction action)
        {

            base.LayoutForm(action);

            this.EnableToolBarCommand(ToolbarCommand.SearchConditions);

            this.ValidateToolBarCommand();
        }

        /// <summary>
        /// Credit limit and balance share the amount currency format. The custom fields follow two
        /// rules. A custom text column is visible only when its caption is not empty. Custom number
        /// and date columns are always hidden, but they appear in the column chooser when their
        /// caption is not empty. The custom keys are not declared in GetGridLayout, so these cases
        /// apply only when the band has such columns. Columns such as ID and AutoID, which
        /// EditRecord reads, have no case and are hidden by the default branch.
        /// </summary>
        protected override void LayoutGrid(Infragistics.Win.UltraWinGrid.UltraGridLayout layout)
        {
            string curfmt = MELDADEX.APP.Forms.FormHelper.GetCurrencyFormat(this.BO.CH.Settings.General.Rounding.Amount);
            

            base.LayoutGrid(layout);

            // Shared by all custom cases. Each case sets it again before reading it, so no value
            // leaks from one column to the next.
            bool hasCaption = false;
            foreach (UltraGridColumn column in layout.Bands[0].Columns)
            {
                switch (column.Key)
                {
                    case "AccountNumber":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_ACC_NO;
                        break;
                    case "Title":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.RECEIPTFORMAT_LBL_TITLE;
                        break;
                    case "FirstName":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_FIRST_NAME;
                        break;
                    case "LastName":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_LAST_NAME;
                        break;
                    case "Company":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_COMPANY;
                        break;
                    case "CreditLimit":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CREDIT_LIMIT;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        column.Format = curfmt;
                        break;
                    case "AccountBalance":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_ACC_BAL;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        column.Format = curfmt;
                        break;
                    case "Address1":
                        // Both address columns use one resource text with a digit appended, giving
                        // "1" and "2" after the same label.
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_ADDR + "1";
                        break;
                    case "Address2":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_ADDR + "2";
                        break;
                    case "City":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CITY;
                        break;
                    case "State":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_STATE;
                        break;
                    case "Zip":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_ZIP;
                        break;
                    case "Country":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_COUNTRY;
                        break;

                    case "PhoneNumber":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_PHONE;
                        break;
                    case "EMail":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_EMAIL;
                        break;

                    case "LastUpdated":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_LASTUPDATED;
                        break;

                    // With an empty caption the column is hidden and removed from the chooser.
                    // With a caption such as "Member" it is shown under that caption and the user
                    // can hide it.
                    case "CustomText1":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text1];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text1]);
                        column.Hidden = !hasCaption;
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        break;
                    case "CustomText2":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text2];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text2]);
                        column.Hidden = !hasCaption;
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        break;
                    case "CustomText3":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text3];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text3]);
                        column.Hidden = !hasCaption;
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        break;
                    case "CustomText4":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text4];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text4]);
                        column.Hidden = !hasCaption;
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        break;
                    case "CustomText5":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text5];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Text5]);
                        column.Hidden = !hasCaption;
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        break;

                    // Hidden whatever the caption. A non-empty caption only makes the column
                    // available in the chooser, so the user can show it there.
                    case "CustomNumber1":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number1];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number1]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomNumber2":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number2];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number2]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomNumber3":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number3];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number3]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomNumber4":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number4];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number4]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomNumber5":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number5];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Number5]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;

                    // Date fields follow the same rule as the number fields: always hidden, and
                    // offered in the chooser only when a caption is set.
                    case "CustomDate1":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date1];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date1]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomDate2":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date2];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date2]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomDate3":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date3];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date3]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomDate4":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date4];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date4]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    case "CustomDate5":
                        column.Header.Caption = CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date5];
                        hasCaption = !string.IsNullOrEmpty(CustomCaptionHelper.CustomerCustomCaptions[CustomCaptionStyleCustomer.Date5]);
                        column.ExcludeFromColumnChooser = (hasCaption) ? ExcludeFromColumnChooser.False : ExcludeFromColumnChooser.True;
                        column.Hidden = true;
                        break;
                    // Any unlisted column is hidden and kept out of the chooser.
                    default:
                        column.Hidden = true;
                        column.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }

        }
        /// <summary>
        /// The index argument is not read. This overload takes no position number, unlike the item
        /// form's rrGridColumn constructor, and sixteen columns are declared.
        /// </summary>
        protected override MELDADEX.APP.Forms.rrListLayout GetGridLayout(int index)
        {
            MELDADEX.APP.Forms.rrListLayout layout = new MELDADEX.APP.Forms.rrListLayout();

            MELDADEX.APP.Forms.rrGridBand band = layout.AddBand();

            band.AddColumn("AccountNumber", 100, true, true, false);
            band.AddColumn("Title", 50, false, false, false);
            band.AddColumn("FirstName", 100, true, true, false);
            band.AddColumn("LastName", 200, true, true, false);
            band.AddColumn("Company", 200, true, true, false);
            band.AddColumn("CreditLimit", 80, false, false, false);
            band.AddColumn("AccountBalance", 80, false, false, false);

            band.AddColumn("Address1", 150, false, true, false);
            band.AddColumn("Address2", 150, false, true, false);
            band.AddColumn("City", 100, false, true, false);
            band.AddColumn("State", 80, false, true, false);
            band.AddColumn("Zip", 80, false, true, false);
            band.AddColumn("Country", 100, false, true, false);

            band.AddColumn("PhoneNumber", 120, true, true, false);
            band.AddColumn("EMail", 150, true, true, false);
            band.AddColumn("LastUpdated", 70, false, false, false);

            return layout;
        }
        /// <summary>
        /// Designer-style layout for the customer form, using the same 392 by 306 client area and
        /// the same list panel position as the item form.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this.ultraSB).BeginInit();
            this.SuspendLayout();

            this.pnlList1.Location = new System.Drawing.Point(0, 64);
            this.pnlList1.Size = new System.Drawing.Size(392, 178);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(392, 306);
            this.Name = "frmCustomerList";

            ((System.ComponentModel.ISupportInitialize)this.ultraSB).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Card dialog delegate, resolved on first use. It takes a table name, a one-letter mode
        /// and a record id.
        /// </summary>
        private Action<string, char, int> _custDialog;

        /// <summary>
        /// Looks up the delegate by its exact type. While the provider returns null the field stays
        /// null, so every call retries the lookup and the ?. invocations do nothing.
        /// </summary>
        private void InitCardForm()
        {
            if ( this._custDialog == null )
            {
                this._custDialog = (Action<string, char, int>)ServiceProvider.Instance.GetObject(typeof(Action<string, char, int>));
            }
        }

        protected override void AddRecord()
        {
            this.InitCardForm();
            // A new record has no id yet, so 0 is passed with the 'A' mode.
            this._custDialog?.Invoke("CUSTOMER", 'A', 0);
        }

        /// <summary>
        /// Does nothing when no row is active. Otherwise it sends the row's id to the dialog in 'E'
        /// mode.
        /// </summary>
        protected override void EditRecord()
        {
            if ( this.ListGrid.ActiveRow == null )
            {
                return;
            }

            // The cast to int throws if the cell holds null or a value of another type.
            int id = (int)this.ListGrid.ActiveRow.Cells["ID"].Value;
            // For an RDB database the id is taken from the AutoID cell instead of ID.
            if ( MELDADEX.APP.Core.Shared.AppSettings.Database.DatabaseType == MELDADEX.APP.Core.Shared.Contracts.DatabaseType.RDB )
            {
                id = (int)this.ListGrid.ActiveRow.Cells["AutoID"].Value;
            }

            this.InitCardForm();
            this._custDialog?.Invoke("CUSTOMER", 'E', id);
        }

        /// <summary>
        /// The delegate is looked up before the active-row check, so the lookup happens even when
        /// nothing is selected. The id always comes from the ID cell.
        /// </summary>
        protected override void CopyRecord()
        {
            this.InitCardForm();

            if ( this.ListGrid.ActiveRow == null )
            {
                return;
            }

            int id = (int)this.ListGrid.ActiveRow.Cells["ID"].Value;

            this._custDialog?.Invoke("CUSTOMER", 'C', id);

        }

        /// <summary>
        /// Works from the row's bound object rather than its cells. A row whose object is not a
        /// borCustomerList is skipped without a message.
        /// </summary>
        protected void DeleteRecord()
        {
            if ( this.ListGrid.ActiveRow == null )
            {
                return;
            }

            MELDADEX.RMS.BO.borCustomerList bo = this.ListGrid.ActiveRow.ListObject as MELDADEX.RMS.BO.borCustomerList;
            if ( null == bo )
            {
                return;
            }

            int id = bo.ID;

            this.InitCardForm();

            // Global customers are not passed to the dialog. The user only sees a warning box.
            if ( bo.GlobalCustomer )
            {
                MessageBox.Show(MELDADEX.APP.Resources.AppResource.GLOBALCUST_DELETE_MSG, MELDADEX.APP.Resources.AppResource.STORE_OPR_MANAGER, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                this._custDialog?.Invoke("CUSTOMER", 'D', id);
            }

            // Reached both after the warning and after the dialog call, so the list reloads either
            // way.
            this.RefreshData();
        }

        /// <summary>
        /// Only the RecDel key is handled here, by the local DeleteRecord. All other keys go to the
        /// base handler.
        /// </summary>
        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            switch ( e.Tool.Key )
            {
                case "RecDel":
                    this.DeleteRecord();
                    break;

                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

    }
}
