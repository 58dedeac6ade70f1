/*
 * Shows item classes in a list grid and can narrow the list to inventory classes. The constructor
 * builds the ClassType value list. GetGridLayout declares seven columns, and LayoutGrid gives each
 * of those keys a caption, attaches the value list to ClassType and hides every other column.
 * Prepare switches between the full list and the inventory-only list by replacing the view's
 * system filters and invalidating the data. It remembers the last type it applied, so a repeat
 * call with the same type does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.AddIn;
using MELDADEX.APP.Core.Shared.Contracts;


namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// This class is describing user interface for <b>Item Classes</b>
    /// </summary>
    public class frmItemClassList : frmBaseListView
    {
        #region " FORM : Event Handles "

        /// <summary>
        /// Value list that maps ClassType cell values to option text and picture; filled in the
        /// constructor and attached to the ClassType column in LayoutGrid.
        /// </summary>
        private Infragistics.Win.ValueList vlClassType;

        #endregion
        #region " FORM : Static Declarations "

        /// <summary>
        /// ID of Item Classes Maintenance user interface
        /// </summary>
        public const int FORM_ID = 951003022;

        /// <summary>
        /// String of user interface
        /// </summary>
        public static string FORM_NAME
        {
            get { return ResRmsText.Text("FRM_ITEMCLASS_LIST"); }
        }
        #endregion

        #region " FORM : Constructor & Destructor "

        private readonly boItemClassList BO;
        private readonly ModuleContext CTX;

        public frmItemClassList(ModuleContext context)
            : base(context)
        {
            MinimumSize = new System.Drawing.Size(640, 400);
            FormID = FORM_ID;
            CTX = context;
            BO = GetObject<boItemClassList>(context.Context);
            {
                ListConfig.RecLimitType = rrListRecLimitType.AllRecords;
            }
            // Items come from the ItemClassType enum paired with the option text, and
            // DisplayTextAndPicture makes cells show that text and picture in place of the stored
            // value.
            vlClassType = ListGrid.DisplayLayout.ValueLists.Add("ClassType");
            vlClassType.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
            FormOptionText.StringToValueListCollection(typeof(ItemClassType), vlClassType.ValueListItems, rhItemClass.Option.Text.ClassType(true));
            Text = FORM_NAME;
        }

        #endregion

        #region " FORM : Form Action "

        protected override void LayoutForm(ListFormAction action)
        {
            base.LayoutForm(action);
            // Open is the only toolbar command this form enables itself; nothing here turns on
            // New, Edit or Delete.
            EnableToolBarCommand(ToolbarCommand.Open);
            ValidateToolBarCommand();
        }

        #endregion

        #region " FORM : Grid Layout "

        protected override void LayoutGrid(Infragistics.Win.UltraWinGrid.UltraGridLayout layout)
        {
            base.LayoutGrid(layout);
            // Each column of the first band is matched by key: the seven listed keys get a
            // resource caption, and any other key falls to the default branch, where it is hidden
            // and left out of the column chooser.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in layout.Bands[0].Columns)
            {
                switch (col.Key)
                {
                    case "ItemLookupCode":
                        col.Header.Caption = AppResource.ITEMLOOKUPCODE;
                        break;
                    case "Description":
                        col.Header.Caption = AppResource.LBL_GENERAL_DESCRIPTION;
                        break;
                    case "ClassType":
                        col.Header.Caption = AppResource.COL_CLASS_TYPE;
                        col.ValueList = vlClassType;
                        break;
                    case "Dimensions":
                        col.Header.Caption = AppResource.COL_DIMENTIONS;
                        col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                        break;
                    case "Title1":
                        // The caption is the title resource text with the digit appended and no
                        // space, so a resource text of Title gives Title1, Title2 and Title3.
                        col.Header.Caption = AppResource.RECEIPTFORMAT_LBL_TITLE + "1";
                        break;
                    case "Title2":
                        col.Header.Caption = AppResource.RECEIPTFORMAT_LBL_TITLE + "2";
                        break;
                    case "Title3":
                        col.Header.Caption = AppResource.RECEIPTFORMAT_LBL_TITLE + "3";
                        break;
                    default:
                        col.Hidden = true;
                        col.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }

        protected override rrListLayout GetGridLayout(int index)
        {
            // Declares seven columns; each key must match a case in LayoutGrid, since a key
            // missing there would fall to the default branch and be hidden.
            rrListLayout layout = new rrListLayout();
            rrGridBand band = layout.AddBand();
            band.AddColumn(new rrGridColumn("ItemLookupCode",  0, 150, true, true,  false));
            band.AddColumn(new rrGridColumn("Description", 1,  200, true, true,  false));
            band.AddColumn(new rrGridColumn("ClassType",   2,   70, true, false, false));
            band.AddColumn(new rrGridColumn("Dimensions",  3,   70, true, false, false));
            band.AddColumn(new rrGridColumn("Title1",      4,  120, true, true,  false));
            band.AddColumn(new rrGridColumn("Title2",      5,  120, true, true,  false));
            band.AddColumn(new rrGridColumn("Title3",      6,  120, true, true,  false));
            return layout;
        }
        #endregion

        #region " FORM : Actions "

        /// <summary>
        /// Last type passed to Prepare; it is null until the first call, so the first call always
        /// applies its filters.
        /// </summary>
        private int? _seltype = null;
        public void Prepare(int type)
        {
            // Same type as last time: filters and data are left as they are and no reload is
            // triggered.
            if (_seltype.HasValue && _seltype.Value == type)
                return;

            rrFilterConditions filters = BO.View.CreateFilters();
            // Only type 1 adds a filter (ClassType equal to Inventory) and the alternate title;
            // any other value, for example 0 or 2, shows all classes under the default title.
            if (type == 1)
            {
                filters.AddFilter("ClassType", rrFilterComparisionOperator.Equal, ItemClassType.Inventory);
                Text = RMS.Common.ResRmsText.Text("FRM_ITEMCLASS_LIST1");
            }
            else
            {
                Text = FORM_NAME;
            }
            // The new filter set is copied into the view's system filters before InvalidateData,
            // and _seltype is updated only after both, so the cached type always matches the last
            // filters actually applied.
            BO.View.CopySystemFilters(filters);
            InvalidateData();
            _seltype = type;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(0, 64);
            this.pnlList1.Size = new System.Drawing.Size(392, 178);
            // 
            // frmItemClassList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(392, 306);
            this.Name = "frmItemClassList";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
