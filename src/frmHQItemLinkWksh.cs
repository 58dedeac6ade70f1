/*
 * A worksheet form that shows each item next to its HQ counterpart in one grid and lets the user
 * choose, per row, how the two are linked before committing. The constructor gets the business
 * object from the context, builds the grid's value lists and hooks the grid events. InitForm fills
 * the department and category lists, GetGridLayout declares the columns, and LayoutGrid captions
 * and locks them and sets each row's Action cell by whether an HQ item exists. Row events recolour
 * duplicates, and closing the Action dropdown locks or unlocks that row's ItemLookupCode cell. The
 * toolbar opens the selection wizard or the commit dialog, and either one reloads the grid unless
 * it is cancelled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.Fashion.BO;
using MELDADEX.Fashion.Common;
using MELDADEX.Fashion.DB;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.RMS.Forms
{
    public partial class frmHQItemLinkWksh : frmBaseListWksh
    {
        #region Private Constants

        /// <summary>
        /// Assigned to FormID in the context constructor.
        /// </summary>
        public const int FORM_ID = 201203040;

        #endregion Private Constants

        #region Private Variables

        /// <summary>
        /// Kept so the wizard can be built with this context and so OpenWorksheet can reach the HQ
        /// connection.
        /// </summary>
        private readonly ModuleContext CTX;
        /// <summary>
        /// Obtained from the context in the constructor; its List is the grid's data source, and
        /// the wizard and commit dialog receive this same instance.
        /// </summary>
        private readonly boHQItemLinkWksh BO;

        /// <summary>
        /// Registered in the grid layout under the key "Action" and filled from the
        /// HQItemLinkAction enum with its display texts; LayoutGrid attaches it to the Action
        /// column.
        /// </summary>
        private ValueList vlAction;
        private ValueList vlReference;
        /// <summary>
        /// Shared by the ItemType and HQItemType columns, so both sides show the same display text
        /// for a type.
        /// </summary>
        private ValueList vlItemType;
        /// <summary>
        /// Created empty here and filled in InitForm; it serves both DepartmentID and
        /// HQDepartmentID.
        /// </summary>
        private ValueList vlDepartment;
        /// <summary>
        /// Created empty here and filled in InitForm; it serves both CategoryID and HQCategoryID.
        /// </summary>
        private ValueList vlCategory;

        /// <summary>
        /// Prefix for the captions of the HQ-side columns; for example, "HQ" joined with a space to
        /// the Description caption heads HQDescription.
        /// </summary>
        private const string HQTEXT = "HQ";


        #endregion Private Variables

        #region Propeties
        //-----------------------------------------------------------------------
        public static string FORM_NAME
        {
            // Localized title, assigned to Text at the end of the context constructor.
            get { return ResFashionText.Text("WKSH_HQITEMLINK"); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets nothing: CTX and BO stay null and no grid events or value lists are set up here, so
        /// all working setup lives in the context overload.
        /// </summary>
        public frmHQItemLinkWksh()
        {
          
        }
        public frmHQItemLinkWksh(ModuleContext context)
            : base(context)
        {
            FormID = FORM_ID;
            CTX = context;
            // Every later data access goes through this object, so it must be set before the base
            // class asks for ListData.
            BO = context.Context.GetObject<boHQItemLinkWksh>();
            ListConfig.DefaultSettings.AutoFit = rrGridAutoFit.NvarChar;
            // Edits reach the bound row only when the user leaves the row or the grid;
            // AfterRowUpdate then fires and recolours the row.
            ListGrid.UpdateMode = UpdateMode.OnRowChangeOrLostFocus;

            // Both events go to InitializeGridRow, so the duplicate colour is set when rows load
            // and set again after each committed edit.
            ListGrid.InitializeRow += ListGrid_InitializeRow;
            ListGrid.AfterRowUpdate += ListGrid_AfterRowUpdate;

            vlAction = ListGrid.DisplayLayout.ValueLists.Add("Action");
            vlAction.DisplayStyle = ValueListDisplayStyle.DisplayText;
            // Maps each HQItemLinkAction value to its display text, so the cell stores the enum
            // value and shows the text.
            FormOptionText.StringToValueListCollection(typeof(HQItemLinkAction), vlAction.ValueListItems, rhHQItemLink.Option.Text.Action(true));

            vlReference = ListGrid.DisplayLayout.ValueLists.Add("Reference");
            vlReference.DisplayStyle = ValueListDisplayStyle.DisplayText;
            FormOptionText.StringToValueListCollection(typeof(HQItemLinkReference), vlReference.ValueListItems, rhHQItemLink.Option.Text.Reference(false));

            vlItemType = ListGrid.DisplayLayout.ValueLists.Add("ItemType");
            vlItemType.DisplayStyle = ValueListDisplayStyle.DisplayText;

            FormOptionText.StringToValueListCollection(typeof(ItemType), vlItemType.ValueListItems, rhItem.Option.Text.ItemType(true));

            vlDepartment = ListGrid.DisplayLayout.ValueLists.Add("DepartmentID");
            vlDepartment.DisplayStyle = ValueListDisplayStyle.DisplayText;

            vlCategory = ListGrid.DisplayLayout.ValueLists.Add("CategoryID");
            vlCategory.DisplayStyle = ValueListDisplayStyle.DisplayText;

            // Reacts as soon as a cell's dropdown closes, not when the row is committed, so the
            // ItemLookupCode lock follows the chosen action at once.
            this.ListGrid.AfterCellListCloseUp += ListGrid_AfterCellListCloseUp;

            Text = FORM_NAME;
        }
        #endregion

        #region BaseForm

        /// <summary>
        /// Leaving edit mode first writes the picked entry into the cell, so the switch below reads
        /// the new value rather than the one from before the dropdown opened.
        /// </summary>
        private void ListGrid_AfterCellListCloseUp(Object sender, CellEventArgs e)
        {
            if(e.Cell.IsInEditMode)
                this.ListGrid.PerformAction(UltraGridAction.ExitEditMode);
            switch (e.Cell.Column.Key)
            {
                case "Action":
                    // The cast expects the Action cell to hold an HQItemLinkAction.
                    switch ((HQItemLinkAction)e.Cell.Value)
                    {
                        // Create is the only action that unlocks ItemLookupCode, paints it white
                        // and moves focus there so a code can be typed.
                        case HQItemLinkAction.Create:
                            e.Cell.Row.Cells["ItemLookupCode"].Activation = Activation.AllowEdit;
                            e.Cell.Row.Cells["ItemLookupCode"].Appearance.BackColor = Color.White;
                            e.Cell.Row.Cells["ItemLookupCode"].Activate();
                            break;
                        case HQItemLinkAction.Update:
                            // Update needs an HQ item on the row; without one the user gets a
                            // message and CancelUpdate drops the pending change to the Action cell
                            // before returning.
                            if ((e.Cell.Row.ListObject as borHQItemLink).HqItem == null)
                            {
                                Dialog.Message("Iten not exist in HQ to link");
                                e.Cell.CancelUpdate();
                                return;
                            }
                            // Update keeps ItemLookupCode locked but leaves focus on the Action
                            // cell.
                            e.Cell.Row.Cells["ItemLookupCode"].Activation = Activation.Disabled;
                            e.Cell.Row.Cells["ItemLookupCode"].Appearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        default:
                            // Any other action locks the store code again, as the column has it,
                            // and moves focus to it.
                            e.Cell.Row.Cells["ItemLookupCode"].Activation = Activation.Disabled;
                            e.Cell.Row.Cells["ItemLookupCode"].Appearance.BackColor = GridFormat.DISABLED_COLOR;
                            e.Cell.Row.Cells["ItemLookupCode"].Activate();
                            break;
                    }
                    break;
            }
        }

        protected override IBindingList ListData
        {
            // The base list form binds the grid to this list.
            get { return this.BO.List; }
        }

        /// <summary>
        /// Adds each dictionary's Blank entry before its real entries, so a row holding the blank
        /// ID shows the blank name instead of a raw value.
        /// </summary>
        protected override void InitForm()
        {
            // Save and Edit are switched on explicitly for this worksheet.
            EnableToolBarCommand(ToolbarCommand.Save);
            EnableToolBarCommand(ToolbarCommand.Edit);

            loDepartment departments = this.BO.CH.Core.Dictionary.Departments;
            vlDepartment.ValueListItems.Add(departments.Blank.ID, departments.Blank.Name);

            foreach (lorDepartment department in departments)
            {
                vlDepartment.ValueListItems.Add(department.ID, department.Name);
            }

            loCategory categories = this.BO.CH.Core.Dictionary.Categories;
            vlCategory.ValueListItems.Add(categories.Blank.ID, categories.Blank.Name);

            foreach (lorCategory category in categories)
            {
                vlCategory.ValueListItems.Add(category.ID, category.Name);
            }
        }

        /// <summary>
        /// The number formats come from the rounding settings before the base layout runs; each
        /// known column then gets its caption and lock, and any other key is hidden and kept out of
        /// the column chooser.
        /// </summary>
        protected override void LayoutGrid(UltraGridLayout layout)
        {
            // Price and HQPrice use this amount format; Cost and HQCost use the cost format below.
            String amountFormat =
                FormHelper.GetCurrencyFormat(this.BO.CH.Core.Settings.General.Rounding.Amount);
            String costFormat =
                FormHelper.GetCurrencyFormat(this.BO.CH.Core.Settings.General.Rounding.Cost);

            // The base layout runs before the per-column settings so these settings are not
            // overwritten by it.
            base.LayoutGrid(layout);

            using (ColumnEnumerator ce = layout.Bands[0].Columns.GetEnumerator())
            {
                while (ce.MoveNext())
                {
                    UltraGridColumn column = ce.Current;

                    switch (column.Key)
                    {
                        // ItemLookupCode is locked at column level here, but the lines after the
                        // loop change that.
                        case "ItemLookupCode":
                            column.Header.Caption = rhItem.Field.ItemLookupCode;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "Description":
                            column.Header.Caption = rhItem.Field.Description;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "SubDescription1":
                            column.Header.Caption = rhItem.Field.SubDescription1;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "SubDescription2":
                            column.Header.Caption = rhItem.Field.SubDescription2;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "SubDescription3":
                            column.Header.Caption = rhItem.Field.SubDescription3;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "ItemType":
                            column.Header.Caption = rhItem.Field.ItemType;
                            column.ValueList = this.vlItemType;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            column.FilterOperandStyle = FilterOperandStyle.Disabled;
                            break;
                        case "Inactive":
                            column.Header.Caption = rhItem.Field.Inactive;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "Price":
                            column.Header.Caption = rhItem.Field.Price;
                            column.CellAppearance.TextHAlign = HAlign.Right;
                            column.Format = amountFormat;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "Cost":
                            column.Header.Caption = rhItem.Field.Cost;
                            column.CellAppearance.TextHAlign = HAlign.Right;
                            column.Format = costFormat;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "DepartmentID":
                            column.Header.Caption = rhItem.Field.Department;
                            column.ValueList = this.vlDepartment;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "CategoryID":
                            column.Header.Caption = rhItem.Field.Category;
                            column.ValueList = this.vlCategory;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        // Action is set Disabled here like the rest, then turned back to AllowEdit
                        // after the loop; each row's own setting decides in the end.
                        case "Action":
                            column.Header.Caption = rhHQItemLink.Field.Action;
                            column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
                            column.ValueList = this.vlAction;
                            // DropDownValidate checks typed text against the list entries; rows
                            // with an HQ item switch to DropDownList below.
                            column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
                            column.FilterOperandStyle = FilterOperandStyle.Disabled;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "Reference":
                            column.Header.Caption = rhHQItemLink.Field.Reference;
                            column.ValueList = this.vlReference;
                            column.FilterOperandStyle = FilterOperandStyle.Disabled;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "Duplicate":
                            column.Header.Caption = rhHQItemLink.Field.Duplicate;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        // The only listed column that gets no Disabled setting, so it keeps the
                        // grid's default activation; HQ codes are entered or changed here.
                        case "HQItemLookupCode":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.ItemLookupCode);
                            column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
                            break;
                        case "HQDescription":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.Description);
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQSubDescription1":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.SubDescription1);
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQSubDescription2":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.SubDescription2);
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQSubDescription3":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.SubDescription3);
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQItemType":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.ItemType);
                            column.ValueList = this.vlItemType;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            column.FilterOperandStyle = FilterOperandStyle.Disabled;
                            break;
                        case "HQInactive":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.Inactive);
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQPrice":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.Price);
                            column.CellAppearance.TextHAlign = HAlign.Right;
                            column.Format = amountFormat;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQCost":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.Cost);
                            column.CellAppearance.TextHAlign = HAlign.Right;
                            column.Format = costFormat;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQDepartmentID":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.Department);
                            column.ValueList = this.vlDepartment;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        case "HQCategoryID":
                            column.Header.Caption = String.Concat(HQTEXT, " ", rhItem.Field.Category);
                            column.ValueList = this.vlCategory;
                            column.CellActivation = Activation.Disabled;
                            column.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
                            break;
                        // Any column not named above, such as extra fields of the bound object, is
                        // hidden and cannot be brought back through the column chooser.
                        default:
                            column.Hidden = true;
                            column.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                            break;
                    }
                }
                // These two column-level overrides run after the loop so they win over its
                // Disabled settings; row-level settings below refine them again.
                layout.Bands[0].Columns["Action"].CellActivation = Activation.AllowEdit;
                // The column allows editing, but the row loop below disables this cell on every
                // row bound to a borHQItemLink, so in practice only a Create in the close-up
                // handler opens it.
                layout.Bands[0].Columns["ItemLookupCode"].CellActivation = Activation.AllowEdit;
                // The Action column keeps the disabled colour as its default; rows with an HQ item
                // repaint their own cell white.
                layout.Bands[0].Columns["Action"].CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
            }

            // Walks only data rows of the first band, setting cell activation row by row.
            IEnumerator rowEnumerator = layout.Bands[0].GetRowEnumerator(GridRowType.DataRow).GetEnumerator();
            try
            {
                while (rowEnumerator.MoveNext())
                {
                    UltraGridRow row = (UltraGridRow)rowEnumerator.Current;
                    borHQItemLink linkedItem = row.ListObject as borHQItemLink;
                    if(linkedItem != null)
                    {
                        row.Cells["ItemLookupCode"].Activation = Activation.Disabled;
                        // Rows with no HQ item cannot change Action at all; the Update check in
                        // the close-up handler is a second guard for the same rule.
                        bool hasItemInHQ = linkedItem.HqItem != null;
                        if(hasItemInHQ)
                        {
                            row.Cells["Action"].Activation = Activation.AllowEdit;
                            // DropDownList lets the user only pick an entry, not type text, on
                            // rows that can take an action.
                            row.Cells["Action"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                        }
                        else
                        {
                            row.Cells["Action"].Activation = Activation.Disabled;
                        }
                        // The colour follows the same test, so an editable Action cell is white
                        // and a locked one has the disabled colour.
                        row.Cells["Action"].Appearance.BackColor = hasItemInHQ ? Color.White : GridFormat.DISABLED_COLOR;
                    }
                }
            }
            finally
            {
                // IEnumerator itself is not IDisposable, so disposal is done only when the
                // enumerator also implements it.
                IDisposable disposable = rowEnumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

        }

        /// <summary>
        /// Places each item field beside its HQ counterpart with fixed widths; the two flags are
        /// passed to AddColumn as written, and only the keys named here are shown.
        /// </summary>
        protected override rrListLayout GetGridLayout(int index)
        {
            rrListLayout layout = new rrListLayout();
            rrGridBand band = layout.AddBand();
            band.AddColumn("ItemLookupCode", 150, true, true);
            band.AddColumn("Action", 70, true, false);
            band.AddColumn("Reference", 70);
            band.AddColumn("Duplicate", 70);
            band.AddColumn("HQItemLookupCode", 150, true, true);
            band.AddColumn("ItemType", 70, true, false);
            band.AddColumn("HQItemType", 70, true, false);
            band.AddColumn("Description", 200, true, true);
            band.AddColumn("HQDescription", 200, true, true);
            band.AddColumn("SubDescription1", 120, false, true);
            band.AddColumn("HQSubDescription1", 120, false, true);
            band.AddColumn("SubDescription2", 120, false, true);
            band.AddColumn("HQSubDescription2", 120, false, true);
            band.AddColumn("SubDescription3", 120, false, true);

            band.AddColumn("HQSubDescription3", 120, false, true);
            band.AddColumn("Inactive", 70, false, false);
            band.AddColumn("HQInactive", 70, false, false);
            band.AddColumn("Price", 80, true, false);
            band.AddColumn("HQPrice", 80, true, false);
            band.AddColumn("Cost", 80, true, false);
            band.AddColumn("HQCost", 80, true, false);
            band.AddColumn("DepartmentID", 100, true, false);
            band.AddColumn("HQDepartmentID", 100, true, false);
            band.AddColumn("CategoryID", 100, true, false);
            band.AddColumn("HQCategoryID", 100, true, false);

            return layout;
        }

        /// <summary>
        /// Runs for each row as the grid binds it.
        /// </summary>
        private void ListGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
           
            this.InitializeGridRow(e.Row);
        }

        /// <summary>
        /// Runs after an edited row is committed, so a change to Duplicate shows without reloading.
        /// </summary>
        private void ListGrid_AfterRowUpdate(object sender, RowEventArgs e)
        {
           
            this.InitializeGridRow(e.Row);
        }

        /// <summary>
        /// Paints the HQ code red when the row is a duplicate; otherwise Reset clears all of that
        /// cell's own appearance, not only its fore colour.
        /// </summary>
        private void InitializeGridRow(UltraGridRow row)
        {
            try
            {
                borHQItemLink item = row.ListObject as borHQItemLink;
                // Rows not bound to a borHQItemLink are left as they are.
                if (item == null) return;
                
                UltraGridCell cell = row.Cells["HQItemLookupCode"];
                
                if (item.Duplicate)
                {
                    cell.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    cell.Appearance.Reset();
                }
            }
            catch (Exception ex)
            {
                // The error is shown through the dialog helper rather than left to escape from the
                // grid event.
                Dialog.HandleError(null, ex);
            }
        }

        /// <summary>
        /// WkshOpen and WkshCommit are handled here; every other tool key goes to the base form.
        /// </summary>
        protected override void ToolbarClicked(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "WkshOpen":
                    OpenWizard();
                    break;
                case "WkshCommit":
                    OpenCommit();
                    break;
                default:
                    base.ToolbarClicked(e);
                    break;
            }
        }

        /// <summary>
        /// The business object is opened on the HQ connection before the wizard, which receives
        /// that same object; the return value is the wizard's.
        /// </summary>
        protected override bool OpenWorksheet(string param)
        {
            this.BO.Open(this.CTX.VBApp.HQConnection);

            return OpenWizard();
        }

        protected override void InitSortOrder()
        {
            // Rows are sorted by ItemLookupCode in ascending order by default.
            InitSortOrder("ItemLookupCode", true);
        }

        /// <summary>
        /// If frm.Open returns false the dialog is never shown and the result stays Cancel. Any
        /// result other than Cancel reloads the grid, but only OK returns true; for example, a No
        /// result reloads yet returns false.
        /// </summary>
        private bool OpenWizard()
        {
            DialogResult result = DialogResult.Cancel;
            using (frmHQItemLinkWzrd frm = new frmHQItemLinkWzrd(this.CTX, this.BO))
            {
                if (frm.Open())
                {
                    result = frm.ShowDialog();
                    if (result != DialogResult.Cancel)
                    {
                        DatasetChanged();
                    }
                }
            }
            return result == DialogResult.OK;
        }

        private void OpenCommit()
        {
            // Leaving edit mode first pushes a pending cell edit into the business object, so
            // Validate sees it.
            if(ListGrid.ActiveCell != null && ListGrid.ActiveCell.IsInEditMode)
                this.ListGrid.PerformAction(UltraGridAction.ExitEditMode);
            // Validation runs before the commit dialog opens, on the list as edited in the grid.
            this.BO.Validate();
            DialogResult result;
            using (frmHQItemLinkPost frm = new frmHQItemLinkPost(this.BO))
            {
                result = frm.ShowDialog();
                
                // The grid is reloaded for every result but Cancel, including Retry.
                if (result != DialogResult.Cancel)
                {
                    DatasetChanged();
                }
                // Retry is treated as a duplicate-entry outcome: the grid is reloaded first, then
                // the message is shown.
                if (result == DialogResult.Retry)
                {
                    Dialog.Message(ResFashionText.Text("MSG_DUPLENTRY"));
                }
            }
        }
        #endregion

        #region Components Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList0
            // 
            this.pnlList0.Location = new System.Drawing.Point(8, 150);
            this.pnlList0.Size = new System.Drawing.Size(384, 12);
            // 
            // pnlList1
            // 
            this.pnlList1.Location = new System.Drawing.Point(8, 186);
            this.pnlList1.Size = new System.Drawing.Size(384, 122);
            // 
            // pnlList2
            // 
            this.pnlList2.Location = new System.Drawing.Point(8, 308);
            this.pnlList2.Size = new System.Drawing.Size(384, 12);
            // 
            // ultraSB
            // 
            this.ultraSB.Location = new System.Drawing.Point(0, 320);
            this.ultraSB.Size = new System.Drawing.Size(400, 20);
            // 
            // frmHQItemLinkWksh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 340);
            this.Name = "frmHQItemLinkWksh";
            ((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
