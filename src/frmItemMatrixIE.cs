/*
 * Edits every item of one item matrix in a grid on a card form. The constructor builds the grid's
 * value lists, dropdowns, event handlers and ribbon tools. InitForm then fills the department,
 * tax, schedule and quantity-discount lists. InitRecord loads the matrix record into BOR, binds
 * its item list to lstItem and adapts the detail columns. SaveRecord calls BOR.Update with an HQ
 * mode taken from the ribbon combo or from a dialog. Two shared fields carry state between
 * handlers: BOR, and _valueChanged, which lets lstItem_ListChanged tell gridItem_InitializeRow to
 * pick a new category list after a department change. The Formula and Update All buttons push one
 * formula or one value across the unfiltered rows.
 */
#region USING

using System;
using System.Collections.Generic;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Forms.Common;
using MELDADEX.APP.Resources;
using MELDADEX.Fashion.BO;
using MELDADEX.Fashion.Common;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.DB;
using MELDADEX.RMS.Forms.Properties;
using MELDADEX.RMSPOP.Common;
using MELDADEX.RMSPOP.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win;
using Nullable = Infragistics.Win.UltraWinGrid.Nullable;

#endregion

namespace MELDADEX.RMS.Forms
{
	/// <summary>
	/// Item Matrix ("continuous edit") form
	/// </summary>
	public class frmItemMatrixIE : frmBaseCard
	{
		#region FORM INFO

		/// <summary>/// FORM_ID: explicit integer value./// </summary>
		public const int FORM_ID = 101113011;
		/// <summary>
		/// Resource key prefix; CreateMenu joins it with "MENU_UPDATE" to build a caption key.
		/// </summary>
		private const string RES_PREFIX = "FRM_ITEMCLASS_";

		/// <summary>Manager Right for the Form</summary>
		protected override string GetManagerRightKey { get { return ManagerRights.Merchandising.ITEM_MATRICES; } }

		#endregion
		#region MENU ITEM CONSTANTS

		/// <summary>
		/// The tool keys are used twice: CreateMenu creates and places the tools, and
		/// ToolbarClicked dispatches on them. TOOL_HQMODE has no case there, so its clicks fall
		/// through to the base handler.
		/// </summary>
		private const string TOOL_FORMULA = "MENU_FORMULA";
		private const string TOOL_UPDATE = "MENU_UPDATE";
		private const string TOOL_HQMODE = "MENU_HQMODE";

		#endregion
		#region MEMBER VARIABLES

		/// <summary>
		/// Module context kept for dictionary lookups, the HQ mode flag, the registration check and
		/// price rounding.
		/// </summary>
		private readonly ModuleContext CTX;
		/// <summary>
		/// Business object for item matrices, created once per form. It loads records through Get
		/// and holds the RoundingMethod that UpdateByFormula sets for the length of one formula
		/// run.
		/// </summary>
		private readonly boItemMatrixIE BO;
		/// <summary>
		/// Record being edited. It stays null until InitRecord loads it, and RecordID and
		/// HasChanges map that null to 0 and false. SaveRecord and gridItem_RefreshMatrix use it
		/// directly, so they depend on a successful InitRecord having run first.
		/// </summary>
		private boaItemMatrixIE BOR;
		/// <summary>
		/// Created in the constructor and attached to their grid columns in
		/// gridItem_InitializeLayout. The schedule and discount lists stay empty until InitForm
		/// fills them.
		/// </summary>
		private ValueList vlItemType;
		private ValueList vlBarcodeFormat;
		private ValueList vlSaleType;
		private ValueList vlCommissionMode;
		private ValueList vlSaleSchedule;
		private ValueList vlQuantityDiscount;
		/// <summary>
		/// Department and tax dropdowns, used as column value lists. Their data sources are set in
		/// InitForm.
		/// </summary>
		private UltraDropDown udDepartment;
		private UltraDropDown udTax;
		/// <summary>
		/// HQ update mode selector on the ribbon. Item 0 is blank and items 1 to 3 are resource
		/// texts; SaveRecord reads its SelectedIndex.
		/// </summary>
		private ComboBoxTool cbHqMode;
		/// <summary>
		/// Builds and caches one category dropdown per department ID; gridItem_InitializeRow
		/// assigns them to rows.
		/// </summary>
		private CategoryDropDown udmCategory;
		/// <summary>
		/// Set to "DepartmentID" by lstItem_ListChanged and cleared by gridItem_InitializeRow once
		/// a row's category list has been reassigned. While it is null, re-initialize events are
		/// ignored.
		/// </summary>
		private string _valueChanged = null;
		/// <summary>
		/// Maps grid column keys to field captions for the formula dialog. ShowFormula builds it on
		/// first use and reuses it afterwards.
		/// </summary>
		private SortedList<string, string> _fpl = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Grid whose data source is lstItem. lstItem gets BOR.Items.List in InitRecord, so each
		/// grid row's ListObject is a borItemMatrixIE.
		/// </summary>
		private MELDADEX.APP.Forms.RrAdvGrid gridItem;
		private BindingSource lstItem;

		#endregion
		#region INITIALIZATION

		/// <summary>
		/// Constructor - designer only
		/// </summary>
		public frmItemMatrixIE()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public frmItemMatrixIE(ModuleContext context)
			: base(context)
		{
			// The form opens in editable card mode. FORM_ID is also the key under which InitForm
			// loads the saved grid configuration.
			Mode = CardFormMode.Editable;
			FormID = FORM_ID;

			CTX = context;
			// The business object comes from the factory for this context and rounds prices
			// through the application's RoundPrice.
			BO = (boItemMatrixIE)ObjectFactory.GetObject(typeof(boItemMatrixIE), CTX.Context);
			BO.PriceRound = new PriceRoundHandler(CTX.VBApp.RoundPrice);

			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// This code must run after InitializeComponent, because gridItem is created there and
			// would still be null before it. Each value list is registered by name on the grid
			// layout.
			vlItemType = gridItem.Grid.DisplayLayout.ValueLists.Add("ItemType");
			vlItemType.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			FormOptionText.StringToValueListCollection(typeof(ItemType), vlItemType.ValueListItems, rhItem.Option.Text.ItemType(true));

			vlBarcodeFormat = gridItem.Grid.DisplayLayout.ValueLists.Add("BarcodeFormat");
			vlBarcodeFormat.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			// Barcode choices are the descriptions read by GetBarcodeArray, in row order.
			FormOptionText.ArrayToValueListCollection(vlBarcodeFormat.ValueListItems, GetBarcodeArray(), true, 0, -1);

			vlSaleType = gridItem.Grid.DisplayLayout.ValueLists.Add("SaleType");
			vlSaleType.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			// The same RMS number test hides the SaleScheduleID column in
			// gridItem_InitializeLayout.
			if (BO.CH.Core.RMS.Number >= 3)
				// Skip "Bonus buy"
				FormOptionText.ArrayToValueListCollection(typeof(ItemSaleType), vlSaleType.ValueListItems, Enum.GetNames(typeof(ItemSaleType)), true, 0, 1);
			else
				FormOptionText.ArrayToValueListCollection(typeof(ItemSaleType), vlSaleType.ValueListItems, Enum.GetNames(typeof(ItemSaleType)), true, 0, -1);

			vlCommissionMode = gridItem.Grid.DisplayLayout.ValueLists.Add("CommissionMode");
			vlCommissionMode.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			FormOptionText.StringToValueListCollection(typeof(ItemCommissionMode), vlCommissionMode.ValueListItems, rhItem.Option.Text.CommissionMode(true));

			// Schedule and quantity-discount lists are left empty here; InitForm fills them from
			// the dictionaries.
			vlSaleSchedule = gridItem.Grid.DisplayLayout.ValueLists.Add("SaleScheduleID");
			vlSaleSchedule.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

			vlQuantityDiscount = gridItem.Grid.DisplayLayout.ValueLists.Add("QuantityDiscountID");
			vlQuantityDiscount.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;

			// All dropdowns are set up the same way: ID is the stored value, Name is the displayed
			// text, and DropDown_InitializeLayout arranges the columns. Adding the dropdown to
			// pnlCard gives it a parent control, as CategoryDropDown also does for the
			// per-department dropdowns.
			udDepartment = new UltraDropDown();
			GridFormat.InitDropDown(udDepartment);
			udDepartment.ValueMember = lorBase.Field.ID;
			udDepartment.DisplayMember = lorBase.Field.Name;
			udDepartment.InitializeLayout += new InitializeLayoutEventHandler(DropDown_InitializeLayout);
			pnlCard.Controls.Add(udDepartment);

			udTax = new UltraDropDown();
			GridFormat.InitDropDown(udTax);
			udTax.ValueMember = lorBase.Field.ID;
			udTax.DisplayMember = lorBase.Field.Name;
			udTax.InitializeLayout += new InitializeLayoutEventHandler(DropDown_InitializeLayout);
			pnlCard.Controls.Add(udTax);

			// Holds no dropdowns at first; each one is created when a row with a new department ID
			// first asks for it.
			udmCategory = new CategoryDropDown(this);

			gridItem.KeyNavigation = true;
			gridItem.EnableUpdate(true);
			// GetGridLayout supplies the default column layout to the grid manager. The saved
			// configuration is loaded later, in InitForm.
			gridItem.CreateManager(CTX, new GridLayoutReader(GetGridLayout));
			gridItem.Config.DefaultSettings.AutoFit = rrGridAutoFit.Never;
			gridItem.Config.DefaultSettings.Filtering = true;
			// InitializeLayout configures every column; RefreshLayout pins the detail columns.
			// ClickCellButton serves the supplier and message lookups, and InitializeRow sets
			// per-row category lists.
			gridItem.InitializeLayout += new InitializeLayoutEventHandler(gridItem_InitializeLayout);
			gridItem.RefreshLayout += new InitializeLayoutEventHandler(gridItem_RefreshLayout);
			gridItem.Grid.ClickCellButton += new CellEventHandler(gridItem_ClickCellButton);
			gridItem.Grid.InitializeRow += new InitializeRowEventHandler(gridItem_InitializeRow);

			// Must run after CTX is assigned, because CreateMenu reads CTX.HQMode to decide
			// whether the HQ mode combo is visible.
			CreateMenu();
		}

		#endregion
		#region OVERRIDES

		/// <summary>
		/// Record Identifier
		/// </summary>
		protected override int RecordID
		{
			// With no record loaded, the ID is reported as 0.
			get { return (BOR == null ? 0 : BOR.ID); }
		}

		/// <summary>
		/// Returns True of the record has been modified.
		/// </summary>
		protected override bool HasChanges
		{
			// Change tracking is left to the record; with no record loaded nothing counts as
			// changed.
			get { return (BOR == null ? false : BOR.HasChanges()); }
		}

		/// <summary>
		/// Returns True if record access is denied
		/// </summary>
		protected override bool BlockRecord
		{
			// Access to the record is denied while the application is unregistered.
			get { return !CTX.VBApp.Registered; }
		}

		/// <summary>
		/// InitForm is executed to initialize the form before open.
		/// Use this over the constructor.
		/// </summary>
		protected override void InitForm()
		{
			base.InitForm();

			// Restores the saved grid configuration stored under this form's ID.
			gridItem.Config.Load(FORM_ID);

			// Department and tax data are read here rather than in the constructor. The false
			// argument is passed as it stands.
			udDepartment.DataSource = BO.CH.Core.Dictionary.Departments.Select(false);
			udTax.DataSource = BO.CH.Core.Dictionary.ItemTaxes.Select(false);
			
			// Populate schedule array and sort by code name, including the blank schedule
			loSchedule _ls = BO.CH.Core.Dictionary.Schedules;
			// The blank schedule goes first with the fixed text "None". Every other schedule
			// follows in the dictionary's enumeration order, shown by its code.
			vlSaleSchedule.ValueListItems.Add(_ls.Blank.ID, "None");
			foreach (lorSchedule _lr in _ls)
				vlSaleSchedule.ValueListItems.Add(_lr.ID, _lr.Code);

			// Populate Quantity Discount array and sort by code name
			loQuantityDiscount _ld = BO.CH.Core.Dictionary.QuantityDiscounts;
			// Unlike the schedule list, the blank discount entry is shown with its own Code, not a
			// fixed text.
			vlQuantityDiscount.ValueListItems.Add(_ld.Blank.ID, _ld.Blank.Code);
			foreach (lorQuantityDiscount _ldr in _ld)
				vlQuantityDiscount.ValueListItems.Add(_ldr.ID, _ldr.Code);
		}

		/// <summary>
		/// OpenForm - called just before form display.
		/// </summary>
		protected override void OpenForm(CardFormAction action)
		{
			// Sets the grid's sort order just before the form is shown.
			gridItem.InitSortOrder();
		}

		/// <summary>
		/// Read a record from the database.
		/// Replaces the BindRecord method
		/// </summary>
		/// <param name="action">mode request when retrieving the record.</param>
		/// <param name="ID">ID number of record to retrieve.</param>
		protected override bool InitRecord(CardFormAction action, int ID)
		{
			// Insert is not supported: the request is refused and no record is created.
			if (action == CardFormAction.Insert)
				return false;
			
			// A null result, meaning no matrix for this ID, also refuses the open before any
			// binding takes place.
			BOR = BO.Get(ID);

			if (BOR == null)
				return false;

			// The base call runs only once BOR is known to be non-null; its return value is not
			// used.
			base.InitRecord(action, ID);
			recSource.DataSource = BOR;
			// The grid follows lstItem, so assigning the item list here fills the rows.
			lstItem.DataSource = BOR.Items.List;

			// Must follow the binding. It sets the detail column titles and visibility from this
			// record's dimensions.
			gridItem_RefreshMatrix(gridItem.Grid.DisplayLayout);
			Text = base.DefaultCaption(action, ResRmsText.Text("FRM_ITEMCLASS_CARD1"), BOR.ItemLookupCode, BOR.Description);
			// The NAV group is hidden because this form edits a single matrix record.
			ToolBar.Ribbon.Tabs["HOME"].Groups["NAV"].Visible = false;

			return true;
		}

		/// <summary>
		/// Save changes to the database.
		/// Replaces the eksecute method.
		/// </summary>
		/// <param name="action">mode the form was initialized in.</param>
		/// <returns>true if the save was successful.</returns>
		protected override bool SaveRecord(int action)
		{
			// _mode stays 0 when HQ mode is off or PrepareHQWksh returns false. Otherwise the
			// combo decides: index 1 gives mode 2, index 2 gives mode 1, and index 3 leaves 0. A
			// blank combo (index 0, or -1 with nothing chosen) opens frmItemMatrixHQUpdate, which
			// supplies the mode. Cancelling that dialog throws CancelException, so BOR.Update is
			// never reached.
			int _mode = 0;
			if (CTX.HQMode) 
				if (BOR.PrepareHQWksh())
				{
					if (cbHqMode.SelectedIndex > 0)
					{
						if (cbHqMode.SelectedIndex == 1)
							_mode = 2;
						else if (cbHqMode.SelectedIndex == 2)
							_mode = 1;
					}
					else
						using (frmItemMatrixHQUpdate _frm = new frmItemMatrixHQUpdate())
							if (_frm.ShowDialog() == DialogResult.OK)
								_mode = _frm.HQMode;
							else
								throw new CancelException();
				}

			// Saves the record with the chosen mode. The method always reports success; failures
			// arrive as exceptions from Update.
			BOR.Update(_mode);

			return true;
		}

		#endregion
		#region GRID INITIALIZATION

		/// <summary>
		/// Masks and formats are worked out once per layout from the rounding precisions in
		/// settings. Price columns use the price pair and commission amounts use the amount pair,
		/// while the cost columns take their mask from GetCurrencyMaskForCost.
		/// </summary>
		private void gridItem_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			int _precPrice = BO.CH.Core.Settings.General.Rounding.Price;
			string _maskPrice = FormHelper.GetDoubleMask(_precPrice, false);
			string _fmtPrice = FormHelper.GetCurrencyFormat(_precPrice);
			int _precCost = BO.CH.Core.Settings.General.Rounding.Cost;
			string _maskCost = FormHelper.GetDoubleMask(_precCost, false);
			string _fmtCost = FormHelper.GetCurrencyFormat(_precCost);
			int _precAmount = BO.CH.Core.Settings.General.Rounding.Amount;
			string _maskAmount = FormHelper.GetDoubleMask(_precAmount, false);
			string _fmtAmount = FormHelper.GetCurrencyFormat(_precAmount);

			// Every column in band 0 is matched by key. A key without a case falls to the default
			// branch and is hidden and left out of the column chooser.
			foreach (UltraGridColumn _col in e.Layout.Bands[0].Columns)
			{
				switch (_col.Key)
				{
					// The detail captions set here are generic. gridItem_RefreshMatrix replaces
					// them with the record's titles after the record is bound.
					case "Detail1":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_DETAIL + " 1";
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						_col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
						_col.Width = 120;
						_col.ProportionalResize = true;
						break;
					case "Detail2":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_DETAIL + " 2";
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						_col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
						_col.Width = 120;
						_col.ProportionalResize = true;
						break;
					case "Detail3":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_DETAIL + " 3";
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						_col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
						_col.Width = 120;
						_col.ProportionalResize = true;
						break;
					case "ItemLookupCode":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEM_COLCAP_ITEMLC;
						break;
					case "Description":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_GENERAL_DESCRIPTION;
						// Text columns store an empty string when cleared (Nullable.EmptyString).
						// Numeric, date and ID columns store DBNull instead (SetDBNull).
						_col.Nullable = Nullable.EmptyString;
						break;
					case "Quantity":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_QUANTITY;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						break;
					case "QuantityCommitted":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_QUTCOMM;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						break;
					case "Cost":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAPTION_COST;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						// Cost columns get a mask but no Format, unlike the price columns below.
						_col.MaskInput = FormHelper.GetCurrencyMaskForCost(true);
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "ReplacementCost":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAPTION_REPLACEMENT_COST;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.MaskInput = FormHelper.GetCurrencyMaskForCost(true);
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "Price":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_PRICE;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "PriceA":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_PRICEA;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "PriceB":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_PRICEB;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "PriceC":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_PRICEC;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "SalePrice":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.RECEIPTFORMAT_LBL_SALES + " " + MELDADEX.APP.Resources.AppResource.LBL_PRICE;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					// A DropDownList style limits the cell to entries of vlSaleType.
					case "SaleType":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.RECEIPTFORMAT_LBL_SALES + " " + MELDADEX.APP.Resources.AppResource.ACCOUNTLISTEDIT_LBL_TYPE;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = vlSaleType;
						_col.Style = ColumnStyle.DropDownList;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "SaleStartDate":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_SALE_ST_DATE;
						_col.Nullable = Nullable.SetDBNull;
						_col.Style = ColumnStyle.Date;
						break;
					case "SaleEndDate":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_SALE_END_DATE;
						_col.Nullable = Nullable.SetDBNull;
						_col.Style = ColumnStyle.Date;
						break;
					case "SaleScheduleID":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_SALE_SCHEDULE;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = vlSaleSchedule;
						_col.Style = ColumnStyle.DropDownList;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						// The same RMS number test picks the sale type list in the constructor. At
						// 3 or above, the schedule column is hidden and cannot be brought back
						// through the column chooser.
						if (BO.CH.Core.RMS.Number >= 3)
						{
							_col.Hidden = true;
							_col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
						}
						break;
					case "PriceLowerBound":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_PRICE_L_BOUND;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "PriceUpperBound":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_PRICE_U_BOUND;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtPrice;
						_col.MaskInput = _maskPrice;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "ItemType":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEM_COLCAP_ITEMTY;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = vlItemType;
						_col.Style = ColumnStyle.DropDownValidate;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "SubDescription1":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC1;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "SubDescription2":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC2;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "SubDescription3":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAP_SUB_DESC3;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "BarcodeFormat":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_BARCODE;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = vlBarcodeFormat;
						_col.Style = ColumnStyle.DropDownList;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "ExtendedDescription":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEM_COLCAP_EXTDESC;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "UnitOfMeasure":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEM_PURCH_UOM;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "DepartmentID":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.MASK_DEPARTMENT;
						_col.Nullable = Nullable.SetDBNull;
						// The department dropdown acts as the value list, so the cell stores the
						// ID and displays the Name.
						_col.ValueList = udDepartment;
						_col.Style = ColumnStyle.DropDownValidate;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					// No value list is set at column level. gridItem_InitializeRow gives each row
					// the category dropdown for that row's department.
					case "CategoryID":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_CATEGORY;
						_col.Nullable = Nullable.SetDBNull;
						_col.Style = ColumnStyle.DropDownValidate;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "TaxID":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_TAX;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = udTax;
						_col.Style = ColumnStyle.DropDownValidate;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "SupplierCode":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_SUPPLIER;
						_col.Nullable = Nullable.EmptyString;
						// The edit button, shown only on the active row, raises ClickCellButton,
						// which opens the supplier lookup.
						_col.Style = ColumnStyle.EditButton;
						_col.ButtonDisplayStyle = ButtonDisplayStyle.WhenRowIsActive;
						break;
					case "ReorderPoint":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAPTION_REORDER_POINT;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						break;
					case "RestockLevel":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAPTION_RESTOCK_LEVEL;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						break;
					case "BinLocation":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEMCARD_LBL_BINLOC;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "MessageCode":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_MESSAGE;
						_col.Nullable = Nullable.EmptyString;
						// Like SupplierCode, this button opens a lookup in
						// gridItem_ClickCellButton, here for item messages.
						_col.Style = ColumnStyle.EditButton;
						_col.ButtonDisplayStyle = ButtonDisplayStyle.WhenRowIsActive;
						break;
					case "Weight":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_WEIGHT;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						break;
					case "TareWeight":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_TAREWT;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						break;
					case "TareWeightPercent":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_CAPTION_TARE_WEIGHT_PERCENT;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						// Tare weight percent uses the window setting's percent mask; the
						// commission percents below use GetPercentMask.
						_col.MaskInput = FormHelper.GetWindowSetting_PercentMask();
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "QuantityDiscountID":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_QUA_DIS;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = vlQuantityDiscount;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "CommissionMode":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_COMMMODE;
						_col.Nullable = Nullable.SetDBNull;
						_col.ValueList = vlCommissionMode;
						_col.Style = ColumnStyle.DropDownValidate;
						_col.FilterOperandStyle = FilterOperandStyle.SpecialOperatorsOnly;
						break;
					case "CommissionAmount":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_COMMAMT;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtAmount;
						_col.MaskInput = _maskAmount;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "CommissionMaximum":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_COMMMAX;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.Format = _fmtAmount;
						_col.MaskInput = _maskAmount;
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "CommissionPercentProfit":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_COMM_PER_PROFIT;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.MaskInput = FormHelper.GetPercentMask(0, 2, false);
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					case "CommissionPercentSale":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_COMM_PER_SALE;
						_col.CellAppearance.TextHAlign = HAlign.Right;
						_col.Nullable = Nullable.SetDBNull;
						_col.MaskInput = FormHelper.GetPercentMask(0, 2, false);
						_col.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
						_col.PromptChar = FormHelper.PROMPT_CHAR;
						break;
					// Flag columns are shown as check boxes; they set no Nullable mode.
					case "PriceMustBeEntered":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_PRICE_NOT_ENTERED;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "QuantityEntryNotAllowed":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_QTY_ENTRY_NOT_ALLOWED;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "FoodStampable":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_FOOD_STAM;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "ItemNotDiscountable":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_ITEMNOTDISC;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "WebItem":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_WEB_ITEM;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "DoNotOrder":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.ITEMCARD_LBL_DONOTORDER;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "Inactive":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.CARD_COLUMN_INACTIVE;
						_col.Style = ColumnStyle.CheckBox;
						break;
					case "PictureName":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_PICNAME;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "Notes":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.CUST_LBL_NOTES;
						_col.Nullable = Nullable.EmptyString;
						break;
					case "LastReceived":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_LASTRECE;
						// The last-activity dates get a short date display format but no date
						// editor style.
						_col.Format = FormHelper.GetShortDateFormat();
						break;
					case "LastSold":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_LASTSOLD;
						_col.Format = FormHelper.GetShortDateFormat();
						break;
					case "LastUpdated":
						_col.Header.Caption = MELDADEX.APP.Resources.AppResource.LOTMATRIX_PREV_LASTUPDATE;
						_col.Format = FormHelper.GetShortDateFormat();
						break;
					default:
						_col.Hidden = true;
						_col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
						break;
				}
			}
			// Runs after every column is configured, so its disabled activation and grey colour
			// override anything set above.
			SetCellEditable(e);
		}

		/// <summary>
		/// Only acts for Online stores, where the listed columns are disabled and greyed. The
		/// unlisted columns stay editable: quantities, costs, the price fields, sale fields, price
		/// bounds, ReorderPoint and RestockLevel. The Update All button is disabled in the same
		/// mode in CreateMenu.
		/// </summary>
		private void SetCellEditable(InitializeLayoutEventArgs e)
		{
			if (ApplicationSession.Configuration.StoreType == StoreDatabaseType.Online)
			{
				foreach (UltraGridColumn _col in e.Layout.Bands[0].Columns)
					switch(_col.Key)
					{
						case "Detail1":
						case "Detail2":
						case "Detail3":
						case "ItemLookupCode":
						case "Description":
						case "ItemType":
						case "SubDescription1":
						case "SubDescription2":
						case "SubDescription3":
						case "BarcodeFormat":
						case "ExtendedDescription":
						case "UnitOfMeasure":
						case "DepartmentID":
						case "CategoryID":
						case "TaxID":
						case "SupplierCode":
						case "BinLocation":
						case "MessageCode":
						case "Weight":
						case "TareWeight":
						case "TareWeightPercent":
						case "QuantityDiscountID":
						case "CommissionMode":
						case "CommissionAmount":
						case "CommissionMaximum":
						case "CommissionPercentProfit":
						case "CommissionPercentSale":
						case "PriceMustBeEntered":
						case "QuantityEntryNotAllowed":
						case "FoodStampable":
						case "ItemNotDiscountable":
						case "WebItem":
						case "DoNotOrder":
						case "Inactive":
						case "PictureName":
						case "Notes":
						case "LastReceived":
						case "LastSold":
						case "LastUpdated":
							_col.CellActivation = Activation.Disabled;
							_col.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
							break;
					}
			}
		}

		private void gridItem_RefreshLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Fix and locate the Detail columns in the Matrix to ensure
			// that they are always displayed together in the order:
			//   Key, Style, Color
			UltraGridColumn _col1 = e.Layout.Bands[0].Columns["Detail1"];
			// Fixing the headers keeps the detail columns at the left while the user scrolls
			// horizontally.
			_col1.Header.Fixed = true;
			_col1.Header.VisiblePosition = 0;
			UltraGridColumn _col2 = e.Layout.Bands[0].Columns["Detail2"];
			_col2.Header.Fixed = true;
			_col2.Header.VisiblePosition = 1;
			UltraGridColumn _col3 = e.Layout.Bands[0].Columns["Detail3"];
			_col3.Header.Fixed = true;
			_col3.Header.VisiblePosition = 2;
		}

		/// <summary>
		/// Uses the loaded record's titles as captions and shows only as many detail columns as it
		/// has dimensions. For example, Dimensions = 2 shows Detail1 and Detail2 and hides Detail3;
		/// Dimensions = 0 hides all three.
		/// </summary>
		private void gridItem_RefreshMatrix(UltraGridLayout layout)
		{
			// initialize detail columns
			UltraGridColumn _col1 = layout.Bands[0].Columns["Detail1"];
			_col1.Header.Caption = BOR.Title1;
			_col1.Hidden = (BOR.Dimensions < 1);
			UltraGridColumn _col2 = layout.Bands[0].Columns["Detail2"];
			_col2.Header.Caption = BOR.Title2;
			_col2.Hidden = (BOR.Dimensions < 2);
			UltraGridColumn _col3 = layout.Bands[0].Columns["Detail3"];
			_col3.Header.Caption = BOR.Title3;
			_col3.Hidden = (BOR.Dimensions < 3);

		}

		/// <summary>
		/// Default column order and widths for the grid manager. The Detail columns are not listed
		/// here; gridItem_RefreshLayout pins them at positions 0 to 2 instead.
		/// </summary>
		private rrListLayout GetGridLayout(int index)
		{
			rrListLayout _gl = new rrListLayout();
			rrGridBand _band0 = _gl.AddBand();
			_band0.AddColumn("ItemLookupCode", 150, true, true, true);
			_band0.AddColumn("Description", 200, true, true);
			_band0.AddColumn("Quantity", 70, true, false);
			_band0.AddColumn("QuantityCommitted", 70, true, false);
			_band0.AddColumn("Cost", 85, true, false);
			_band0.AddColumn("ReplacementCost", 85, false, false);
			_band0.AddColumn("Price", 80, true, false);
			_band0.AddColumn("PriceA", 80, true, false);
			_band0.AddColumn("PriceB", 80, true, false);
			_band0.AddColumn("PriceC", 80, true, false);
			_band0.AddColumn("SalePrice", 80, true, false);
			_band0.AddColumn("SaleType", 80, true, false);
			_band0.AddColumn("SaleStartDate", 80, true, false);
			_band0.AddColumn("SaleEndDate", 80, true, false);
			_band0.AddColumn("SaleScheduleID", 80, true, false);
			_band0.AddColumn("PriceLowerBound", 80, true, false);
			_band0.AddColumn("PriceUpperBound", 80, true, false);
			_band0.AddColumn("ItemType", 50, true, false);
			_band0.AddColumn("SubDescription1", 120, false, true);
			_band0.AddColumn("SubDescription2", 120, false, true);
			_band0.AddColumn("SubDescription3", 120, false, true);
			_band0.AddColumn("BarcodeFormat", 100, true, false);
			_band0.AddColumn("ExtendedDescription", 300, false, true);
			_band0.AddColumn("UnitOfMeasure", 60, false, false);
			_band0.AddColumn("DepartmentID", 80, true, false);
			_band0.AddColumn("CategoryID", 80, true, false);
			_band0.AddColumn("TaxID", 80, true, false);
			_band0.AddColumn("SupplierCode", 120, true, true);
			_band0.AddColumn("ReorderPoint", 70, true, false);
			_band0.AddColumn("RestockLevel", 70, true, false);
			_band0.AddColumn("BinLocation", 100, true, true);
			_band0.AddColumn("MessageCode", 100, true, true);
			_band0.AddColumn("Weight", 70, true, false);
			_band0.AddColumn("TareWeight", 70, true, false);
			_band0.AddColumn("TareWeightPercent", 70, true, false);
			_band0.AddColumn("QuantityDiscountID", 80, false, false);
			_band0.AddColumn("CommissionMode", 80, false, false);
			_band0.AddColumn("CommissionAmount", 80, false, false);
			_band0.AddColumn("CommissionMaximum", 80, false, false);
			_band0.AddColumn("CommissionPercentProfit", 80, false, false);
			_band0.AddColumn("CommissionPercentSale", 80, false, false);
			_band0.AddColumn("PriceMustBeEntered", 60, true, false);
			_band0.AddColumn("QuantityEntryNotAllowed", 60, true, false);
			_band0.AddColumn("FoodStampable", 60, true, false);
			_band0.AddColumn("ItemNotDiscountable", 60, true, false);
			_band0.AddColumn("WebItem", 60, true, false);
			_band0.AddColumn("DoNotOrder", 60, true, false);
			_band0.AddColumn("Inactive", 60, true, false);
			_band0.AddColumn("PictureName", 100, false, true);
			_band0.AddColumn("Notes", 300, false, true);
			_band0.AddColumn("LastReceived", 70, true, false);
			_band0.AddColumn("LastSold", 70, true, false);
			_band0.AddColumn("LastUpdated", 70, true, false);

			return _gl;
		}

		/// <summary>
		/// Reads the Description value of each barcode type row; a value that is not a string
		/// becomes null through the as cast.
		/// </summary>
		private string[] GetBarcodeArray()
		{
			List<string> _list = new List<string>();
			foreach (DataRow _row in PreviewData.BarcodeType.Rows)
				_list.Add(_row["Description"] as string);
			return _list.ToArray();
		}

		#endregion
		#region DRIDDOWN HANDLERS

		/// <summary>
		/// Handles the edit buttons of SupplierCode and MessageCode. The lookup opens with the
		/// row's current code. A null result leaves the row unchanged; otherwise the record is
		/// updated and its new code is written back into the cell. Errors are shown through
		/// Dialog.HandleError instead of leaving the event handler.
		/// </summary>
		private void gridItem_ClickCellButton(object sender, CellEventArgs e)
		{
			try
			{
				// Rows whose list object is not an item matrix record are ignored.
				borItemMatrixIE _bo = e.Cell.Row.ListObject as borItemMatrixIE;
				if (_bo == null)
					return;

				switch (e.Cell.Column.Key)
				{
					case "SupplierCode":
						borSupplierBase _supBO = CTX.Lookup.Supplier(LookupRule, _bo.SupplierCode);
						if (_supBO == null)
							break;
						_bo.SetSupplier(_supBO);
						e.Cell.Value = _bo.SupplierCode;
						break;
					case "MessageCode":
						borItemMessage _msgBO = CTX.Lookup.ItemMessage(LookupRule, _bo.MessageCode);
						if (_msgBO != null)
						{
							_bo.SetMessage(_msgBO);
							e.Cell.Value = _bo.MessageCode;
						}
						break;
				}
			}
			catch (Exception _e)
			{
				Dialog.HandleError(null, _e);
			}
		}

		/// <summary>
		/// On a row's first initialization its category dropdown is always assigned. A
		/// re-initialization is handled only while _valueChanged is set. For example: the user
		/// changes DepartmentID to 5, lstItem_ListChanged sets the flag, the grid re-initializes
		/// the row, the row gets the category dropdown for department 5, and the flag is cleared.
		/// </summary>
		private void gridItem_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			try
			{
				if (e.ReInitialize && _valueChanged == null)
					return;

				borItemMatrixIE _bo = e.Row.ListObject as borItemMatrixIE;
				if (_bo == null)
					return;

				// The indexer creates the department's dropdown on first request and returns the
				// cached one after that.
				e.Row.Cells["CategoryID"].ValueList = udmCategory[_bo.DepartmentID];
				// Cleared after the first row handled, so later re-initializations are skipped
				// until DepartmentID changes again.
				_valueChanged = null;
			}
			catch (Exception _e)
			{
				Dialog.HandleError(null, _e);
			}
		}

		/// <summary>
		/// Only item-level changes to the DepartmentID property raise the flag; list resets,
		/// additions and other properties are ignored.
		/// </summary>
		private void lstItem_ListChanged( object sender, ListChangedEventArgs e )
		{
			if (e.ListChangedType != ListChangedType.ItemChanged)
				return;

			if (e.PropertyDescriptor.DisplayName == "DepartmentID")
				_valueChanged = e.PropertyDescriptor.DisplayName;
		}

		/// <summary>
		/// Shared by the department, tax and category dropdowns. Code is placed first at width 100
		/// and Name second at width 200; every other column is hidden. Because the SortedList is
		/// keyed 0 and 1, Code always comes before Name, whatever order the source columns arrive
		/// in.
		/// </summary>
		private void DropDown_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			try
			{
				SortedList<int, UltraGridColumn> _cols = new SortedList<int, UltraGridColumn>();
				foreach (UltraGridColumn _col in e.Layout.Bands[0].Columns)
					switch (_col.Key)
					{
						case "Code":
							_col.Header.Caption = rhSysLookup.Field.Code;
							_col.Width = 100;
							_cols.Add(0, _col);
							break;
						case "Name":
							_col.Header.Caption = rhSysLookup.Field.Name;
							_col.Width = 200;
							_cols.Add(1, _col);
							break;
						default:
							_col.Hidden = true;
							break;
					}

				// Each kept column's visible position is its index in the sorted list.
				for (int _i = 0; _i < _cols.Count; _i++)
					_cols.Values[_i].Header.VisiblePosition = _i;
			}
			catch (Exception _e)
			{
				Dialog.HandleError(null, _e);
			}
		}

		#endregion
		#region MANAGE MENU ITEMS

		/// <summary>
		/// Creates the Formula and Update buttons and the HQ mode combo, then places all three in
		/// the HOME tab's DATAOPT group. The base Delete and Edit tools of that group are hidden.
		/// </summary>
		private void CreateMenu()
		{
			// Add [Formula] button to the ribbon
			ButtonTool _tool1 = new ButtonTool(TOOL_FORMULA);
			_tool1.SharedProps.AppearancesLarge.Appearance.Image = ImgAppCore.FormulaLarge;
			_tool1.SharedProps.AppearancesSmall.Appearance.Image = ImgAppCore.FormulaSmall;
			_tool1.SharedProps.MergeOrder = (int)ToolbarSeqHome.Custom;
			_tool1.SharedProps.Caption = AppResource.ITEMFORMULA_FORM_CAPTION;
			ToolBar.Tools.Add(_tool1);

			// Add [Update] button to the ribbon
			ButtonTool _tool2 = new ButtonTool(TOOL_UPDATE);
			_tool2.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			// Caption is assigned twice below; the later assignment is the one that stays.
			_tool2.SharedProps.AppearancesLarge.Appearance.Image = Resources.Save_8_48;
			_tool2.SharedProps.AppearancesSmall.Appearance.Image = Resources.Save_8_24;
			_tool2.SharedProps.Caption = Fashion.Common.ResFashionText.Text(RES_PREFIX + "MENU_UPDATE");
			_tool2.SharedProps.MergeOrder = (int)ToolbarSeqHome.Custom;
			_tool2.SharedProps.Caption = AppResource.CMD_UPD_ALL;
			ToolBar.Tools.Add(_tool2);

			// Base resource key for the HQ combo. Its caption uses the key itself, and its three
			// list entries append the suffixes _L1 to _L3.
			string _tag = "FRM_HQITEMWKSH_MENU";
			cbHqMode = new ComboBoxTool(TOOL_HQMODE);
			cbHqMode.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnRibbon;
			cbHqMode.SharedProps.Caption = Fashion.Common.ResFashionText.Text(_tag);
			cbHqMode.SharedProps.MergeOrder = (int)ToolbarSeqHome.Custom;
			// The combo is visible only in HQ mode, which is also the only mode in which
			// SaveRecord reads it.
			cbHqMode.SharedProps.Visible = CTX.HQMode;
			ToolBar.Tools.Add(cbHqMode);

			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools["DELETE"].SharedProps.Visible = false;
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools["EDIT"].SharedProps.Visible = false;
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(TOOL_FORMULA);
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(TOOL_UPDATE);
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(TOOL_HQMODE);
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].PreferredToolSize = RibbonToolSize.Large;
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Visible = true;
			// Passes whether the store database is Online to the group's accessibility setting.
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].SetToolbarAccessibilityRMHCMode((ApplicationSession.Configuration.StoreType == StoreDatabaseType.Online));

			// Items are added in index order, so SelectedIndex in SaveRecord lines up with these
			// data values: 0 is the blank entry, and 1 to 3 are the resource texts.
			cbHqMode.ValueList.ValueListItems.Add(0, " ");
			cbHqMode.ValueList.ValueListItems.Add(1, Fashion.Common.ResFashionText.Text(_tag + "_L1"));
			cbHqMode.ValueList.ValueListItems.Add(2, Fashion.Common.ResFashionText.Text(_tag + "_L2"));
			cbHqMode.ValueList.ValueListItems.Add(3, Fashion.Common.ResFashionText.Text(_tag + "_L3"));

			// Update All is disabled for Online stores, where SetCellEditable has also locked most
			// columns.
			ToolBar.Tools[TOOL_UPDATE].SharedProps.Enabled = !(ApplicationSession.Configuration.StoreType == StoreDatabaseType.Online);
		}

		/// <summary>
		/// Handles this form's two buttons and passes every other tool, including the HQ combo, to
		/// the base class.
		/// </summary>
		protected override void ToolbarClicked(ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case TOOL_FORMULA:
					ShowFormula();
					break;
				case TOOL_UPDATE:
					UpdateAll();
					break;
				default:
					base.ToolbarClicked(e);
					break;
			}
		}

		/// <summary>
		/// Copies the active cell's value into the same column of every other data row that passes
		/// the filter. It does nothing unless the active cell is editable. For example, with Price
		/// 19.99 active on row 1 and a filter that shows rows 1, 3 and 4, rows 3 and 4 each receive
		/// UpdateByValue("Price", 19.99).
		/// </summary>
		private void UpdateAll()
		{
			UltraGridCell _cell = gridItem.Grid.ActiveCell;
			if (_cell == null || _cell.Activation != Activation.AllowEdit)
				return;

			// Commits the pending edit first, so _cell.Value holds the committed value before it
			// is copied.
			_cell.Row.Update();
			foreach (UltraGridRow _row in gridItem.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
			{
				// The source row is skipped, and so are filtered-out rows.
				if (_row == _cell.Row || _row.IsFilteredOut)
					continue;
				borItemMatrixIE _bo = _row.ListObject as borItemMatrixIE;
				if (_bo != null)
					_bo.UpdateByValue(_cell.Column.Key, _cell.Value);
			}
		}

		#endregion
		#region CALCULATE FROM FORMULA

		/// <summary>
		/// Opens the formula dialog with UpdateByFormula as its callback. It passes the column
		/// captions and the key of the active column, or null when no cell is active.
		/// </summary>
		private void ShowFormula()
		{
			if (_fpl == null)
			{
				_fpl = new SortedList<string, string>();
				_fpl.Add("Cost", rhItem.Field.Cost);
				_fpl.Add("ReplacementCost", rhItem.Field.ReplacementCost);
				_fpl.Add("Price", rhItem.Field.Price);
				_fpl.Add("PriceA", rhItem.Field.PriceA);
				_fpl.Add("PriceB", rhItem.Field.PriceB);
				_fpl.Add("PriceC", rhItem.Field.PriceC);
				_fpl.Add("SalePrice", rhItem.Field.SalePrice);
				_fpl.Add("PriceLowerBound", rhItem.Field.PriceLowerBound);
				_fpl.Add("PriceUpperBound", rhItem.Field.PriceUpperBound);
			}

			// Commits the active row's pending edit and clears the active cell while the dialog is
			// open. The cell is restored afterwards, even if it was null.
			UltraGridCell _cell = gridItem.Grid.ActiveCell;
			if (_cell != null)
				_cell.Row.Update();
			gridItem.Grid.ActiveCell = null;
			using (frmItemMatrixFormula _frm = new frmItemMatrixFormula(new CalcFormulaHandler(UpdateByFormula), _fpl, (_cell == null ? null : _cell.Column.Key)))
				_frm.ShowDialog();
			gridItem.Grid.ActiveCell = _cell;
		}

		/// <summary>
		/// The formula dialog calls back into this method. Mode 0 applies the formula to every
		/// unfiltered data row; any other mode changes only the active row, and does nothing when
		/// no row is active.
		/// </summary>
		private void UpdateByFormula(string property, string baseprop, Fashion.Common.rrFormulaOperator oper, rrFormulaRounding round, decimal value, int mode)
		{
			try
			{
				// The rounding choice is held on BO only while the formula runs. The finally block
				// resets it to DontRound even when an update throws.
				BO.RoundingMethod = round;
				if (mode == 0)
				{
					foreach (UltraGridRow _row in gridItem.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
						if (!_row.IsFilteredOut)
						{
							borItemMatrixIE _bo = _row.ListObject as borItemMatrixIE;
							if (_bo != null)
								_bo.UpdateByFormula(property, baseprop, oper, value);
						}
				}
				else
				{
					if (gridItem.Grid.ActiveRow != null)
					{
						borItemMatrixIE _bo = gridItem.Grid.ActiveRow.ListObject as borItemMatrixIE;
						if (_bo != null)
							_bo.UpdateByFormula(property, baseprop, oper, value);
					}
				}
			}
			finally
			{
				BO.RoundingMethod = rrFormulaRounding.DontRound;
			}
		}

		#endregion
		#region FORM EVENTS

		/// <summary>
		/// Wired to the Load event in InitializeComponent; it does nothing.
		/// </summary>
		private void frmItemMatrixIE_Load(object sender, EventArgs e)
		{

		}

		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns lstItem, then lets the base form release
			// its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmItemMatrixIE));
			this.gridItem = new MELDADEX.APP.Forms.RrAdvGrid();
			this.lstItem = new System.Windows.Forms.BindingSource(this.components);
			this.pnlCard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstItem)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlCard
			// 
			this.pnlCard.Controls.Add(this.gridItem);
			this.pnlCard.Location = new System.Drawing.Point(8, 151);
			this.pnlCard.Size = new System.Drawing.Size(680, 383);
			// 
			// gridItem
			// 
			this.gridItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridItem.DataMember = "";
			this.gridItem.DataSource = this.lstItem;
			this.gridItem.Location = new System.Drawing.Point(3, 3);
			this.gridItem.Name = "gridItem";
			this.gridItem.Size = new System.Drawing.Size(674, 377);
			this.gridItem.TabIndex = 0;
			// 
			// lstItem
			// 
			this.lstItem.AllowNew = false;
			this.lstItem.DataSource = typeof(MELDADEX.Fashion.BO.borItemMatrixIE);
			this.lstItem.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.lstItem_ListChanged);
			// 
			// frmItemMatrixIE
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(696, 542);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmItemMatrixIE";
			this.Load += new System.EventHandler(this.frmItemMatrixIE_Load);
			this.pnlCard.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstItem)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		#region [INFRAGISTICS 10.1 ARCHIVE]

		// Infragistics 10.1 (and prior) do not support masked input with value list columns.
		// The following technique was developed to resolve the problem until Infragistics
		// can be update.

		private class CategoryDropDown
		{
			/// <summary>
			/// Host form, used to reach BO's category dictionary, pnlCard and the shared
			/// DropDown_InitializeLayout handler.
			/// </summary>
			private frmItemMatrixIE _host;
			/// <summary>
			/// Cache of category dropdowns, keyed by department ID.
			/// </summary>
			private Dictionary<int, UltraDropDown> _ht;

			public CategoryDropDown(frmItemMatrixIE host)
			{
				_host = host;
				_ht = new Dictionary<int, UltraDropDown>();
			}

			/// <summary>
			/// Returns the dropdown for a department, building it on first request. Rows with
			/// DepartmentID 3 share one instance, and the first row with 7 builds a second. Entries
			/// are never removed, so every dropdown built stays in pnlCard for the life of the
			/// form.
			/// </summary>
			public UltraDropDown this[int ID]
			{
				get
				{
					UltraDropDown _dd = null;
					// TryGetValue leaves _dd null when the ID is missing, which sends control into
					// the build branch.
					_ht.TryGetValue(ID, out _dd);
					if (_dd == null)
					{
						_dd = new UltraDropDown();
						GridFormat.InitDropDown(_dd);
						_dd.ValueMember = lorBase.Field.ID;
						_dd.DisplayMember = lorBase.Field.Name;
						_dd.InitializeLayout += new InitializeLayoutEventHandler(_host.DropDown_InitializeLayout);
						// The data source is the category dictionary, selected with this
						// department ID.
						_dd.DataSource = _host.BO.CH.Core.Dictionary.Categories.Select(ID, false);
						_host.pnlCard.Controls.Add(_dd);

						// Stored under the ID so that later rows for the same department reuse
						// this instance.
						_ht[ID] = _dd;
					}
					return _dd;
				}
			}
		}

		#endregion
	}
}
