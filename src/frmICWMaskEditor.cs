/*
 * Shows a dialog for building a mask from an ordered list of tokens held by a boMaskEditor object.
 * The five-argument constructor creates that object and binds to it: the prefix, mask and preview
 * text boxes go through recSource, the token grid goes through listSource to its List, and the
 * token picker is filled from its Tokens. The Add, Remove, Up and Down buttons call the object's
 * Add, Delete and Swap methods. Each returns an index, and ActivateRow uses it to move the grid's
 * active row. SAVE1 commits any pending grid edit and sets DialogResult to OK, after which the
 * caller reads Mask; CLOSE sets Cancel.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.Fashion.BO;
using Infragistics.Win.UltraWinMaskedEdit;
namespace MELDADEX.RMS.Forms
{
    public class frmICWMaskEditor : MELDADEX.RMSPOP.Forms.Base.frmBaseCard
    {
        /// <summary>
        /// Assigned only by the five-argument constructor; the parameterless constructor leaves it
        /// null.
        /// </summary>
        private readonly boMaskEditor BO;

        /// <summary>
        /// Drop-down choices for the Suffix column: "-", "_" and ",".
        /// </summary>
        private ValueList vlSuffix;

        /// <summary>
        /// Builds the controls and localized labels only; no business object or data binding is set
        /// up.
        /// </summary>
        public frmICWMaskEditor()
        {
            InitializeComponent();
            AssignLabel();
        }
        /// <summary>
        /// Runs after InitializeComponent because it overwrites the Text values set there with
        /// localized resource strings.
        /// </summary>
        private void AssignLabel()
        {

            this.Text = MELDADEX.APP.Resources.AppResource.FRM_MASK_EDITOR;
            lblMask.Text = MELDADEX.APP.Resources.AppResource.LBL_PREFIX_MASK;
            lblPreview.Text = MELDADEX.APP.Resources.AppResource.LBL_PREVIEW;
            cmdAdd.Text = MELDADEX.APP.Resources.AppResource.BTN_ADD;
            cmdDelete.Text = MELDADEX.APP.Resources.AppResource.BTN_REMOVE;
        }
        /// <summary>
        /// The arguments go unchanged to boMaskEditor, which defines their meaning.
        /// listGrid_InitializeLayout attaches vlSuffix to the Suffix column, so the list is built
        /// before the grid gets its rows.
        /// </summary>
        public frmICWMaskEditor(string mask, bool code, byte type, byte matrix, byte dimcount)
        {
            InitializeComponent();
            AssignLabel();
            BO = new boMaskEditor(mask, code, type, matrix, dimcount);
            vlSuffix = listGrid.DisplayLayout.ValueLists.Add("Suffix");
            vlSuffix.DisplayStyle = ValueListDisplayStyle.FormattedText;
            vlSuffix.ValueListItems.Add("-");
            vlSuffix.ValueListItems.Add("_");
            vlSuffix.ValueListItems.Add(",");
            // With OnUpdate, cell edits reach the bound row only when the row is updated, which is
            // why SAVE1 commits the row first. RetainDataAndActivation keeps the typed values and
            // the active row when an update is cancelled.
            listGrid.UpdateMode = UpdateMode.OnUpdate;
            listGrid.RowUpdateCancelAction = RowUpdateCancelAction.RetainDataAndActivation;
            recSource.DataSource = this.BO;
            listSource.DataSource = this.BO.List;
            cmbMask.DataSource = this.BO.Tokens;
            // Preselecting the first token lets Add work at once; with no tokens SelectedRow stays
            // null and cmdAdd_Click returns without doing anything.
            if (cmbMask.Rows.Count > 0)
                cmbMask.SelectedRow = cmbMask.Rows[0];
            // -1 is out of range, so ActivateRow activates the last row, if there is one.
            ActivateRow(-1);

            // Hides inherited toolbar tools and the NAV ribbon group that this dialog does not
            // handle in ultraTB_ToolClick.
            _toolBar.Tools["SAVE2"].SharedProps.Visible = false;
            _toolBar.Tools["SAVE3"].SharedProps.Visible = false;
            _toolBar.Tools["REFRESH"].SharedProps.Visible = false;
            _toolBar.Ribbon.Tabs["HOME"].Groups["NAV"].Visible = false;
        }
        /// <summary>
        /// Passes through the business object's FullMask; meant to be read after the dialog closes
        /// with OK.
        /// </summary>
        public string Mask
        {
            get { return this.BO.FullMask; }
        }

        /// <summary>
        /// Mask and Description can be activated but not edited and are shaded as disabled; Length
        /// and Spaces take masked integer input; any column not named here is hidden.
        /// </summary>
        private void listGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Override.HeaderClickAction = HeaderClickAction.Select;
            e.Layout.TabNavigation = TabNavigation.NextCell;
            foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
                switch (column.Key)
                {
                    case "Mask":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_MASK.ToString();
                        column.Width = 42;
                        column.CellActivation = Activation.ActivateOnly;
                        column.CellAppearance.BackColor = MELDADEX.APP.Forms.GridFormat.DISABLED_COLOR;
                        break;

                    case "Description":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.NEWMATRIX_LBL_DESC.ToString();
                        column.Width = 160;
                        column.CellActivation = Activation.ActivateOnly;
                        column.CellAppearance.BackColor = MELDADEX.APP.Forms.GridFormat.DISABLED_COLOR;
                        break;

                    case "Length":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_LENGTH.ToString();
                        column.Width = 50;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        // Nullable.Nothing keeps a cleared Length cell from becoming null.
                        column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
                        column.Style = ColumnStyle.MaskedEdit;
                        column.Format = MELDADEX.APP.Forms.FormHelper.GetIntegerFormat(true);
                        column.MaskInput = MELDADEX.APP.Forms.FormHelper.GetIntegerMask(3, false);
                        // The mask allows up to three digits, but the range limits Length to 0
                        // through 10, so a value such as 25 fits the mask yet falls outside the
                        // range.
                        column.MinValue = 0;
                        column.MaxValue = 10;
                        column.MaskDisplayMode = MaskMode.IncludeLiterals;
                        break;

                    case "Suffix":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_SUFFIX.ToString();
                        column.Width = 60;
                        // EmptyString stores a cleared suffix as "" rather than null.
                        column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
                        column.ValueList = vlSuffix;
                        column.Style = ColumnStyle.DropDown;
                        break;

                    // Set up like Length but without a minimum or maximum.
                    case "Spaces":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.COL_LIST_SPACES.ToString();
                        column.Width = 50;
                        column.CellAppearance.TextHAlign = HAlign.Right;
                        column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
                        column.Style = ColumnStyle.MaskedEdit;
                        column.Format = MELDADEX.APP.Forms.FormHelper.GetIntegerFormat(true);
                        column.MaskInput = MELDADEX.APP.Forms.FormHelper.GetIntegerMask(3, false);
                        column.MaskDisplayMode = MaskMode.IncludeLiterals;
                        break;

                    case "Preview":
                        column.Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_PREVIEW.ToString();
                        column.Width = 50;
                        column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
                        break;

                    default:
                        column.Hidden = true;
                        break;
                }
        }

        private void listGrid_KeyDown(object sender, KeyEventArgs e)
        {
            GridHelper.ActiveCellKeyDown(this.listGrid, e);
        }

        private void listGrid_Error(object sender, ErrorEventArgs e)
        {
            GridHelper.ErrorHandler(this, e);
        }

        /// <summary>
        /// The switch matches columns by key, but the captions are written by position. They land
        /// on the right headers only if Mask and Description are the first two columns of Tokens.
        /// </summary>
        private void cmbMask_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
                switch (column.Key)
                {
                    case "Mask":
                        e.Layout.Bands[0].Columns[0].Header.Caption = MELDADEX.APP.Resources.AppResource.LBL_MASK.ToString();
                        column.Width = 40;
                        break;

                    case "Description":
                        e.Layout.Bands[0].Columns[1].Header.Caption = MELDADEX.APP.Resources.AppResource.NEWMATRIX_LBL_DESC.ToString();
                        column.Width = 160;
                        break;

                    default:
                        column.Hidden = true;
                        break;
                }
        }

        /// <summary>
        /// Add returns the index of the row to activate; a negative result leaves the grid as it
        /// is. Any exception from the business object is shown in a message box and the list stays
        /// open for editing.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (this.cmbMask.SelectedRow == null) return;
            try
            {
                int indx = this.BO.Add(this.cmbMask.SelectedRow.ListObject as MELDADEX.Fashion.Common.rrMaskTokenBase);
                if (indx >= 0) ActivateRow(indx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MELDADEX.APP.Resources.AppResource.STORE_OPR_MANAGER);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (this.listGrid.ActiveRow == null) return;
            try
            {
                // The returned index picks the row to activate after removal; ActivateRow falls
                // back to the last row when it is out of range.
                int indx = this.BO.Delete(this.listGrid.ActiveRow.ListObject as borMaskEditor);
                if (indx >= 0) ActivateRow(indx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            if (this.listGrid.ActiveRow == null) return;
            try
            {
                // true comes from the Up button and false from the Down button; the returned index
                // lets the active row follow the moved token.
                int indx = this.BO.Swap(this.listGrid.ActiveRow.ListObject as borMaskEditor, true);
                if (indx >= 0) ActivateRow(indx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MELDADEX.APP.Resources.AppResource.STORE_OPR_MANAGER);
            }
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            if (this.listGrid.ActiveRow == null) return;
            try
            {
                int indx = this.BO.Swap(this.listGrid.ActiveRow.ListObject as borMaskEditor, false);
                if (indx >= 0) ActivateRow(indx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MELDADEX.APP.Resources.AppResource.STORE_OPR_MANAGER);
            }
        }

        /// <summary>
        /// Clears any selection, then activates the row at index. An index below zero or past the
        /// end activates the last row, and an empty grid is left unchanged. For example, with 3
        /// rows, index 1 activates row 1, while 5 or -1 activates row 2.
        /// </summary>
        private void ActivateRow(int index)
        {
            listGrid.Selected.Rows.Clear();
            if (listGrid.Rows.Count > 0)
            {
                if (index < 0 || index >= listGrid.Rows.Count)
                    listGrid.Rows[listGrid.Rows.Count - 1].Activate();
                else
                    listGrid.Rows[index].Activate();
            }
        }

        private void ultraTB_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "CLOSE":
                    // Cancel tells the caller to ignore Mask.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
                case "SAVE1":
                    // Push any pending cell edit into BO before the caller reads FullMask; when that
                    // fails the form stays open. Setting DialogResult on a modal form then closes it.
                    if (!listGrid.PerformAction(UltraGridAction.CommitRow))
                        break;
                    // The caller should read Mask only after this OK result.
                    this.DialogResult = DialogResult.OK;
                    break;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private UltraTextEditor txtPrefix;
        private UltraTextEditor txtMask;
        private UltraTextEditor txtPreview;
        private UltraGrid listGrid;
        private UltraCombo cmbMask;
        private Label lblMask;
        private Label lblPreview;
        /// <summary>
        /// Binds txtPrefix, txtMask and txtPreview to the business object's Prefix, Mask and
        /// Preview properties. The last two are read-only, so only Prefix is edited directly.
        /// </summary>
        private BindingSource recSource;
        /// <summary>
        /// Supplies listGrid with the borMaskEditor rows from the business object's List.
        /// </summary>
        private BindingSource listSource;
        private Infragistics.Win.Misc.UltraButton cmdAdd;
        private Infragistics.Win.Misc.UltraButton cmdDelete;
        private Infragistics.Win.Misc.UltraButton cmdDown;
        private Infragistics.Win.Misc.UltraButton cmdUp;
        /// <summary>
        /// Image 0 is shown on cmdUp and image 1 on cmdDown.
        /// </summary>
        private ImageList imgList;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        /// <summary>
        /// Wires up every event handler this form uses. Both binding sources get only a type here;
        /// the five-argument constructor replaces these with the live business object and its List.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("borMaskEditor", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn Mask = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Mask");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Description = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Length = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Suffix = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Suffix");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Spaces = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Spaces");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Preview = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Preview");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmICWMaskEditor));
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            this.txtPrefix = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.recSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtMask = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPreview = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.listGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.listSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbMask = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.lblMask = new System.Windows.Forms.Label();
            this.lblPreview = new System.Windows.Forms.Label();
            this.cmdAdd = new Infragistics.Win.Misc.UltraButton();
            this.cmdDelete = new Infragistics.Win.Misc.UltraButton();
            this.cmdDown = new Infragistics.Win.Misc.UltraButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.cmdUp = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMask)).BeginInit();
            this.SuspendLayout();
            this.ultraTB.MenuSettings.ForceSerialization = true;
            appearance1.Image = "Retail_Hero_Large 32.ico";
            this.ultraTB.Ribbon.ApplicationMenu2010.ContentArea.Settings.Appearance = appearance1;
            appearance2.Image = "Retail_Hero_Large 32.ico";
            this.ultraTB.Ribbon.ApplicationMenu2010.HeaderAppearance = appearance2;
            this.ultraTB.Ribbon.Visible = true;
            this.ultraTB.ToolbarSettings.ForceSerialization = true;
            this.ultraTB.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraTB_ToolClick);
            this.txtPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Prefix", true));
            this.txtPrefix.Location = new System.Drawing.Point(124, 169);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(100, 21);
            this.txtPrefix.TabIndex = 1;
            // 
            // recSource
            // 
            this.recSource.DataSource = typeof(MELDADEX.Fashion.BO.boMaskEditor);
            // 
            // txtMask
            // 
            this.txtMask.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Mask", true));
            this.txtMask.Location = new System.Drawing.Point(230, 169);
            this.txtMask.Name = "txtMask";
            this.txtMask.ReadOnly = true;
            this.txtMask.Size = new System.Drawing.Size(266, 21);
            this.txtMask.TabIndex = 2;
            // 
            // txtPreview
            // 
            this.txtPreview.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.recSource, "Preview", true));
            this.txtPreview.Location = new System.Drawing.Point(124, 196);
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            this.txtPreview.Size = new System.Drawing.Size(372, 21);
            this.txtPreview.TabIndex = 4;
            // 
            // listGrid
            // 
            this.listGrid.DataSource = this.listSource;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            appearance20.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.listGrid.DisplayLayout.Appearance = appearance20;
            this.listGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            Mask.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Mask.Header.VisiblePosition = 0;
            Description.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Description.Header.VisiblePosition = 1;
            Length.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Length.Header.VisiblePosition = 2;
            Suffix.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Suffix.Header.VisiblePosition = 3;
            Spaces.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Spaces.Header.VisiblePosition = 4;
            Preview.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            Preview.Header.VisiblePosition = 5;
            ultraGridBand1.Columns.AddRange(new object[] {
            Mask,
            Description,
            Length,
            Suffix,
            Spaces,
            Preview});
            this.listGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.listGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.listGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance30.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.BorderColor = System.Drawing.SystemColors.Window;
            this.listGrid.DisplayLayout.GroupByBox.Appearance = appearance30;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.listGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.listGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.listGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.listGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.listGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listGrid.DisplayLayout.Override.ActiveCellAppearance = appearance9;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.listGrid.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.listGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.listGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.listGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.listGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            this.listGrid.DisplayLayout.Override.CardAreaAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.listGrid.DisplayLayout.Override.CellAppearance = appearance12;
            this.listGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.listGrid.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.listGrid.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance14.TextHAlignAsString = "Left";
            this.listGrid.DisplayLayout.Override.HeaderAppearance = appearance14;
            this.listGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this.listGrid.DisplayLayout.Override.RowAppearance = appearance15;
            this.listGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.listGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.listGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.listGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.listGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.listGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listGrid.Location = new System.Drawing.Point(20, 262);
            this.listGrid.Name = "listGrid";
            this.listGrid.Size = new System.Drawing.Size(476, 230);
            this.listGrid.TabIndex = 20;
            this.listGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.listGrid_InitializeLayout);
            this.listGrid.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.listGrid_Error);
            this.listGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listGrid_KeyDown);
            // 
            // listSource
            // 
            this.listSource.DataSource = typeof(MELDADEX.Fashion.BO.borMaskEditor);
            // 
            // cmbMask
            // 
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbMask.DisplayLayout.Appearance = appearance19;
            this.cmbMask.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbMask.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance21.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbMask.DisplayLayout.GroupByBox.Appearance = appearance21;
            appearance22.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbMask.DisplayLayout.GroupByBox.BandLabelAppearance = appearance22;
            this.cmbMask.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance23.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance23.BackColor2 = System.Drawing.SystemColors.Control;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbMask.DisplayLayout.GroupByBox.PromptAppearance = appearance23;
            this.cmbMask.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbMask.DisplayLayout.MaxRowScrollRegions = 1;
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbMask.DisplayLayout.Override.ActiveCellAppearance = appearance24;
            appearance25.BackColor = System.Drawing.SystemColors.Highlight;
            appearance25.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbMask.DisplayLayout.Override.ActiveRowAppearance = appearance25;
            this.cmbMask.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbMask.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMask.DisplayLayout.Override.CardAreaAppearance = appearance26;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            appearance27.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbMask.DisplayLayout.Override.CellAppearance = appearance27;
            this.cmbMask.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbMask.DisplayLayout.Override.CellPadding = 0;
            appearance28.BackColor = System.Drawing.SystemColors.Control;
            appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance28.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance28.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbMask.DisplayLayout.Override.GroupByRowAppearance = appearance28;
            appearance29.TextHAlignAsString = "Left";
            this.cmbMask.DisplayLayout.Override.HeaderAppearance = appearance29;
            this.cmbMask.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbMask.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.cmbMask.DisplayLayout.Override.RowAppearance = appearance17;
            this.cmbMask.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbMask.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.cmbMask.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbMask.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbMask.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbMask.DisplayMember = "Description";
            this.cmbMask.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.cmbMask.LimitToList = true;
            this.cmbMask.Location = new System.Drawing.Point(20, 233);
            this.cmbMask.Name = "cmbMask";
            this.cmbMask.Size = new System.Drawing.Size(204, 22);
            this.cmbMask.TabIndex = 10;
            this.cmbMask.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.cmbMask_InitializeLayout);
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(17, 172);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(64, 13);
            this.lblMask.TabIndex = 0;
            this.lblMask.Text = "Prefix/Mask";
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new System.Drawing.Point(17, 200);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(45, 13);
            this.lblPreview.TabIndex = 3;
            this.lblPreview.Text = "Preview";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(256, 232);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 23);
            this.cmdAdd.TabIndex = 11;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(337, 232);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 23);
            this.cmdDelete.TabIndex = 12;
            this.cmdDelete.Text = "&Remove";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdDown
            // 
            appearance32.Image = 1;
            this.cmdDown.Appearance = appearance32;
            this.cmdDown.ImageList = this.imgList;
            this.cmdDown.Location = new System.Drawing.Point(472, 233);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(24, 23);
            this.cmdDown.TabIndex = 14;
            this.cmdDown.TabStop = false;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "More fields2.ICO");
            this.imgList.Images.SetKeyName(1, "More fields.ICO");
            // 
            // cmdUp
            // 
            appearance31.Image = 0;
            this.cmdUp.Appearance = appearance31;
            this.cmdUp.ImageList = this.imgList;
            this.cmdUp.Location = new System.Drawing.Point(442, 233);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(24, 23);
            this.cmdUp.TabIndex = 13;
            this.cmdUp.TabStop = false;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(20, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(476, 4);
            this.panel1.TabIndex = 5;
            // 
            // frmICWMaskEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 505);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmdDown);
            this.Controls.Add(this.cmdUp);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.cmbMask);
            this.Controls.Add(this.listGrid);
            this.Controls.Add(this.txtPreview);
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.txtPrefix);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmICWMaskEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mask Editor";
            this.Controls.SetChildIndex(this.txtPrefix, 0);
            this.Controls.SetChildIndex(this.txtMask, 0);
            this.Controls.SetChildIndex(this.txtPreview, 0);
            this.Controls.SetChildIndex(this.listGrid, 0);
            this.Controls.SetChildIndex(this.cmbMask, 0);
            this.Controls.SetChildIndex(this.lblMask, 0);
            this.Controls.SetChildIndex(this.lblPreview, 0);
            this.Controls.SetChildIndex(this.cmdAdd, 0);
            this.Controls.SetChildIndex(this.cmdDelete, 0);
            this.Controls.SetChildIndex(this.cmdUp, 0);
            this.Controls.SetChildIndex(this.cmdDown, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMask)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
