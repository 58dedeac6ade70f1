// Stand-in for the Infragistics editor controls (Infragistics.Win.UltraWinEditors): text, numeric, combo, check.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }

    /// <summary>A button shown at the side of an editor.</summary>
    public abstract class EditorButtonBase : IKeyedSubObject
    {
        private Appearance appearance;

        public string Key { get; set; }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class EditorButton : EditorButtonBase
    {
        public EditorButton()
        {
        }

        public EditorButton(string key)
        {
            Key = key;
        }
    }

    /// <summary>The buttons of one side of an editor.</summary>
    public class EditorButtonsCollection : IEnumerable<EditorButtonBase>
    {
        private readonly List<EditorButtonBase> buttons = new List<EditorButtonBase>();

        internal event EventHandler Changed;

        public EditorButtonBase this[int index] { get { return buttons[index]; } }

        public int Add(EditorButtonBase button)
        {
            buttons.Add(button);
            Changed?.Invoke(this, EventArgs.Empty);
            return buttons.Count - 1;
        }

        public IEnumerator<EditorButtonBase> GetEnumerator()
        {
            return buttons.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return buttons.GetEnumerator();
        }
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButtonBase button)
        {
            Button = button;
        }

        public EditorButtonBase Button { get; }
    }

    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    /// <summary>A one-line text editor (a WinForms TextBox) with optional buttons on its right.</summary>
    public class UltraTextEditor : Control, ISupportInitialize
    {
        private readonly TextBox textBox = new TextBox();
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        private Appearance appearance;

        public UltraTextEditor()
        {
            ButtonsRight = new EditorButtonsCollection();
            ButtonsRight.Changed += (s, e) => BuildButtons();
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += (s, e) => OnTextChanged(e);
            textBox.KeyDown += (s, e) => OnKeyDown(e);
            textBox.KeyPress += (s, e) => OnKeyPress(e);
            textBox.KeyUp += (s, e) => OnKeyUp(e);
            textBox.Click += (s, e) => OnClick(e);
            textBox.DoubleClick += (s, e) => OnDoubleClick(e);
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.WrapContents = false;
            buttonPanel.Margin = Padding.Empty;
            buttonPanel.Padding = Padding.Empty;
            Controls.Add(textBox);
            Controls.Add(buttonPanel);
            Size = new Size(100, 21);
        }

        public event EditorButtonEventHandler EditorButtonClick;

        public EditorButtonsCollection ButtonsRight { get; }

        public ImageList ImageList { get; set; }

        public bool ReadOnly { get { return textBox.ReadOnly; } set { textBox.ReadOnly = value; } }
        public int MaxLength { get { return textBox.MaxLength; } set { textBox.MaxLength = value; } }
        public char PasswordChar { get { return textBox.PasswordChar; } set { textBox.PasswordChar = value; } }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    Appearance = new Appearance();
                return appearance;
            }
            set
            {
                appearance = value ?? new Appearance();
                appearance.Changed += (s, e) => ApplyAppearance();
                ApplyAppearance();
            }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        /// <summary>The text as an object; setting it shows the value's text.</summary>
        [Bindable(true)]
        public object Value
        {
            get { return textBox.Text; }
            set { textBox.Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value); }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; textBox.BackColor = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            textBox.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            textBox.Enabled = Enabled;
        }

        private void ApplyAppearance()
        {
            if (!appearance.BackColor.IsEmpty) textBox.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) textBox.ForeColor = appearance.ForeColor;
            textBox.TextAlign = appearance.HorizontalAlignment(HorizontalAlignment.Left);
        }

        private void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButtonBase editorButton in ButtonsRight)
            {
                EditorButtonBase current = editorButton;
                Button button = new Button();
                button.Width = 24;
                button.Height = Math.Max(18, textBox.Height);
                button.Margin = Padding.Empty;
                button.Enabled = editorButton.Enabled;
                button.Visible = editorButton.Visible;
                Image image = editorButton.Appearance.GetImage(ImageList);
                if (image != null)
                    button.Image = image;
                else
                    button.Text = "...";
                button.Click += (s, e) => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(current));
                buttonPanel.Controls.Add(button);
            }
        }
    }

    public class ValidationErrorEventArgs : EventArgs
    {
        public bool Beep { get; set; }
        public bool RetainFocus { get; set; }
    }

    /// <summary>A number editor (a WinForms NumericUpDown) whose value follows NumericType.</summary>
    public class UltraNumericEditorBase : Control, ISupportInitialize
    {
        public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);

        private readonly NumericUpDown upDown = new NumericUpDown();
        private NumericType numericType = NumericType.Integer;
        private object minValue;
        private object maxValue;
        private string maskInput;
        private bool settingValue;
        private bool isNull;

        public UltraNumericEditorBase()
        {
            upDown.Dock = DockStyle.Fill;
            upDown.Minimum = decimal.MinValue;
            upDown.Maximum = decimal.MaxValue;
            upDown.ValueChanged += (s, e) =>
            {
                if (settingValue)
                    return;
                isNull = false;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            };
            upDown.TextChanged += (s, e) => OnTextChanged(e);
            upDown.KeyDown += (s, e) => OnKeyDown(e);
            upDown.KeyPress += (s, e) => OnKeyPress(e);
            Controls.Add(upDown);
            Size = new Size(100, 21);
        }

        public event EventHandler ValueChanged;
        public event ValidationErrorEventHandler ValidationError;

        public NumericType NumericType
        {
            get { return numericType; }
            set { numericType = value; ApplyDecimals(); }
        }

        /// <summary>Input mask such as "nnn.nn"; the digits after the point set the decimals shown.</summary>
        public string MaskInput
        {
            get { return maskInput; }
            // This stub uses the mask only to count the digits after the point and does not hold
            // typing to the mask's pattern, unlike Infragistics, where MaskInput governs what can
            // be entered.
            set { maskInput = value; ApplyDecimals(); }
        }

        public object MinValue { get { return minValue; } set { minValue = value; } }
        public object MaxValue { get { return maxValue; } set { maxValue = value; } }
        /// <summary>
        /// PromptChar, MaskDisplayMode, TabNavigation and SpinButtonDisplayStyle are only stored in
        /// this stub and change nothing on screen, whereas Infragistics uses them: the prompt
        /// character fills empty positions of the mask, and the display style decides when the spin
        /// buttons show.
        /// </summary>
        public char PromptChar { get; set; } = '_';
        public bool Nullable { get; set; }
        public bool ReadOnly { get { return upDown.ReadOnly; } set { upDown.ReadOnly = value; upDown.Increment = value ? 0 : 1; } }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation TabNavigation { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

        /// <summary>The number, typed by NumericType; null when Nullable and empty.</summary>
        [Bindable(true)]
        public object Value
        {
            get
            {
                if (isNull || (Nullable && string.IsNullOrEmpty(upDown.Text)))
                    return Nullable ? (object)DBNull.Value : 0;
                decimal current = upDown.Value;
                switch (numericType)
                {
                    case NumericType.Double: return (double)current;
                    case NumericType.Decimal: return current;
                    default: return (int)Math.Round(current);
                }
            }
            set
            {
                settingValue = true;
                try
                {
                    if (value == null || value is DBNull || (value is string s && s.Length == 0))
                    {
                        isNull = true;
                        upDown.Value = 0;
                        if (Nullable)
                            upDown.Text = string.Empty;
                    }
                    else
                    {
                        isNull = false;
                        upDown.Value = ToDecimal(value);
                    }
                }
                finally
                {
                    settingValue = false;
                }
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string Text
        {
            get { return upDown.Text; }
            set
            {
                decimal number;
                if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                    Value = number;
                else
                    Value = null;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static decimal ToDecimal(object value)
        {
            double d;
            if (value is double || value is float)
            {
                d = Convert.ToDouble(value);
                if (d >= (double)decimal.MaxValue) return decimal.MaxValue;
                if (d <= (double)decimal.MinValue) return decimal.MinValue;
                return (decimal)d;
            }
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }

        private void ApplyDecimals()
        {
            int places = 0;
            if (numericType != NumericType.Integer)
            {
                places = 2;
                if (!string.IsNullOrEmpty(maskInput))
                {
                    int point = maskInput.IndexOf('.');
                    places = point < 0 ? 0 : maskInput.Length - point - 1;
                }
            }
            upDown.DecimalPlaces = Math.Max(0, Math.Min(places, 10));
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            upDown.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            upDown.Enabled = Enabled;
        }

        /// <summary>Text outside MinValue..MaxValue raises ValidationError; RetainFocus keeps the focus here.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            decimal typed;
            string text = upDown.Text;
            bool parsed = decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out typed);
            bool empty = string.IsNullOrEmpty(text);
            string message = null;
            if (!parsed && !(empty && Nullable))
                message = "Not a number";
            else if (parsed && minValue != null && typed < ToDecimal(minValue))
                message = "Less than the minimum " + minValue;
            else if (parsed && maxValue != null && typed > ToDecimal(maxValue))
                message = "More than the maximum " + maxValue;
            if (message != null)
            {
                ValidationErrorEventArgs args = new ValidationErrorEventArgs();
                // Beep is set here, but this stub never plays a sound, whereas Infragistics beeps
                // when the handler leaves Beep true.
                args.Beep = true;
                args.RetainFocus = true;
                ValidationError?.Invoke(this, args);
                if (args.RetainFocus)
                    e.Cancel = true;
            }
            base.OnValidating(e);
        }
    }

    public class UltraNumericEditor : UltraNumericEditorBase
    {
    }

    /// <summary>A drop-down of value list items (a WinForms ComboBox); Value is the chosen item's data value.</summary>
    public class UltraComboEditor : Control, ISupportInitialize
    {
        private readonly ComboBox combo = new ComboBox();
        private ValueList valueList = new ValueList();
        private object dataSource;
        private bool filling;
        private object pendingValue;

        public UltraComboEditor()
        {
            combo.Dock = DockStyle.Fill;
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (filling)
                    return;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
                ValueChanged?.Invoke(this, EventArgs.Empty);
            };
            combo.TextChanged += (s, e) =>
            {
                OnTextChanged(e);
                if (!filling && combo.SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown)
                    ValueChanged?.Invoke(this, EventArgs.Empty);
            };
            combo.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(combo);
            Size = new Size(121, 21);
            HookItems();
        }

        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;

        public ValueListItemsCollection Items { get { return valueList.ValueListItems; } }

        /// <summary>Shows the items of another value list.</summary>
        public ValueList ValueList
        {
            get { return valueList; }
            set
            {
                valueList = value ?? new ValueList();
                HookItems();
            }
        }

        public DropDownStyle DropDownStyle
        {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public Infragistics.Win.AutoCompleteMode AutoCompleteMode
        {
            get { return autoComplete; }
            set
            {
                autoComplete = value;
                if (combo.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    combo.AutoCompleteSource = AutoCompleteSource.ListItems;
                    combo.AutoCompleteMode = value == Infragistics.Win.AutoCompleteMode.Suggest ? System.Windows.Forms.AutoCompleteMode.Suggest
                        : value == Infragistics.Win.AutoCompleteMode.SuggestAppend ? System.Windows.Forms.AutoCompleteMode.SuggestAppend
                        : System.Windows.Forms.AutoCompleteMode.None;
                }
            }
        }

        private Infragistics.Win.AutoCompleteMode autoComplete;

        public bool LimitToList { get; set; }

        /// <summary>
        /// In this stub, ReadOnly disables the inner ComboBox, so the control also greys out and
        /// cannot take focus; in Infragistics, a read-only combo stays enabled and only refuses
        /// changes.
        /// </summary>
        public bool ReadOnly
        {
            get { return !combo.Enabled; }
            set { combo.Enabled = !value; }
        }

        private string displayMember;
        private string valueMember;

        /// <summary>The property of the DataSource's items shown as text (the items are filled again when it changes).</summary>
        public string DisplayMember
        {
            get { return displayMember; }
            set
            {
                displayMember = value;
                if (dataSource != null)
                    FillFromDataSource();
            }
        }

        /// <summary>The property of the DataSource's items that gives Value (the items are filled again when it changes).</summary>
        public string ValueMember
        {
            get { return valueMember; }
            set
            {
                valueMember = value;
                if (dataSource != null)
                    FillFromDataSource();
            }
        }

        /// <summary>A list (DataTable, list of objects) whose items fill the drop-down by ValueMember/DisplayMember.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                FillFromDataSource();
            }
        }

        public ValueListItem SelectedItem
        {
            get { return combo.SelectedIndex < 0 ? null : Items[combo.SelectedIndex]; }
            set { combo.SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        public int SelectedIndex
        {
            get { return combo.SelectedIndex; }
            set { combo.SelectedIndex = value; }
        }

        /// <summary>The selected item's data value (or the typed text when it matches no item).</summary>
        [Bindable(true)]
        public object Value
        {
            get
            {
                if (combo.SelectedIndex >= 0)
                    return Items[combo.SelectedIndex].DataValue;
                if (combo.DropDownStyle == ComboBoxStyle.DropDown && combo.Text.Length > 0)
                    return combo.Text;
                return null;
            }
            set
            {
                if (Items.Count == 0 && dataSource == null)
                    pendingValue = value;
                ValueListItem item = valueList.FindByDataValue(value);
                if (item != null)
                {
                    combo.SelectedIndex = Items.IndexOf(item);
                }
                else
                {
                    combo.SelectedIndex = -1;
                    if (combo.DropDownStyle == ComboBoxStyle.DropDown)
                        combo.Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
                }
            }
        }

        public override string Text
        {
            get { return combo.Text; }
            set
            {
                int index = combo.FindStringExact(value);
                if (index >= 0)
                    combo.SelectedIndex = index;
                else if (combo.DropDownStyle == ComboBoxStyle.DropDown)
                    combo.Text = value;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            combo.Focus();
        }

        /// <summary>With LimitToList, text that matches no item is refused.</summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (LimitToList && combo.SelectedIndex < 0 && combo.Text.Length > 0)
            {
                int index = combo.FindStringExact(combo.Text);
                if (index >= 0)
                    combo.SelectedIndex = index;
                else
                    e.Cancel = true;
            }
            base.OnValidating(e);
        }

        private void HookItems()
        {
            valueList.ValueListItems.Changed -= Items_Changed;
            valueList.ValueListItems.Changed += Items_Changed;
            FillCombo();
        }

        private void Items_Changed(object sender, EventArgs e)
        {
            FillCombo();
        }

        private void FillCombo()
        {
            object selected = combo.SelectedIndex >= 0 && combo.SelectedIndex < combo.Items.Count ? Value : pendingValue;
            filling = true;
            try
            {
                combo.Items.Clear();
                foreach (ValueListItem item in Items)
                    combo.Items.Add(item.DisplayText);
            }
            finally
            {
                filling = false;
            }
            if (selected != null)
            {
                ValueListItem item = valueList.FindByDataValue(selected);
                if (item != null)
                {
                    pendingValue = null;
                    filling = true;
                    combo.SelectedIndex = Items.IndexOf(item);
                    filling = false;
                }
            }
        }

        private void FillFromDataSource()
        {
            Items.Clear();
            if (dataSource == null)
                return;
            IList list = ListBindingHelper.GetList(dataSource) as IList;
            if (list == null)
                return;
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
            PropertyDescriptor valueProperty = string.IsNullOrEmpty(ValueMember) ? null : properties.Find(ValueMember, true);
            PropertyDescriptor displayProperty = string.IsNullOrEmpty(DisplayMember) ? null : properties.Find(DisplayMember, true);
            List<ValueListItem> items = new List<ValueListItem>();
            foreach (object row in list)
            {
                object dataValue = valueProperty != null ? valueProperty.GetValue(row) : row;
                object display = displayProperty != null ? displayProperty.GetValue(row) : dataValue;
                items.Add(new ValueListItem(dataValue, Convert.ToString(display)));
            }
            Items.AddRange(items.ToArray());
        }
    }

    /// <summary>A check box (a WinForms CheckBox).</summary>
    public class UltraCheckEditor : Control, ISupportInitialize
    {
        private readonly CheckBox check = new CheckBox();

        public UltraCheckEditor()
        {
            check.Dock = DockStyle.Fill;
            check.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, EventArgs.Empty);
            check.Click += (s, e) => OnClick(e);
            Controls.Add(check);
            Size = new Size(120, 20);
        }

        public event EventHandler CheckedChanged;

        [Bindable(true)]
        public bool Checked
        {
            get { return check.Checked; }
            set { check.Checked = value; }
        }

        public override string Text
        {
            get { return check.Text; }
            set { check.Text = value; base.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            check.Focus();
        }
    }
}
