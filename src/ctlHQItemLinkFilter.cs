/*
 * Builds one filter row for each column of a table and turns the filled-in rows into query
 * conditions. Init must run first: it sets the table and fills two lists that stay parallel to the
 * table's columns, so index i in _operators, _values and Columns names the same row. Apply reads
 * all three by that index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MELDADEX.APP.DB;

namespace MELDADEX.RMS.Forms
{
    /// <summary>
    /// Second step of the HQ item link wizard: one line per column of the table, with an operator and a value.
    /// Apply adds a condition to the query for each line whose value is filled in.
    /// </summary>
    public class ctlHQItemLinkFilter : UserControl
    {
        private ModuleContext CTX;
        private readonly List<ComboBox> _operators = new List<ComboBox>();
        private readonly List<TextBox> _values = new List<TextBox>();
        private rrTable _table;

        public void Init(ModuleContext context, rrTable table)
        {
            CTX = context;
            _table = table;
            // Clearing the controls and both lists lets Init run again on another table without
            // leaving old rows whose indexes no longer match its columns.
            Controls.Clear();
            _operators.Clear();
            _values.Clear();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                var label = new Label { Text = table.Columns[i].Caption };
                label.SetBounds(16, 16 + i * 28, 140, 24);
                var oper = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                oper.Items.AddRange(new object[] { rrFilterComparisionOperator.Equal, rrFilterComparisionOperator.NotEqual,
                    rrFilterComparisionOperator.Greater, rrFilterComparisionOperator.Less, rrFilterComparisionOperator.Like });
                // Equal is preselected, so a row where only the value is filled in filters for
                // equality.
                oper.SelectedIndex = 0;
                oper.SetBounds(160, 16 + i * 28, 100, 24);
                var value = new TextBox();
                value.SetBounds(264, 16 + i * 28, 160, 24);
                Controls.AddRange(new Control[] { label, oper, value });
                _operators.Add(oper);
                _values.Add(value);
            }
        }

        public void Apply(rrTableQuery query)
        {
            for (int i = 0; i < _values.Count; i++)
            {
                string text = _values[i].Text.Trim();
                // Blank or whitespace-only values add no condition, so an untouched form adds none
                // at all.
                if (text.Length == 0)
                    continue;
                rrTableColumn column = _table.Columns[i];
                object value = text;
                // The text is parsed by the column's type so that conditions compare typed values,
                // and String columns keep the trimmed text. Text that does not parse makes the
                // Convert call throw, and the conditions of earlier rows stay added.
                switch (column.Type)
                {
                    case rrTableColumnType.Integer: value = Convert.ToInt32(text); break;
                    case rrTableColumnType.Decimal: value = Convert.ToDecimal(text); break;
                    case rrTableColumnType.Boolean: value = Convert.ToBoolean(text); break;
                    case rrTableColumnType.DateTime: value = Convert.ToDateTime(text); break;
                }
                query.Filters.Add(new rrFilterCondition(column, (rrFilterComparisionOperator)_operators[i].SelectedItem, value));
            }
        }
    }
}
