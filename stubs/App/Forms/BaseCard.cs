// Stand-in for the host framework's base card forms (MELDADEX.APP.Common.frmBaseCard, MELDADEX.APP.Forms.frmBaseCardRec), written for this module.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using MELDADEX.APP.BO;
using MELDADEX.APP.Forms;
using MELDADEX.APP.Resources;

namespace MELDADEX.APP.Common
{
    /// <summary>
    /// Base of the card screens (one record). It lives in MELDADEX.APP.Common so that files importing both MELDADEX.APP.Forms and
    /// MELDADEX.RMSPOP.Forms.Base see one frmBaseCard. OpenRecord runs InitForm, InitRecord and InitMode (read-only when the action
    /// reads, the user may only view, AccessOK refuses EDIT or BlockRecord is set); the tools "SAVE1" (save and close), "SAVE2"
    /// (save and new), "SAVE3" (save) save through SaveRecord and refresh RecordList; "PREV" and "NEXT" open the record before or
    /// after it in RecordList; closing with HasChanges asks first.
    /// </summary>
    public class frmBaseCard : frmBase
    {
        protected UltraToolbarsManager ToolBar;
        protected Panel pnlCard;
        protected BindingSource recSource;
        protected ToolBase btnRecSave1;
        protected ToolBase btnRecSave2;
        protected ToolBase btnRecSave3;
        protected ToolBase btnRefresh;
        protected ToolBase btnRecCopy;

        private CardFormAction _action;
        private int _id;
        private bool _initialized;
        private bool _readOnly;
        private bool _closingChecked;

        public frmBaseCard()
        {
            BuildForm();
        }

        public frmBaseCard(IModuleContext context) : base(context)
        {
            BuildForm();
        }

        private void BuildForm()
        {
            ClientSize = new Size(560, 420);
            pnlCard = new Panel { Name = "pnlCard", Dock = DockStyle.Fill };
            Controls.Add(pnlCard);
            recSource = new BindingSource();

            ToolBar = new UltraToolbarsManager();
            ToolBar.DockWithinContainer = this;
            btnRecSave1 = AddTool("SAVE1", MELDADEX.APP.Resources.ResAppText.Text("SAVE_CLOSE"));
            btnRecSave2 = AddTool("SAVE2", MELDADEX.APP.Resources.ResAppText.Text("SAVE_NEW"));
            btnRecSave3 = AddTool("SAVE3", MELDADEX.APP.Resources.ResAppText.Text("SAVE"));
            AddTool("CLOSE", MELDADEX.APP.Resources.ResAppText.Text("CLOSE"));
            btnRefresh = AddTool("Refresh", MELDADEX.APP.Resources.ResAppText.Text("REFRESH"));
            btnRecCopy = AddTool("RecCopy", MELDADEX.APP.Resources.ResAppText.Text("COPY"));
            AddTool("EDIT", MELDADEX.APP.Resources.ResAppText.Text("EDIT"));
            AddTool("DELETE", MELDADEX.APP.Resources.ResAppText.Text("DELETE"));
            AddTool("PREV", MELDADEX.APP.Resources.ResAppText.Text("PREVIOUS"));
            AddTool("NEXT", MELDADEX.APP.Resources.ResAppText.Text("NEXT"));

            RibbonTab home = ToolBar.Ribbon.Tabs.Add("HOME");
            home.Caption = "Home";
            AddGroup(home, "SAVE", "SAVE1", "SAVE2", "SAVE3", "CLOSE");
            AddGroup(home, "NAV", "PREV", "NEXT");
            AddGroup(home, "DATAOPT", "Refresh", "RecCopy", "EDIT", "DELETE");
            ToolBar.Tools["EDIT"].SharedProps.Visible = false;
            ToolBar.Tools["DELETE"].SharedProps.Visible = false;
            ToolBar.ToolClick += (s, e) => ToolbarClicked(e);
        }

        private ToolBase AddTool(string key, string caption)
        {
            var tool = new ButtonTool(key);
            tool.SharedProps.Caption = caption;
            ToolBar.Tools.Add(tool);
            return tool;
        }

        private static void AddGroup(RibbonTab tab, string key, params string[] tools)
        {
            RibbonGroup group = tab.Groups.Add(key);
            group.Caption = key;
            group.Tools.AddToolRange(tools);
        }

        /// <summary>Editable or read-only from the start.</summary>
        public CardFormMode Mode { get; set; }

        /// <summary>The list the card was opened from; it loads its rows again after a save.</summary>
        public frmBaseList RecordList { get; set; }

        protected virtual string GetManagerRightKey { get { return null; } }

        /// <summary>ID of the open record.</summary>
        protected virtual int RecordID { get { return _id; } }

        /// <summary>True when the record was changed and not saved.</summary>
        protected virtual bool HasChanges { get { return false; } }

        /// <summary>True when the record may not be changed.</summary>
        protected virtual bool BlockRecord { get { return false; } }

        /// <summary>Whether the screen grants the access (the base: the user's rights on GetManagerRightKey).</summary>
        protected virtual bool AccessOK(AccessTokenType access)
        {
            if (access == AccessTokenType.View)
                return HasRight(GetManagerRightKey);
            return HasRight(GetManagerRightKey) && !IsViewOnly(GetManagerRightKey);
        }

        /// <summary>Runs once before the first record is opened.</summary>
        protected virtual void InitForm()
        {
        }

        /// <summary>Runs just before the card shows.</summary>
        protected virtual void OpenForm(CardFormAction action)
        {
        }

        /// <summary>Loads (or creates) the record; the base remembers action and ID.</summary>
        protected virtual bool InitRecord(CardFormAction action, int ID)
        {
            _action = action;
            _id = ID;
            return true;
        }

        /// <summary>Saves the record (the base: ends the binding's edit).</summary>
        protected virtual bool SaveRecord(int action)
        {
            recSource.EndEdit();
            return true;
        }

        /// <summary>Read-only or editable: the card's controls and the save tools follow.</summary>
        protected virtual void InitMode(bool readOnly)
        {
            foreach (Control c in pnlCard.Controls)
            {
                var box = c as TextBoxBase;
                if (box != null)
                    box.ReadOnly = readOnly;
            }
            btnRecSave1.SharedProps.Enabled = !readOnly;
            btnRecSave2.SharedProps.Enabled = !readOnly && RecordList != null;
            btnRecSave3.SharedProps.Enabled = !readOnly;
            btnRecCopy.SharedProps.Enabled = !readOnly && _action != CardFormAction.Add;
        }

        /// <summary>The caption "title: code - description", or "title: new" for a new record.</summary>
        protected string DefaultCaption(CardFormAction action, string title, string code, string description)
        {
            if (action == CardFormAction.Add)
                return title + ": " + AppResource.TXT_NEW;
            string text = title + ": " + code;
            if (!string.IsNullOrEmpty(description))
                text += " - " + description;
            return text;
        }

        /// <summary>Prepares the card (InitForm runs once).</summary>
        protected void Init()
        {
            if (!_initialized)
            {
                InitForm();
                _initialized = true;
            }
        }

        /// <summary>Opens the record of that ID for the action; false when the user may not see it or it cannot be loaded.</summary>
        public bool OpenRecord(CardFormAction action, int id)
        {
            if (!AccessOK(AccessTokenType.View))
            {
                Dialog.HandleValidation(MELDADEX.APP.Resources.ResAppText.Text("MSG_NO_ACCESS"));
                return false;
            }
            Init();
            _closingChecked = false;
            _action = action;
            _id = id;
            if (!InitRecord(action, id))
                return false;
            _readOnly = action == CardFormAction.Read || action == CardFormAction.ReadOnlyCopy
                || Mode == CardFormMode.ReadOnly
                || !AccessOK(AccessTokenType.EDIT) || BlockRecord;
            InitMode(_readOnly);
            OpenForm(action);
            return true;
        }

        /// <summary>Opens the active record of RecordList (Add: a new record copied from it).</summary>
        public bool OpenCurrent(CardFormAction action)
        {
            int id = 0;
            if (RecordList != null)
            {
                object record = RecordList.ActiveDataRowObject;
                var rec = record as IRecord;
                object value = rec != null ? (object)rec.ID : MELDADEX.APP.DB.rrFilterCondition.ValueOf(record, "ID");
                if (value == null)
                    return false;
                id = Convert.ToInt32(value);
            }
            return OpenRecord(action, id);
        }

        /// <summary>Saves through SaveRecord; after a save the list loads its rows again. False when the save failed or was cancelled.</summary>
        private bool Save()
        {
            if (_readOnly)
                return false;
            WriteBoundValues(this);
            recSource.EndEdit();
            try
            {
                if (!SaveRecord((int)_action))
                    return false;
            }
            catch (CancelException)
            {
                return false;
            }
            catch (Exception ex)
            {
                Dialog.HandleError(this, ex);
                return false;
            }
            if (RecordList != null)
                RecordList.RefreshData();
            return true;
        }

        /// <summary>Writes what the bound controls show to their records (the value being typed has not been validated yet); a value that does not parse stays unwritten.</summary>
        private static void WriteBoundValues(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                foreach (Binding b in c.DataBindings)
                {
                    try
                    {
                        if (b.DataSourceUpdateMode != DataSourceUpdateMode.Never && b.IsBinding)
                            b.WriteValue();
                    }
                    catch (Exception ex) when (ex is ArgumentException || ex is FormatException)
                    {
                    }
                }
                WriteBoundValues(c);
            }
        }

        /// <summary>Runs the tool's command.</summary>
        protected virtual void ToolbarClicked(ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "SAVE1":
                    if (Save())
                        CloseSaved(DialogResult.OK);
                    break;
                case "SAVE2":
                    if (Save())
                        OpenRecord(CardFormAction.Add, 0);
                    break;
                case "SAVE3":
                    if (Save() && _action == CardFormAction.Add)
                        OpenRecord(CardFormAction.Edit, RecordID);
                    break;
                case "Refresh":
                    if (!HasChanges || Dialog.Question(this, MELDADEX.APP.Resources.ResAppText.Text("MSG_DISCARD_CHANGES"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        OpenRecord(_action, _id);
                    break;
                case "RecCopy":
                    OpenRecord(CardFormAction.Add, RecordID);
                    break;
                case "PREV":
                case "NEXT":
                    if (RecordList != null && RecordList.MoveActive(e.Tool.Key == "NEXT" ? 1 : -1))
                        OpenCurrent(_action == CardFormAction.Add ? CardFormAction.Edit : _action);
                    break;
                case "CLOSE":
                    Close();
                    break;
            }
        }

        private void CloseSaved(DialogResult result)
        {
            _closingChecked = true;
            DialogResult = result;
            if (!Modal)
                Close();
        }

        /// <summary>Asks before closing a changed record: Yes saves (and stays open when that fails), No drops the changes, Cancel stays.
        /// A dialog closes without validating its controls first, as in Windows Forms (Mono validates them).</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Modal)
                e.Cancel = false;
            if (!_closingChecked && !_readOnly && _initialized)
            {
                WriteBoundValues(this);
                if (HasChanges)
                {
                    DialogResult answer = Dialog.Question(this, MELDADEX.APP.Resources.ResAppText.Text("MSG_SAVE_CHANGES"), MessageBoxButtons.YesNoCancel);
                    if (answer == DialogResult.Cancel || answer == DialogResult.Yes && !Save())
                    {
                        e.Cancel = true;
                        DialogResult = DialogResult.None;
                        return;
                    }
                    if (answer == DialogResult.Yes)
                        DialogResult = DialogResult.OK;
                }
            }
            _closingChecked = false;
            base.OnFormClosing(e);
        }
    }
}

namespace MELDADEX.APP.Forms
{
    using MELDADEX.APP.Common;

    /// <summary>A card of one stored record, with its extended properties.</summary>
    public class frmBaseCardRec : frmBaseCard
    {
        /// <summary>Extended properties of the record.</summary>
        protected object extendedObject;

        public frmBaseCardRec()
        {
        }

        public frmBaseCardRec(IModuleContext context) : base(context)
        {
        }

        /// <summary>Formats the controls bound to the extended properties (read-only when the card is).</summary>
        protected void PerformFormattingOnExtendedProperties()
        {
            if (extendedObject == null)
                return;
            foreach (Control c in pnlCard.Controls)
            {
                foreach (Binding b in c.DataBindings)
                {
                    if (b.DataSource == extendedObject)
                        c.Enabled = btnRecSave1.SharedProps.Enabled;
                }
            }
        }
    }
}
