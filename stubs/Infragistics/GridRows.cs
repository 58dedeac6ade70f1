// Stand-in for the Infragistics grid's rows, cells and selection (Infragistics.Win.UltraWinGrid), written for this module.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>The rows of a grid, one for each item of its data source, in the data source's order.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBase grid;

        internal RowsCollection(UltraGridBase grid)
        {
            this.grid = grid;
        }

        public int Count { get { return grid.RowList.Count; } }

        public UltraGridRow this[int index] { get { return grid.RowList[index]; } }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return new List<UltraGridRow>(grid.RowList).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One row: a data source item and its cells.</summary>
    public class UltraGridRow
    {
        private readonly Dictionary<string, UltraGridCell> cells = new Dictionary<string, UltraGridCell>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> unboundValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private bool hidden;

        internal UltraGridRow(UltraGridBand band, object listObject)
        {
            Band = band;
            ListObject = listObject;
            Cells = new CellsCollection(this);
        }

        public UltraGridBand Band { get; }

        /// <summary>The data source item shown by the row (a DataRowView for tables).</summary>
        public object ListObject { get; internal set; }

        /// <summary>The row's place in the grid's rows.</summary>
        public int Index { get; internal set; }

        public CellsCollection Cells { get; }

        internal UltraGridBase Grid { get { return Band.Grid; } }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; Grid?.OnRowChanged(this); }
        }

        /// <summary>
        /// Always false in this stub, whereas in Infragistics a row reports true when the band's
        /// column filter conditions exclude it. Any code that checks this property here treats
        /// every row as passing the filters.
        /// </summary>
        public bool IsFilteredOut { get { return false; } }

        /// <summary>Makes this the active row.</summary>
        public bool Activate()
        {
            if (Grid == null)
                return false;
            Grid.ActiveRowInternal = this;
            return true;
        }

        /// <summary>Commits pending edits of the row to the data source.</summary>
        public bool Update()
        {
            if (Grid == null)
                return false;
            return Grid.CommitRow(this);
        }

        internal UltraGridCell GetCell(UltraGridColumn column)
        {
            UltraGridCell cell;
            if (!cells.TryGetValue(column.Key, out cell) || cell.Column != column)
            {
                cell = new UltraGridCell(this, column);
                cells[column.Key] = cell;
            }
            return cell;
        }

        internal bool TryGetCell(string key, out UltraGridCell cell)
        {
            return cells.TryGetValue(key, out cell);
        }

        /// <summary>Reads a column's value from the data item (or the row itself for an unbound column).</summary>
        internal object GetValue(UltraGridColumn column)
        {
            if (column.Descriptor != null && ListObject != null)
            {
                DataRowView view = ListObject as DataRowView;
                if (view != null)
                {
                    if (view.Row.RowState == DataRowState.Detached && !view.IsNew)
                        return null;
                    return view[column.Descriptor.Name];
                }
                return column.Descriptor.GetValue(ListObject);
            }
            object value;
            return unboundValues.TryGetValue(column.Key, out value) ? value : null;
        }

        /// <summary>Writes a column's value into the data item (or the row itself for an unbound column).</summary>
        internal void SetValue(UltraGridColumn column, object value)
        {
            if (column.Descriptor != null && ListObject != null)
            {
                DataRowView view = ListObject as DataRowView;
                if (view != null)
                {
                    DataColumn dataColumn = view.Row.Table.Columns[column.Descriptor.Name];
                    object stored = ToColumnType(value, dataColumn.DataType, column.Nullable, true);
                    if (view.IsEdit || view.IsNew)
                        view[dataColumn.ColumnName] = stored;
                    else
                        view.Row[dataColumn] = stored;
                    return;
                }
                column.Descriptor.SetValue(ListObject, ToColumnType(value, column.Descriptor.PropertyType, column.Nullable, false));
                return;
            }
            unboundValues[column.Key] = value;
        }

        /// <summary>Converts a value (often text typed in) to a column's type.</summary>
        internal static object ToColumnType(object value, Type type, Nullable nullable, bool forTable)
        {
            Type target = System.Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull || (value is string s && s.Length == 0 && target != typeof(string)))
            {
                if (nullable == Nullable.EmptyString && target == typeof(string))
                    return string.Empty;
                if (forTable)
                    return DBNull.Value;
                return target.IsValueType && target == type ? Activator.CreateInstance(target) : null;
            }
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return Convert.ChangeType(value, target);
            return value;
        }
    }

    /// <summary>The cells of a row by column key or column position.</summary>
    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow row;

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        public UltraGridCell this[int index] { get { return row.GetCell(row.Band.Columns[index]); } }

        public UltraGridCell this[string key] { get { return row.GetCell(row.Band.Columns[key]); } }

        public UltraGridCell this[UltraGridColumn column] { get { return row.GetCell(column); } }

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            List<UltraGridCell> list = new List<UltraGridCell>();
            foreach (UltraGridColumn column in row.Band.Columns)
                list.Add(row.GetCell(column));
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One cell: the value of a column in a row.</summary>
    public class UltraGridCell
    {
        private Appearance appearance;
        private Activation? activation;
        private IValueList valueList;
        private ColumnStyle style;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }

        public UltraGridColumn Column { get; }

        /// <summary>The cell's value as the data source holds it.</summary>
        public object Value
        {
            get { return Row.GetValue(Column); }
            set
            {
                Row.SetValue(Column, value);
                Row.Grid?.OnCellValueSet(this);
            }
        }

        /// <summary>The text the cell shows; while the user types in it, the text typed so far.</summary>
        public string Text
        {
            get
            {
                string editing = Row.Grid?.EditingText(this);
                return editing ?? Column.FormatValue(Value, valueList);
            }
        }

        /// <summary>The cell's own activation, else the column's.</summary>
        public Activation Activation
        {
            get { return activation ?? Column.CellActivation; }
            set { activation = value; Row.Grid?.OnRowChanged(Row); }
        }

        public IValueList ValueList
        {
            get { return valueList ?? Column.ValueList; }
            set { valueList = value; Row.Grid?.OnCellChanged(this); }
        }

        internal IValueList OwnValueList { get { return valueList; } }

        public ColumnStyle Style
        {
            get { return style == ColumnStyle.Default ? Column.Style : style; }
            set { style = value; Row.Grid?.OnCellChanged(this); }
        }

        internal ColumnStyle OwnStyle { get { return style; } }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                {
                    appearance = new Appearance();
                    appearance.Changed += (s, e) => Row.Grid?.OnRowChanged(Row);
                }
                return appearance;
            }
            set
            {
                appearance = value;
                if (value != null)
                    value.Changed += (s, e) => Row.Grid?.OnRowChanged(Row);
                Row.Grid?.OnRowChanged(Row);
            }
        }

        internal Appearance OwnAppearance { get { return appearance; } }

        /// <summary>True while the user edits this cell.</summary>
        public bool IsInEditMode { get { return Row.Grid != null && Row.Grid.IsEditing(this); } }

        /// <summary>Makes this the active cell (and its row the active row).</summary>
        public bool Activate()
        {
            if (Row.Grid == null)
                return false;
            Row.Grid.ActivateCell(this);
            return true;
        }

        /// <summary>Throws away what the user typed in the cell.</summary>
        public void CancelUpdate()
        {
            Row.Grid?.CancelCellEdit(this);
        }
    }

    /// <summary>What is selected in a grid: rows, cells, column headers.</summary>
    public class Selected
    {
        internal Selected(UltraGridBase grid)
        {
            Rows = new SelectedRowsCollection(grid);
            Cells = new SelectedCellsCollection(grid);
            Columns = new SelectedColsCollection();
        }

        public SelectedRowsCollection Rows { get; }
        public SelectedCellsCollection Cells { get; }
        public SelectedColsCollection Columns { get; }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBase grid;

        internal SelectedRowsCollection(UltraGridBase grid)
        {
            this.grid = grid;
        }

        private List<UltraGridRow> Current { get { return grid.SelectedRowList(); } }

        public void Clear()
        {
            grid.ClearSelection();
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return Current.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SelectedCellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridBase grid;

        internal SelectedCellsCollection(UltraGridBase grid)
        {
            this.grid = grid;
        }

        private List<UltraGridCell> Current { get { return grid.SelectedCellList(); } }

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            return Current.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Selected column headers (the stand-in selects cells and rows, never whole columns).</summary>
    public class SelectedColsCollection : IEnumerable<ColumnHeader>
    {
        private readonly List<ColumnHeader> headers = new List<ColumnHeader>();

        public IEnumerator<ColumnHeader> GetEnumerator()
        {
            return headers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
