/*
 * Lists items in a single-band grid and sends most toolbar actions to commands run through the
 * context's VBApp. The constructor gets the business object and builds the item-type value list
 * and the ribbon. GetGridLayout declares the columns, and LayoutGrid then sets captions, formats,
 * locks or hides them by key, so the two must name the same keys. For create and copy, a nonzero
 * Execute result is passed to FindByID after a full refresh; an edit refreshes only the current
 * record. A modal showing opens the create command at once, unloading runs CreateClose, and the
 * commit button stays enabled only while the list has rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Misc;
using MELDADEX.RMS.Common;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Common;
using MELDADEX.APP.DB;
using MELDADEX.APP.BO;
using MELDADEX.APP.Resources;
using MELDADEX.APP.Core.Shared.Contracts;
using meldadex = MELDADEX.Fashion.BO;
using Nullable = Infragistics.Win.UltraWinGrid.Nullable;

namespace MELDADEX.RMS.Forms
{
    public class frmICWItemListEdit :frmBaseListEdit
    {
        public const int FORM_ID = 201203010;
		
		private const string RES_PREFIX = "FRM_ICW_";
		/// <summary>
		/// Handled in ToolbarClicked together with the stock "RecAdd" key, so either tool runs the
		/// same create path.
		/// </summary>
		private const string TOOL_CREATE = "MENU_CREATE";
		private const string TOOL_COMMIT = "MENU_COMMIT";
		private const string TOOL_DELETE = "MENU_DELETE";
		private const string TOOL_OPTIONS = "FB_OPTIONS";
		private const string TOOL_USER_FIELDS = "FB_UF";
		private const string TOOL_PROFILES = "PROFILES";
		private const string TOOL_DIMNS = "FB_DIMS";
		private const string TOOL_IMP_DIMS = "FB_IMP_DIMS";
		private const string TOOL_EXP_DIMS = "FB_EXP_DIMS";

		/// <summary>
		/// Key of the copy tool; its click needs an active row and passes that row's ID to the copy
		/// command.
		/// </summary>
		private const string TOOL_COPY = "RecCopy";
		// EXICW - Business Objects
		private readonly meldadex::boICWItemList BO;
		/// <summary>
		/// Module context kept for the whole form life; every command in this file runs through its
		/// VBApp, and its Context is cast to IDatabaseContext when VBApp is built.
		/// </summary>
		private readonly ModuleContext CTX;
		private ButtonTool btnCreate;
		private ButtonTool btnCommit;
		/// <summary>
		/// Set first to the stock "RecDel" tool, then replaced by the MENU_DELETE tool when
		/// CreateMenu adds it, so onFormLoadFinished disables whichever one it ends up pointing at.
		/// </summary>
		private ButtonTool btnDelete;
		/// <summary>
		/// Filled once in the constructor and bound to the ItemType column in LayoutGrid, so it
		/// must exist before any grid layout runs.
		/// </summary>
		private ValueList vlItemType;

		// EXICW - FORM CAPTION
		public static string FORM_NAME
		{
			// Resolved from the resource table on each read, so the caption follows the current
			// resource texts.
			get { return Fashion.Common.ResFashionText.Text("FRM_ICW_LIST"); }
		}
		// EXICW - INSTANTIATE THE FORM
		public frmICWItemListEdit(ModuleContext context) : base(context)
		{
            // Set before anything else so the base form knows this form's ID while the rest of the
            // setup runs.
            FormID = FORM_ID;
			this.CTX = context; 
			// EXICW - Initialize BO components
			this.BO = base.GetObject<meldadex::boICWItemList>(context.Context);
            // Routes the business object's price rounding through the same VBApp rounding used by
            // the commands.
            this.BO.PriceRound = new Fashion.BO.PriceRoundHandler(this.CTX.VBApp.RoundPrice);
			// EXICW - Prepare the List Grid
			Mode = ListEditFormMode.List;
			// AutoFit is off, so the widths declared in GetGridLayout are used as given.
			this.ListConfig.DefaultSettings.AutoFit = rrGridAutoFit.None;
			vlItemType = this.ListGrid.DisplayLayout.ValueLists.Add("ItemType");
			vlItemType.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			// Loads one entry per ItemType enum value with its display text, so the disabled
			// ItemType column shows text instead of raw numbers.
			FormOptionText.StringToValueListCollection(typeof(ItemType), vlItemType.ValueListItems, rhItem.Option.Text.ItemType(true));
			// The Shown handler runs after the form is visible, so a modal form can open the
			// create command on top of a drawn list.
			this.Shown += new EventHandler(FrmICWItemListEdit_Shown);
			// EXICW - Form specific setup
			CreateMenu();
			this.Text = FORM_NAME;
		}

		private void FrmICWItemListEdit_Shown(object sender, EventArgs e)
		{
			// Only a modal form opens create on show, and it builds its own VBAppHelper instead of
			// using CTX.VBApp; a nonzero result reloads the whole list.
			if (this.Modal) {
				VBAppHelper vbApp = new VBAppHelper();
				vbApp.Build(CTX.Context as IDatabaseContext, new NetGW());
				if (vbApp.Execute(VBAppCommand.CreateOpen) != 0) {
					this.RefreshData();
				}
			}
		}
		// EXICW - Apply security when the form loads
		private void frmICWItemListEdit_Load(object sender, System.EventArgs e)
		{
			ApplySecurity();
		}

		protected override void FormUnloaded()
		{
			base.FormUnloaded();
			// Runs after the base unload, pairing with the CreateOpen runs made on show, create or
			// edit.
			CTX.VBApp.Execute(VBAppCommand.CreateClose);
		}
		// EXICW - Layout the form
		protected override void LayoutForm(ListFormAction action)
		{
			base.LayoutForm(action);
			// Revert and Delete are enabled after the base layout so they stay on whatever the
			// base decided for this action.
			EnableToolBarCommand(ToolbarCommand.Revert);
			EnableToolBarCommand(ToolbarCommand.Delete);
		}
		// EXICW - Layout the grid
		protected override void LayoutGrid(UltraGridLayout layout)
		{
			// Super class nakes first pass
			base.LayoutGrid(layout);
			// Gather rounding settings
			byte lnPrRound = BO.CH.Core.Settings.General.Rounding.Price;
			// Each of the three rounding settings gives a mask for input and a format for display.
			// Price columns use the price pair; cost columns use the cost format but take their
			// mask from GetCurrencyMaskForCost.
			string lcPrMask = FormHelper.GetDoubleMask(lnPrRound, false);
			string lcPrFormat = FormHelper.GetCurrencyFormat(lnPrRound);
			byte lnCoRound = BO.CH.Core.Settings.General.Rounding.Cost;
			string lcCoMask = FormHelper.GetDoubleMask(lnCoRound, false);
			string lcCoFormat = FormHelper.GetCurrencyFormat(lnCoRound);
			byte lnMoRound = BO.CH.Core.Settings.General.Rounding.Amount;
			string lcMoMask = FormHelper.GetDoubleMask(lnMoRound, false);
			string lcMoFormat = FormHelper.GetCurrencyFormat(lnMoRound);
			// Now custom code
			foreach (UltraGridColumn lxColumn in layout.Bands[0].Columns) {
				// Any key not named below falls to the default case and is hidden and kept out of
				// the column chooser, so a column added in GetGridLayout needs a case here to be
				// seen.
				switch (lxColumn.Key) {
					case "ItemLookupCode":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEMLOOKUPCODE;
					// The lookup code is shown but cannot be edited; the disabled back color marks
					// it as locked.
					lxColumn.CellActivation = Activation.Disabled;
					lxColumn.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
					break;
					case "ItemType":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEM_COLCAP_ITEMTY;
					// ItemType edits are limited to the value list by DropDownValidate, though the
					// column is disabled here anyway; the combo filter lets users filter by the
					// listed texts.
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.ValueList = vlItemType;
					lxColumn.Style = ColumnStyle.DropDownValidate;
					lxColumn.FilterOperandStyle = FilterOperandStyle.Combo;
					lxColumn.CellActivation = Activation.Disabled;
					lxColumn.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
					break;
					case "Description":
					// Captions
					lxColumn.Header.Caption = AppResource.TENDER_COLUMN_DESC;
					// Text columns store a cleared cell as an empty string, while numeric columns
					// below use Nullable.Nothing.
					lxColumn.Nullable = Nullable.EmptyString;
					break;
					case "SubDescription1":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEM_COLCAP_SUBDESC1;
					lxColumn.Nullable = Nullable.EmptyString;
					break;
					case "SubDescription2":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEM_COLCAP_SUBDESC2;
					lxColumn.Nullable = Nullable.EmptyString;
					break;
					case "SubDescription3":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEM_COLCAP_SUBDESC3;
					lxColumn.Nullable = Nullable.EmptyString;
					break;
					case "Cost":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_CAPTION_COST;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.Format = lcCoFormat;
					lxColumn.MaskInput = FormHelper.GetCurrencyMaskForCost(true);
					lxColumn.MaskDisplayMode = MaskMode.IncludeLiterals;
					lxColumn.PromptChar = FormHelper.PROMPT_CHAR;
					break;
					case "ReplacementCost":
					lxColumn.Header.Caption = AppResource.COL_CAP_REPLACEMENT_COST;
					// When the resource text is empty, the caption falls back to the field name
					// from rhItem.
					if (string.IsNullOrEmpty(lxColumn.Header.Caption)) {
						lxColumn.Header.Caption = rhItem.Field.ReplacementCost;
					}
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.Format = lcCoFormat;
					lxColumn.MaskInput = FormHelper.GetCurrencyMaskForCost(true);
					lxColumn.MaskDisplayMode = MaskMode.IncludeLiterals;
					lxColumn.PromptChar = FormHelper.PROMPT_CHAR;
					break;
					case "Price":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_CAP_PRICE;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.Format = lcPrFormat;
					// Price, PriceA, PriceB and PriceC share one mask and format, so all four show
					// the same number of decimals.
					lxColumn.MaskInput = lcPrMask;
					lxColumn.MaskDisplayMode = MaskMode.IncludeLiterals;
					lxColumn.PromptChar = FormHelper.PROMPT_CHAR;
					break;
					case "PriceA":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_CAP_PRICEA;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.Format = lcPrFormat;
					lxColumn.MaskInput = lcPrMask;
					lxColumn.MaskDisplayMode = MaskMode.IncludeLiterals;
					lxColumn.PromptChar = FormHelper.PROMPT_CHAR;
					break;
					case "PriceB":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_CAP_PRICEB;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.Format = lcPrFormat;
					lxColumn.MaskInput = lcPrMask;
					lxColumn.MaskDisplayMode = MaskMode.IncludeLiterals;
					lxColumn.PromptChar = FormHelper.PROMPT_CHAR;
					break;
					case "PriceC":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_CAP_PRICEC;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					lxColumn.Format = lcPrFormat;
					lxColumn.MaskInput = lcPrMask;
					lxColumn.MaskDisplayMode = MaskMode.IncludeLiterals;
					lxColumn.PromptChar = FormHelper.PROMPT_CHAR;
					break;
					case "ReorderPoint":
					// Captions
					lxColumn.Header.Caption = AppResource.LOTMATRIX_PREV_REORDERPOINT;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					break;
					case "RestockLevel":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_CAPTION_RESTOCK_LEVEL;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					break;
					case "Weight":
					// Captions
					lxColumn.Header.Caption = AppResource.OPT_SHIPPINGCARSERVICE_WEIGHT;
					lxColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
					lxColumn.Nullable = Nullable.Nothing;
					break;
					case "BinLocation":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEMCARD_LBL_BINLOC;
					lxColumn.Nullable = Nullable.EmptyString;
					break;
					case "ExtendedDescription":
					// Captions
					lxColumn.Header.Caption = AppResource.ITEM_COLCAP_EXTDESC;
					lxColumn.Nullable = Nullable.EmptyString;
					break;
					case "ItemClassCode":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_ITEM_CLASS;
					// The item class code and its three detail columns are all locked and drawn in
					// the disabled color.
					lxColumn.CellActivation = Activation.Disabled;
					lxColumn.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
					break;
					case "ItemClassDetail1":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_ITEM_CLASS_DT1;
					lxColumn.CellActivation = Activation.Disabled;
					lxColumn.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
					break;
					case "ItemClassDetail2":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_ITEM_CLASS_DT2;
					lxColumn.CellActivation = Activation.Disabled;
					lxColumn.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
					break;
					case "ItemClassDetail3":
					// Captions
					lxColumn.Header.Caption = AppResource.COL_ITEM_CLASS_DT3;
					lxColumn.CellActivation = Activation.Disabled;
					lxColumn.CellAppearance.BackColor = GridFormat.DISABLED_COLOR;
					break;
					default:
					// Hiding alone would let a user bring the column back; also excluding it from
					// the column chooser keeps extra data columns off screen.
					lxColumn.Hidden = true;
					lxColumn.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
					break;
				}
			}
			// Apply form and controls security
			ApplySecurity();
        }
        //Callback to load the grid's layout collection
        protected override rrListLayout GetGridLayout(int index)
        {
            rrListLayout lxLayout;
            rrGridBand lxBand;
            //Create the layout
            lxLayout = new rrListLayout();
            //Add the only band here
            lxBand = lxLayout.AddBand();
            //Add columns
            lxBand.AddColumn("ItemLookupCode", 150, true, true, true);
            // Same order as the cases in LayoutGrid. Each entry gives a key, a width in pixels and
            // three flags; only ItemLookupCode has all three set. The index argument is not read,
            // so every layout index gets this one band.
            lxBand.AddColumn("ItemType", 50, false, false, false);
            lxBand.AddColumn("Description", 200, true, true, false);
            lxBand.AddColumn("SubDescription1", 120, false, true, false);
            lxBand.AddColumn("SubDescription2", 120, false, true, false);
            lxBand.AddColumn("SubDescription3", 120, false, true, false);
            lxBand.AddColumn("Cost", 85, true, false, false);
            lxBand.AddColumn("ReplacementCost", 85, false, false, false);
            lxBand.AddColumn("Price", 80, true, false, false);
            lxBand.AddColumn("PriceA", 80, false, false, false);
            lxBand.AddColumn("PriceB", 80, false, false, false);
            lxBand.AddColumn("PriceC", 80, false, false, false);
            lxBand.AddColumn("ReorderPoint", 70, false, false, false);
            lxBand.AddColumn("RestockLevel", 70, false, false, false);
            lxBand.AddColumn("Weight", 70, false, false, false);
            lxBand.AddColumn("BinLocation", 100, false, true, false);
            lxBand.AddColumn("ExtendedDescription", 300, true, true, false);
            lxBand.AddColumn("ItemClassCode", 120, false, true, false);
            lxBand.AddColumn("ItemClassDetail1", 100, false, true, false);
            lxBand.AddColumn("ItemClassDetail2", 100, false, true, false);
            lxBand.AddColumn("ItemClassDetail3", 100, false, true, false);
            //Done
            return lxLayout;
        }
        #region TOOLBAR SECTION
        // Create the menu
		private void CreateMenu()
		{
			RibbonTab lxTab;
			RibbonGroup lxGroup;
			ButtonTool lxBtnOption;
			ButtonTool lxBtnUserFields;
			ButtonTool lxBtnDimensions;
			ButtonTool lxBtnProfiles;
			ButtonTool lxBtnExportDims;
			ButtonTool lxBtnImportDims;
			
			//Add needed tools
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Visible = true;
			// Shows the stock add and delete tools in the HOME/DATAOPT group and captions the save
			// tool.
			ToolBar.Tools["RecAdd"].SharedProps.Visible = true;
			ToolBar.Tools["RecDel"].SharedProps.Visible = true;
			ToolBar.Tools["RecSave"].SharedProps.Caption = AppResource.CMD_SAVE;
			btnDelete = (ButtonTool)ToolBar.Tools["RecDel"];
			btnCreate = (ButtonTool)ToolBar.Tools["RecAdd"];

			// The guard keeps a second call from adding the delete and commit tools twice; inside
			// it, btnDelete moves from RecDel to the new clear-batch tool.
			if (!this.ToolBar.Tools.Exists(TOOL_COMMIT)) {
				ToolBase lxDeleteTool = new ButtonTool(TOOL_DELETE);
				lxDeleteTool.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.uncheck_01_48;
				lxDeleteTool.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.uncheck_01_24;
				lxDeleteTool.SharedProps.Caption = AppResource.TAB_CLEAR_BATCH;
				lxDeleteTool.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
				ToolBar.Tools.Add(lxDeleteTool);
				ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(TOOL_DELETE);
				btnDelete = (ButtonTool)ToolBar.Tools[TOOL_DELETE];
				// IsFirstInGroup starts a new section in the group before the clear-batch tool.
				ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools[TOOL_DELETE].InstanceProps.IsFirstInGroup = true;
				ToolBase lxCommitTool = new ButtonTool(TOOL_COMMIT);
				lxCommitTool.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.commit_1_48;
				lxCommitTool.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.commit_1_24;
				lxCommitTool.SharedProps.Caption = AppResource.LBL_COMMIT;
				lxCommitTool.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;
				ToolBar.Tools.Add(lxCommitTool);
				ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(TOOL_COMMIT);
				btnCommit = (ButtonTool)ToolBar.Tools[TOOL_COMMIT];
				// Commit starts enabled only when the loaded list has at least one row;
				// ToolbarClicked updates this after every click.
				ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools[TOOL_COMMIT].SharedProps.Enabled = _list.List.Count > 0;
			}

			// ADD SETUP MENU
			lxTab = new RibbonTab("SETUP", "Setup");
			ToolBar.Ribbon.Tabs.Add(lxTab);
			lxGroup = new RibbonGroup("GRPCONFIG", "Configuration");
			lxTab.Groups.Add(lxGroup);
			// Options
			lxBtnOption = new ButtonTool(TOOL_OPTIONS);
			lxBtnOption.SharedProps.Caption = AppResource.GRPBOX_OPTIONS;
			lxBtnOption.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.options_4_48;
			// The SETUP tab is created hidden, so its tools are registered but do not show until
			// the tab is made visible.
			lxTab.Visible = false;
			// User fields
			lxBtnUserFields = new ButtonTool(TOOL_USER_FIELDS);
			lxBtnUserFields.SharedProps.Caption = AppResource.TAB_USER_FIELDS;
			lxBtnUserFields.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.user_field_4_48;
			// Dimensions
			lxBtnDimensions = new ButtonTool(TOOL_DIMNS);
			lxBtnDimensions.SharedProps.Caption = AppResource.COL_DIMENTIONS;
			lxBtnDimensions.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.matrix_layout_3_24;
			// Profiles
			lxBtnProfiles = new ButtonTool(TOOL_PROFILES);
			lxBtnProfiles.SharedProps.Caption = AppResource.WIZ_PROFILES;
			lxBtnProfiles.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.profiles_2_48;
			// Export Dimensions
			lxBtnExportDims = new ButtonTool(TOOL_EXP_DIMS);
			// Export and import captions join two resource texts with a space.
			lxBtnExportDims.SharedProps.Caption = AppResource.CMD_EXPORT + " " + AppResource.COL_DIMENTIONS;
			lxBtnExportDims.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.export_dimension_1_48;
			// Import Dimensions
			lxBtnImportDims = new ButtonTool(TOOL_IMP_DIMS);
			lxBtnImportDims.SharedProps.Caption = AppResource.CMD_IMPORT + " " + AppResource.COL_DIMENTIONS;
			lxBtnImportDims.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.import_dimension_4_48;
			ToolBar.Tools.AddRange(new ToolBase[] {lxBtnOption, lxBtnUserFields, lxBtnDimensions, lxBtnProfiles, lxBtnExportDims, lxBtnImportDims});
			// Tools must be in ToolBar.Tools before AddToolRange can place them in the group by
			// key.
			ToolBar.Ribbon.Tabs["SETUP"].Groups["GRPCONFIG"].Tools.AddToolRange(new string[] {TOOL_OPTIONS, TOOL_USER_FIELDS, TOOL_DIMNS, TOOL_PROFILES, TOOL_EXP_DIMS, TOOL_IMP_DIMS});
			// Set first in group
			ToolBar.Ribbon.Tabs["SETUP"].Groups["GRPCONFIG"].Tools[TOOL_USER_FIELDS].InstanceProps.IsFirstInGroup = true;
			ToolBar.Ribbon.Tabs["SETUP"].Groups["GRPCONFIG"].Tools[TOOL_DIMNS].InstanceProps.IsFirstInGroup = true;
			ToolBar.Ribbon.Tabs["SETUP"].Groups["GRPCONFIG"].Tools[TOOL_PROFILES].InstanceProps.IsFirstInGroup = true;
			ToolBar.Ribbon.Tabs["SETUP"].Groups["GRPCONFIG"].Tools[TOOL_EXP_DIMS].InstanceProps.IsFirstInGroup = true;
			// Set size to large
			ToolBar.Ribbon.Tabs["SETUP"].Groups["GRPCONFIG"].PreferredToolSize = RibbonToolSize.Large;

			// Hide the following groups
			ToolBar.Ribbon.Tabs["HOME"].Groups["Filter"].Visible = false;
        }
        // Check for the clicked menu item
		protected override void ToolbarClicked(ToolClickEventArgs  e)
		{
			int lnResult;
			
			switch(e.Tool.Key)
			{
				case TOOL_CREATE: case "RecAdd":
					// Create rebuilds CTX.VBApp first; a nonzero result reloads the list and is
					// handed to FindByID to select that record.
					CTX.VBApp.Build(CTX.Context as IDatabaseContext, new NetGW());
                    lnResult = CTX.VBApp.Execute(VBAppCommand.CreateOpen);
					if (lnResult != 0)
					{
						this.RefreshData ();
						FindByID (lnResult);
					}
					break;
				case TOOL_COPY:
					IRecord lxRow = ActiveDataRowObject as IRecord;
					// Without an active row the method returns at once, so the commit button state
					// below is not recomputed on this path.
					if (lxRow == null)
					{
						return;
					}
					// The copy call takes the row ID as a string. As with create, a nonzero result is
					// the new record's ID, selected after the full refresh.
					lnResult = CTX.VBApp.Execute(VBAppCommand.CreateCopy, Convert.ToString(lxRow.ID));
					if (lnResult != 0)
					{
						this.RefreshData();
						FindByID(lnResult);
					}
					break;
				case TOOL_COMMIT:
					// Commit and clear both reload the whole list on a nonzero result, since they
					// can change many rows.
					lnResult = CTX.VBApp.Execute(VBAppCommand.CreateCommit);
					if (lnResult != 0)
					{
						this.RefreshData();
					} 
					break;
				case TOOL_DELETE:
					lnResult = CTX.VBApp.Execute(VBAppCommand.CreateDelete);
					if (lnResult != 0)
					{
						this.RefreshData();
					} 
					break;
				case TOOL_OPTIONS:
					// The setup commands discard their result and do not refresh the list.
					lnResult = CTX.VBApp.Execute(VBAppCommand.FashionOption);
					break;
				case TOOL_PROFILES:
					lnResult = CTX.VBApp.Execute(VBAppCommand.FashionProfile);
					break;
				case TOOL_DIMNS:
					lnResult = CTX.VBApp.Execute(VBAppCommand.FashionDimension);
					break;
				case TOOL_EXP_DIMS:
					lnResult = CTX.VBApp.Execute(VBAppCommand.FashionExport);
					break;
				case TOOL_IMP_DIMS:
					lnResult = CTX.VBApp.Execute(VBAppCommand.FashionImport);
					break;
				case TOOL_USER_FIELDS:
					lnResult = CTX.VBApp.Execute(VBAppCommand.FashionUserFiled);
					break;
				default:
					// Keys not handled here, such as save or undo, go to the base form's handler.
					base.ToolbarClicked (e);
					break;
			}
			// Runs after every handled click except an empty copy, keeping commit enabled only
			// while the list has rows; it expects the commit tool to exist in HOME/DATAOPT.
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools[TOOL_COMMIT].SharedProps.Enabled = _list.List.Count > 0;
		}
		// Implement item updates
		protected override void EditRecord()
		{
			// Editing needs an active row; with none, nothing is saved or opened.
			IRecord lxRow = ActiveDataRowObject as IRecord;
			if (lxRow == null)
			{
				return;
			}
			// Pending grid changes are saved before the command opens the record, so the opened
			// record sees them. A nonzero result refreshes only this row, not the whole list.
			SaveRecord();
			if (CTX.VBApp.Execute(VBAppCommand.CreateOpen, Convert.ToString(lxRow.ID)) != 0) 
			{	RefreshRecord();	}
		}
		#endregion TOOLBAR SECTION
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(ultraSB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtSearch)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlList0
			// 
			this.pnlList0.Size = new System.Drawing.Size(452, 12);
			// 
			// pnlList1
			// 
			this.pnlList1.Location = new System.Drawing.Point(8, 187);
			this.pnlList1.Size = new System.Drawing.Size(452, 89);
			// 
			// pnlList2
			// 
			this.pnlList2.Location = new System.Drawing.Point(8, 276);
			this.pnlList2.Size = new System.Drawing.Size(452, 12);
			// 
			// pnlCommand
			// 
			this.pnlCommand.Location = new System.Drawing.Point(8, 288);
			this.pnlCommand.Size = new System.Drawing.Size(452, 32);
			// 
			// ultraSB
			// 
			this.ultraSB.Location = new System.Drawing.Point(0, 320);
			this.ultraSB.Size = new System.Drawing.Size(468, 20);
			// 
			// frmICWItemListEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(468, 340);
			this.Name = "frmICWItemListEdit";
			this.Load += new System.EventHandler(this.frmICWItemListEdit_Load);
			((System.ComponentModel.ISupportInitialize)(ultraSB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(txtSearch)).EndInit();
			this.ResumeLayout(false);
		}
		// Apply form's access control privileges
		private void ApplySecurity()
		{

		}
		// Apply form's access control privileges
		protected override void onFormLoadFinished()
		{
			// Runs after the base finishes loading. With no AccessManager, or with more than
			// view-only access, the tools keep their current state.
			base.onFormLoadFinished();
			if (AccessManager != null && AccessManager.HasViewOnlyAccess) {
				// View-only users can browse but cannot commit, undo, save or delete; this expects
				// the commit tool that CreateMenu adds.
				ToolBar.Tools[TOOL_COMMIT].SharedProps.Enabled = false;
				ToolBar.Tools["RecUndo"].SharedProps.Enabled = false;
				btnRecSave.SharedProps.Enabled = false;
				btnDelete.SharedProps.Enabled = false;
			}
		}   
	}
}
