/*
 * Shows suppliers in a list grid whose twelve declared columns cover code, name, contact, address,
 * phone, email and last update. The constructor sets the form size, ID and record limit type and
 * gets the supplier list business object from the context. GetGridLayout declares the columns by
 * key. LayoutGrid gives each of those keys a resource caption and hides any other column, and
 * LayoutForm enables only the Open command.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.AddIn;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.Resources;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// This class is describing user interface for <b>Suppliers</b>
    /// </summary>
    public class frmSupplierList : frmBaseListView
    {
        #region " FORM : Static Declarations "

        /// <summary>
        /// ID of Suppliers Maintenance user interface
        /// </summary>
        public const int FORM_ID = 951003050;

        /// <summary>
        /// String of user interface
        /// </summary>
        public static string FORM_NAME => RMS.Common.ResRmsText.Text("FRM_SUPPLIER_LIST");

        #endregion

        #region " FORM : Constructor & Destructor "

        /// <summary>
        /// Supplier list business object, obtained from the context in the constructor.
        /// </summary>
        private readonly boSupplierList BO;
        private readonly ModuleContext CTX;

        public frmSupplierList(ModuleContext context)
            : base(context)
        {
            MinimumSize = new System.Drawing.Size(640, 400);
            FormID = FORM_ID;
            CTX = context;
            BO = GetObject<boSupplierList>(context.Context);
            {
                ListConfig.RecLimitType = rrListRecLimitType.AllRecords;
            }
            Text = FORM_NAME;
        }
        #endregion

        #region " FORM : Form Action "

        protected override void LayoutForm(ListFormAction action)
        {
            // After the base layout, Open is enabled and the toolbar state is validated; this form
            // enables no commands for adding, editing or deleting.
            base.LayoutForm(action);
            EnableToolBarCommand(ToolbarCommand.Open);
            ValidateToolBarCommand();
        }

        #endregion

        #region " FORM : Grid Layout "

        protected override void LayoutGrid(Infragistics.Win.UltraWinGrid.UltraGridLayout layout)
        {
            base.LayoutGrid(layout);
            // Columns of the first band are matched by key; the twelve keys from GetGridLayout get
            // captions, and any other key is hidden and kept out of the column chooser.
            foreach (UltraGridColumn col in layout.Bands[0].Columns)
            {
                switch (col.Key)
                {
                    case "Code":
                        col.Header.Caption =AppResource.FRM_SELECT_CODE;
                        break;
                    case "Name":
                        col.Header.Caption = AppResource.FRM_SELECT_NAME;
                        break;
                    case "Contact":
                        col.Header.Caption = AppResource.COL_CONTACT;
                        break;
                    case "Address1":
                        // Both address columns share the address caption with a digit appended, so
                        // an address text of Address gives Address1 and Address2 with no space.
                        col.Header.Caption = AppResource.COL_ADDR + "1";
                        break;
                    case "Address2":
                        col.Header.Caption = AppResource.COL_ADDR + "2";
                        break;
                    case "City":
                        col.Header.Caption = AppResource.COL_CITY;
                        break;
                    case "State":
                        col.Header.Caption = AppResource.COL_STATE;
                        break;
                    case "Zip":
                        col.Header.Caption = AppResource.COL_ZIP;
                        break;
                    case "Country":
                        col.Header.Caption = AppResource.COL_COUNTRY;
                        break;
                    case "PhoneNumber":
                        col.Header.Caption = AppResource.COL_PHONE;
                        break;
                    case "EMail":
                        col.Header.Caption = AppResource.COL_EMAIL;
                        break;
                    case "LastUpdated":
                        col.Header.Caption = AppResource.COL_LASTUPDATED;
                        break;
                    default:
                        col.Hidden = true;
                        col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                        break;
                }
            }
        }

        protected override rrListLayout GetGridLayout(int index)
        {
            // The second argument runs from 0 for Code to 11 for LastUpdated in declaration order.
            // A new column needs both an entry here and a matching case in LayoutGrid, or it falls
            // to the default branch and is hidden.
            rrListLayout layout = new rrListLayout();
            rrGridBand band = layout.AddBand();
            band.AddColumn(new rrGridColumn("Code", 0, 100, true, true, false));
            band.AddColumn(new rrGridColumn("Name", 1, 200, true, true, false));
            band.AddColumn(new rrGridColumn("Contact", 2, 200, true, true, false));
            band.AddColumn(new rrGridColumn("Address1", 3, 150, false, true, false));
            band.AddColumn(new rrGridColumn("Address2", 4, 150, false, true, false));
            band.AddColumn(new rrGridColumn("City", 5, 100, false, true, false));
            band.AddColumn(new rrGridColumn("State", 6, 80, false, true, false));
            band.AddColumn(new rrGridColumn("Zip", 7, 80, false, true, false));
            band.AddColumn(new rrGridColumn("Country", 8, 100, false, true, false));
            band.AddColumn(new rrGridColumn("PhoneNumber", 9, 120, true, true, false));
            band.AddColumn(new rrGridColumn("EMail", 10, 150, true, true, false));
            band.AddColumn(new rrGridColumn("LastUpdated", 11, 70, false, false, false));
            return layout;
        }

        #endregion
        
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(0, 64);
            this.pnlList1.Size = new System.Drawing.Size(529, 178);
            // 
            // frmSupplierList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(529, 306);
            this.Name = "frmSupplierList";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
