// Stand-in for the Infragistics multi-column combo and grid drop-down (Infragistics.Win.UltraWinGrid.UltraCombo/UltraDropDown).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A drop-down of the data source's rows (a WinForms ComboBox showing DisplayMember); the pick is SelectedRow.</summary>
    public class UltraCombo : UltraGridBase
    {
        /// <summary>
        /// A plain WinForms ComboBox stands in here, so each row shows as a single line of text,
        /// unlike Infragistics, whose drop-down is a grid with a column for each field.
        /// </summary>
        private readonly ComboBox combo = new ComboBox();

        public UltraCombo()
        {
            combo.Dock = DockStyle.Fill;
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            combo.TextChanged += (s, e) => OnTextChanged(e);
            combo.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(combo);
            Size = new Size(150, 21);
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        /// <summary>
        /// LimitToList is only stored and nothing reads it, so any text can be typed, unlike
        /// Infragistics, where it stops the combo from accepting text that is not in the list.
        /// </summary>
        public bool LimitToList { get; set; }

        public UltraComboStyle DropDownStyle
        {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown; }
            set { combo.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>The row picked in the drop-down, or null.</summary>
        public UltraGridRow SelectedRow
        {
            get { return combo.SelectedIndex >= 0 && combo.SelectedIndex < Rows.Count ? Rows[combo.SelectedIndex] : null; }
            set { combo.SelectedIndex = value == null ? -1 : value.Index; }
        }

        public override string Text
        {
            get { return combo.Text; }
            set { combo.Text = value; }
        }

        internal override void OnDataBound()
        {
            FillItems();
        }

        internal override void OnRowsChanged()
        {
            FillItems();
        }

        internal override void RefreshView()
        {
            FillItems();
        }

        private void FillItems()
        {
            int selected = combo.SelectedIndex;
            combo.Items.Clear();
            foreach (UltraGridRow row in Rows)
                combo.Items.Add(RowText(row));
            if (selected < combo.Items.Count)
                combo.SelectedIndex = selected;
        }

        private string RowText(UltraGridRow row)
        {
            string member = string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember;
            if (!string.IsNullOrEmpty(member) && row.Band.Columns.Exists(member))
                return row.Cells[member].Text;
            return Convert.ToString(row.ListObject);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            combo.Focus();
        }
    }

    /// <summary>A drop-down for grid cells: its rows give the values (ValueMember) and texts (DisplayMember).</summary>
    public class UltraDropDown : UltraGridBase, IValueList
    {
        public UltraDropDown()
        {
            Visible = false;
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        public IEnumerable<ValueListItem> GetItems()
        {
            List<ValueListItem> items = new List<ValueListItem>();
            foreach (UltraGridRow row in Rows)
            {
                object value = string.IsNullOrEmpty(ValueMember) ? row.ListObject : row.Cells[ValueMember].Value;
                string member = string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember;
                string text = string.IsNullOrEmpty(member) ? Convert.ToString(value) : row.Cells[member].Text;
                items.Add(new ValueListItem(value, text));
            }
            return items;
        }
    }
}
