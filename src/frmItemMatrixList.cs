/*
 * Shows a read-only style list of item classes in a grid and lets the user open one in a card form
 * or run matrix commands on the selected row. The constructor obtains the business object, builds
 * the ribbon tools and fills a ClassType value list. LayoutGrid later attaches that value list to
 * the ClassType column. OpenList narrows the view to matrix classes when the business object's RMS
 * number is below 3. EditRecord creates the card form on first use and reuses it after that, and
 * FormUnloaded disposes it. ToolbarClicked sends the quantity and layout tools to VBApp commands
 * and passes all other tools to the base class.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using MELDADEX.APP.BO;
using MELDADEX.APP.DB;
using MELDADEX.APP.Core.Shared;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;

using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;
using MELDADEX.RMS.Forms.Properties;


namespace MELDADEX.RMS.Forms
{
	//===============================================================================================
	//	frmItemMatrixList
	//===============================================================================================
	public class frmItemMatrixList : frmBaseListView
	{
		#region Declarations ---------------------------------------------------
		//-----------------------------------------------------------------------
		public const int FORM_ID = 201203001;
		/// <summary>
		/// Combined with "LIST1" to build the resource key that FORM_NAME looks up.
		/// </summary>
		private const string RES_PREFIX = "FRM_ITEMCLASS_";
		//-----------------------------------------------------------------------
		const string MENU_NAME = "MENU";
		/// <summary>
		/// These keys are used both when the tools are created in CreateMenu and when they are
		/// matched in ToolbarClicked, so each must stay unique among the toolbar's tools.
		/// </summary>
		const string TOOL_LAYOUT = "MENU_LAYOUT";
		const string TOOL_QTY = "MENU_QTY";
		//-----------------------------------------------------------------------
		private readonly boItemClassList BO;
		/// <summary>
		/// Kept for creating the card form and for sending VBApp commands from the toolbar.
		/// </summary>
		private readonly ModuleContext  CTX;
		//-----------------------------------------------------------------------
		frmItemMatrixIE frmEditCard;
		/// <summary>
		/// Created and filled in the constructor, then assigned to the ClassType column in
		/// LayoutGrid so stored enum values display as text with pictures.
		/// </summary>
		ValueList vlClassType;
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Properties -----------------------------------------------------
		public static string FORM_NAME { get { return ResRmsText.Text(RES_PREFIX + "LIST1"); } }
		//-----------------------------------------------------------------------
		//-----------------------------------------------------------------------
		protected override string GetManagerRightKey { get { return ManagerRights.Merchandising.ITEM_MATRICES; } }
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Constructor ----------------------------------------------------
		//-----------------------------------------------------------------------
		public frmItemMatrixList(ModuleContext context) : base(context)
		{
			this.MinimumSize = new System.Drawing.Size(640, 400);
			//-------------------------------------------------
			this.FormID = FORM_ID;
			//-------------------------------------------------
			CTX = context;
			// Fetched once through the base class and used by OpenList to read the RMS number and
			// set view filters.
			BO = GetObject<boItemClassList>(context.Context);
			ListConfig.RecLimitType = rrListRecLimitType.RecGroup;
			//-------------------------------------------------
			CreateMenu();
			//-------------------------------------------------
			vlClassType = ListGrid.DisplayLayout.ValueLists.Add("ClassType");
			// Makes ClassType cells show the picture next to the text rather than text alone.
			vlClassType.DisplayStyle = ValueListDisplayStyle.DisplayTextAndPicture;
			// Fills the value list from the ItemClassType enum, pairing each enum value with its
			// option text.
			FormOptionText.StringToValueListCollection(
				typeof(ItemClassType), vlClassType.ValueListItems, 
				rhItemClass.Option.Text.ClassType(true)
			);
			//-------------------------------------------------
			this.Text = AppResource.MERCH_ITEM_MATRICES;
			//-------------------------------------------------
		}
		//-----------------------------------------------------------------------
		#endregion -------------------------------------------------------------

		#region Events Form ----------------------------------------------------
		//-----------------------------------------------------------------------
		protected override void FormUnloaded()
		{
			// The base unload runs first; the cached card is then disposed because this form
			// created it lazily and owns it.
			base.FormUnloaded();
			if (frmEditCard != null)
			{
				frmEditCard.Dispose();
				// Clearing the field makes InitCardForm build a fresh card if the form is used
				// again, instead of reusing a disposed one.
				frmEditCard = null;
			}
		}
		//============================================================================
		#endregion --------------------------------------------------------------------

		#region Loading --------------------------------------------------------
		//=======================================================================
		//	OpenList
		//-----------------------------------------------------------------------
		protected override void OpenList(string param)
		{
			// When the number is 3 or more, no system filter is added, so the list shows every
			// class type rather than only matrices.
			if (BO.CH.RMS.Number < 3)
			{
				var conds = BO.View.CreateFilters();
				conds.AddFilter("ClassType", rrFilterComparisionOperator.Equal, ItemClassType.Matrix);
				// Copied into the view's system filters, which keeps the ClassType = Matrix
				// condition in the view's filters.
				BO.View.CopySystemFilters(conds);
			}
		}
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Layout ---------------------------------------------------------
		//-----------------------------------------------------------------------
		protected override void LayoutForm(ListFormAction action)
		{
			base.LayoutForm(action);
			//-------------------------------------------------
				this.EnableToolBarCommand(frmBaseList.ToolbarCommand.RecEdit);
				this.EnableToolBarCommand(frmBaseList.ToolbarCommand.RecReopen);
				// Add, delete and copy are hidden while edit and reopen stay enabled, so this list
				// can open existing classes but cannot create or remove them.
				ToolBar.Tools["RecAdd"].SharedProps.Visible = false;
				ToolBar.Tools["RecDel"].SharedProps.Visible = false;
				ToolBar.Tools["RecCopy"].SharedProps.Visible = false;
			//-------------------------------------------------
			ValidateToolBarCommand();
			//-------------------------------------------------
		}
		//-----------------------------------------------------------------------
		protected override void LayoutGrid(UltraGridLayout layout)
		{
			base.LayoutGrid(layout);
			//-------------------------------------------------
			foreach (var col in layout.Bands[0].Columns)
			{
				// Only the seven keys defined in GetGridLayout get captions; any other column the
				// data source supplies falls to the default branch.
				switch (col.Key)
				{
				case "ItemLookupCode":
					col.Header.Caption = AppResource.ITEMLOOKUPCODE;
					break;
				case "Description":
					col.Header.Caption = AppResource.TENDER_COLUMN_DESC;
					break;
				case "ClassType":
					col.Header.Caption = AppResource.COL_CLASS_TYPE;
					// Without this value list the grid would show the raw ClassType value instead
					// of its option text and picture.
					col.ValueList = vlClassType;
					break;
				case "Dimensions":
					col.Header.Caption = AppResource.COL_DIMENTIONS;
					col.CellAppearance.TextHAlign = HAlign.Right;
					break;
				case "Title1":
					col.Header.Caption = AppResource.LBL_TITLE1;
					break;
				case "Title2":
					col.Header.Caption = AppResource.LBL_TITLE2;
					break;
				case "Title3":
					col.Header.Caption = AppResource.LBL_TITLE3;
					break;
				default:
					col.Hidden = true;
					// Hidden columns are also excluded from the column chooser, so the user cannot
					// bring them back.
					col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
					break;
				}
			}
			//-------------------------------------------------
			ApplySecurity();
		}
		//=======================================================================
		//	Security
		//=======================================================================
		//-----------------------------------------------------------------------
		private void ApplySecurity()
		{
		}
		//-----------------------------------------------------------------------
		protected override rrListLayout GetGridLayout(int index)
		{
			//-------------------------------------------------
			var layout = new rrListLayout();
			rrGridBand band = layout.AddBand();
			//-------------------------------------------------
			// key,index,width,visible,sortable,wrap
			band.AddColumn(new rrGridColumn("ItemLookupCode", 0, 150, true, true, false));
			// The arguments follow the order in the comment above: key, index, width, visible,
			// sortable, wrap. Only ClassType and Dimensions are created unsortable.
			band.AddColumn(new rrGridColumn("Description", 1, 200, true, true, false));
			band.AddColumn(new rrGridColumn("ClassType", 2, 70, true, false, false));
			band.AddColumn(new rrGridColumn("Dimensions", 3, 70, true, false, false));
			band.AddColumn(new rrGridColumn("Title1", 4, 120, true, true, false));
			band.AddColumn(new rrGridColumn("Title2", 5, 120, true, true, false));
			band.AddColumn(new rrGridColumn("Title3", 6, 120, true, true, false));
			return layout;
		}
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Commands -------------------------------------------------------
		protected override void EditRecord()
		{
			// With no selected row there is nothing to open, so the card is never created.
			if (ActiveDataRowObject == null) return;
			InitCardForm();
			// Only a Cluster store opens the card for editing; every other store type opens a
			// read-only copy.
			var action = (ApplicationSession.Configuration.StoreType == StoreDatabaseType.Cluster) ? CardFormAction.Edit : CardFormAction.ReadOnlyCopy;
			// The dialog is shown only if the card reports that it loaded the current record.
			if (frmEditCard.OpenCurrent(action))
				frmEditCard.ShowDialog();
		}
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Card Initialization --------------------------------------------
		//-----------------------------------------------------------------------
		private void InitCardForm()
		{
			if (frmEditCard == null)
			{
				frmEditCard = FormFactory.CreateCard<frmItemMatrixIE>(CTX);
				// Links the card back to this list, so the card works on this list's current
				// record.
				frmEditCard.RecordList = this;
			}
		}
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Menu -----------------------------------------------------------
		//-----------------------------------------------------------------------
		private void CreateMenu()
		{
			//	TOOL_QUANTITIES
			ButtonTool tool_qty = new ButtonTool(TOOL_QTY);
			tool_qty.SharedProps.AppearancesLarge.Appearance.Image = Resources.Quantity_4_48;
			tool_qty.SharedProps.AppearancesSmall.Appearance.Image = Resources.Quantity_4_24;
			tool_qty.SharedProps.Caption = AppResource.LBL_QUANTITY;
			// The tool must be in the toolbar's root Tools collection before the ribbon group can
			// add an instance of it by key.
			ToolBar.Tools.Add(tool_qty);
			// The quantity button starts the DATAOPT group and shows at large size.
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(TOOL_QTY);
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools[TOOL_QTY].InstanceProps.IsFirstInGroup = true;
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools[TOOL_QTY].InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

			//	MENU ITEM MATRIX
			PopupMenuTool pmenu = new PopupMenuTool(MENU_NAME);
			pmenu.SharedProps.AppearancesLarge.Appearance.Image = Resources.matrix_layout_3_48;
			pmenu.SharedProps.AppearancesSmall.Appearance.Image = Resources.matrix_layout_3_24;
			pmenu.SharedProps.Caption = AppResource.LBL_MATRIX;
			pmenu.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Large;

			//	MENU ITEM LAYOUT
			ButtonTool tool_layout = new ButtonTool(TOOL_LAYOUT);
			tool_layout.SharedProps.Caption = AppResource.FRM_LISTVIEW;
			tool_layout.SharedProps.AppearancesLarge.Appearance.Image = Resources.matrix_layout_3_48;
			tool_layout.SharedProps.AppearancesSmall.Appearance.Image = Resources.matrix_layout_3_24;

			// Both tools are registered at the root first; the popup menu and the ribbon group
			// then reference them.
			ToolBar.Tools.AddRange(new ToolBase[] { pmenu, tool_layout });

			//	Sub
			pmenu.Tools.AddRange(new ToolBase[] { tool_layout });

			// Added after the quantity tool and also marked first in group, so the matrix menu
			// starts its own section inside DATAOPT.
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools.AddTool(MENU_NAME);
			ToolBar.Ribbon.Tabs["HOME"].Groups["DATAOPT"].Tools[MENU_NAME].InstanceProps.IsFirstInGroup = true;

		}
		//-----------------------------------------------------------------------
		protected override void ToolbarClicked(ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
			case TOOL_QTY:
				// The quantity view needs a record ID, so it does nothing unless the selected row
				// is an IRecord.
				IRecord rec = ActiveDataRowObject as IRecord;
				if (rec == null) break;
				// The ID is sent as a string argument to the VBApp quantity view command.
				CTX.VBApp.Execute(VBAppCommand.MatrixQtyView, Convert.ToString(rec.ID));
				break;
			case TOOL_LAYOUT:
				// The layout command takes no record, so it runs whether or not a row is selected.
				CTX.VBApp.Execute(VBAppCommand.MatrixLayout);
				break;
			default:
				// Toolbar keys this form does not handle, such as the standard record commands, go
				// to the base list behaviour.
				base.ToolbarClicked(e);
				break;
			}
		}
		//=======================================================================
		#endregion -------------------------------------------------------------

		#region Designer -------------------------------------------------------
		//-----------------------------------------------------------------------
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.ultraSB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlList0
			// 
			this.pnlList0.Location = new System.Drawing.Point(4, 147);
			this.pnlList0.Size = new System.Drawing.Size(392, 12);
			// 
			// pnlList1
			// 
			this.pnlList1.Location = new System.Drawing.Point(4, 183);
			this.pnlList1.Size = new System.Drawing.Size(392, 93);
			// 
			// pnlList2
			// 
			this.pnlList2.Location = new System.Drawing.Point(4, 276);
			this.pnlList2.Size = new System.Drawing.Size(392, 12);
			// 
			// pnlCommand
			// 
			this.pnlCommand.Location = new System.Drawing.Point(4, 288);
			this.pnlCommand.Size = new System.Drawing.Size(392, 32);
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
			// frmItemMatrixList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(400, 340);
			this.Name = "frmItemMatrixList";
			this.Load += new System.EventHandler(this.frmItemMatrixList_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraSB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
			this.ResumeLayout(false);

		}

		private void frmItemMatrixList_Load(object sender, EventArgs e)
		{
			ApplySecurity();
		}
		//=======================================================================
		#endregion -------------------------------------------------------------

	}
}
