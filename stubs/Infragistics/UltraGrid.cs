// Stand-in for the Infragistics grid control (Infragistics.Win.UltraWinGrid.UltraGrid), shown on a WinForms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A grid of the data source's rows. Band 0's columns become DataGridView columns (caption, width, hidden,
    /// position, format, alignment, value list as a drop-down, check box, button, activation); the user's edits go
    /// to the data source, and the grid raises its events when the user acts.
    /// </summary>
    public class UltraGrid : UltraGridBase
    {
        private readonly DataGridView view = new DataGridView();
        private readonly Dictionary<string, DataGridViewColumn> viewColumns = new Dictionary<string, DataGridViewColumn>(StringComparer.OrdinalIgnoreCase);
        private Control hookedEditor;
        private bool alreadyAsked;
        private bool refused;
        private object refusedOriginal;
        private bool rowDirty;

        public UltraGrid()
        {
            view.Dock = DockStyle.Fill;
            view.AutoGenerateColumns = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersWidth = 24;
            view.MultiSelect = true;
            view.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            view.BackgroundColor = SystemColors.Window;
            view.DataError += View_DataError;
            view.CellFormatting += View_CellFormatting;
            view.CellBeginEdit += View_CellBeginEdit;
            view.CellValidating += View_CellValidating;
            view.CellValueChanged += View_CellValueChanged;
            view.CurrentCellDirtyStateChanged += View_CurrentCellDirtyStateChanged;
            view.EditingControlShowing += View_EditingControlShowing;
            view.CellContentClick += View_CellContentClick;
            view.CellDoubleClick += View_CellDoubleClick;
            view.CellClick += View_CellClick;
            view.RowValidated += View_RowValidated;
            view.DataBindingComplete += (s, e) => ApplyRowStates();
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyPress += (s, e) => OnKeyPress(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(view);
            Size = new Size(300, 200);
        }

        public event CellEventHandler ClickCellButton;
        public event CellEventHandler CellChange;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler AfterCellListCloseUp;
        public event CellEventHandler AfterCellActivate;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event RowEventHandler AfterRowUpdate;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event ErrorEventHandler Error;

        /// <summary>The DataGridView that shows the grid.</summary>
        public DataGridView View { get { return view; } }

        public UpdateMode UpdateMode { get; set; }

        /// <summary>
        /// RowUpdateCancelAction is only stored and nothing in this grid reads it, unlike
        /// Infragistics, where it decides whether a cancelled row update throws away the row's
        /// edits or keeps them.
        /// </summary>
        public RowUpdateCancelAction RowUpdateCancelAction { get; set; }

        public UltraGridRow ActiveRow
        {
            get { return ActiveRowInternal; }
            set
            {
                // Setting null does nothing in this stub, whereas Infragistics accepts null and
                // leaves the grid with no active row.
                if (value == null)
                    return;
                ActiveRowInternal = value;
            }
        }

        public UltraGridCell ActiveCell
        {
            get
            {
                DataGridViewCell current = view.CurrentCell;
                if (current == null)
                    return null;
                return CellAt(current.RowIndex, current.ColumnIndex);
            }
            set
            {
                if (value != null)
                    ActivateCell(value);
            }
        }

        /// <summary>
        /// Does a grid action: ExitEditMode ends the edit of the current cell; CommitRow also commits the row;
        /// UndoCell throws away the current cell's edit; NextCell moves to the next visible cell.
        /// </summary>
        public bool PerformAction(UltraGridAction action)
        {
            // Apart from UndoCell, NextCell and CommitRow, every action here only ends the current
            // edit, unlike Infragistics, which carries out each action it defines.
            if (action == UltraGridAction.UndoCell)
                return view.IsCurrentCellInEditMode && view.CancelEdit();
            if (action == UltraGridAction.NextCell)
                return MoveToNextCell();
            bool done = view.IsCurrentCellInEditMode ? view.EndEdit() : true;
            if (action == UltraGridAction.CommitRow)
            {
                UltraGridRow row = ActiveRowInternal;
                if (row != null)
                    done = CommitRow(row) && done;
            }
            return done;
        }

        private bool MoveToNextCell()
        {
            DataGridViewCell current = view.CurrentCell;
            if (current == null)
                return false;
            if (view.IsCurrentCellInEditMode && !view.EndEdit())
                return false;
            List<DataGridViewColumn> visible = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in view.Columns)
            {
                if (column.Visible)
                    visible.Add(column);
            }
            visible.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            int place = visible.IndexOf(view.Columns[current.ColumnIndex]);
            int row = current.RowIndex;
            if (place + 1 < visible.Count)
                place++;
            else if (row + 1 < view.Rows.Count)
            {
                row++;
                place = 0;
            }
            else
                return false;
            try
            {
                view.CurrentCell = view.Rows[row].Cells[visible[place].Index];
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        // ---- data to view

        /// <summary>The view lets go of the rows before the source changes (a shorter list must not meet the old current row).</summary>
        internal override void OnDataUnbinding()
        {
            view.DataSource = null;
        }

        internal override void OnDataBound()
        {
            view.DataSource = null;
            BuildViewColumns();
            view.DataSource = DataSource == null ? null : Binding;
            ApplyRowStates();
        }

        internal override void RefreshView()
        {
            if (LayoutSuspended)
                return;
            BuildViewColumns();
            ApplyRowStates();
            view.Invalidate();
        }

        internal override void OnColumnChanged(UltraGridColumn column)
        {
            if (LayoutSuspended)
                return;
            DataGridViewColumn viewColumn;
            if (viewColumns.TryGetValue(column.Key, out viewColumn) && KindOf(column) == viewColumn.GetType())
            {
                ApplyColumn(column, viewColumn);
                ApplyPositions();
            }
            else
            {
                BuildViewColumns();
            }
        }

        internal override void OnRowsChanged()
        {
            view.Invalidate();
        }

        internal override void OnRowChanged(UltraGridRow row)
        {
            if (row.Index >= 0 && row.Index < view.Rows.Count)
            {
                ApplyRowState(row);
                view.InvalidateRow(row.Index);
            }
        }

        internal override void OnCellChanged(UltraGridCell cell)
        {
            ApplyCellKind(cell);
            OnRowChanged(cell.Row);
        }

        internal override void OnCellValueSet(UltraGridCell cell)
        {
            OnRowChanged(cell.Row);
        }

        private static Type KindOf(UltraGridColumn column)
        {
            switch (column.Style)
            {
                case ColumnStyle.CheckBox:
                    return typeof(DataGridViewCheckBoxColumn);
                // An EditButton column becomes a DataGridView button column, so the whole cell is
                // a button and its text cannot be typed, unlike Infragistics, where EditButton
                // gives editable text with a small button beside it.
                case ColumnStyle.EditButton:
                    return typeof(DataGridViewButtonColumn);
                // DropDown, DropDownList and DropDownValidate all give the same DataGridView combo
                // column, where the user can only pick a listed item, unlike Infragistics, whose
                // DropDown style also takes typed text and whose DropDownValidate checks typed
                // text against the list.
                case ColumnStyle.DropDown:
                case ColumnStyle.DropDownList:
                case ColumnStyle.DropDownValidate:
                    return column.ValueList != null ? typeof(DataGridViewComboBoxColumn) : typeof(DataGridViewTextBoxColumn);
            }
            if (column.ValueList != null)
                return typeof(DataGridViewComboBoxColumn);
            Type type = System.Nullable.GetUnderlyingType(column.DataType) ?? column.DataType;
            if (type == typeof(bool) && column.Style == ColumnStyle.Default)
                return typeof(DataGridViewCheckBoxColumn);
            return typeof(DataGridViewTextBoxColumn);
        }

        /// <summary>Makes one DataGridView column for each column of band 0.</summary>
        private void BuildViewColumns()
        {
            if (view.IsCurrentCellInEditMode)
                view.EndEdit();
            view.Columns.Clear();
            viewColumns.Clear();
            // Only band 0 gets columns and the view shows no child rows, unlike Infragistics,
            // which shows the rows of child bands under their parent rows.
            foreach (UltraGridColumn column in DisplayOrder())
            {
                DataGridViewColumn viewColumn = (DataGridViewColumn)Activator.CreateInstance(KindOf(column));
                viewColumn.Name = column.Key;
                if (column.Descriptor != null)
                    viewColumn.DataPropertyName = column.Descriptor.Name;
                if (viewColumn is DataGridViewButtonColumn button)
                    button.UseColumnTextForButtonValue = false;
                if (viewColumn is DataGridViewCheckBoxColumn check && (System.Nullable.GetUnderlyingType(column.DataType) ?? column.DataType) != typeof(bool))
                    check.CellTemplate = new NumberCheckBoxCell();
                ApplyColumn(column, viewColumn);
                view.Columns.Add(viewColumn);
                viewColumns[column.Key] = viewColumn;
            }
            ApplyLayout();
            ApplyPositions();
        }

        /// <summary>Copies a column's settings onto its DataGridView column.</summary>
        private void ApplyColumn(UltraGridColumn column, DataGridViewColumn viewColumn)
        {
            viewColumn.HeaderText = column.Header.Caption;
            viewColumn.Visible = !column.Hidden;
            if (column.Width > 0)
                viewColumn.Width = column.Width;
            viewColumn.Frozen = column.Header.Fixed;
            viewColumn.ReadOnly = column.CellActivation != Activation.AllowEdit || !Updatable(column);
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            if (!string.IsNullOrEmpty(column.Format))
                style.Format = column.Format;
            style.DataSourceNullValue = column.Nullable == Nullable.EmptyString ? (object)string.Empty : DBNull.Value;
            if (column.HasCellAppearance)
                column.CellAppearance.ApplyTo(style);
            if (column.CellActivation == Activation.Disabled)
                style.ForeColor = SystemColors.GrayText;
            viewColumn.DefaultCellStyle = style;
            HeaderClickAction click = DisplayLayout.Override.HeaderClickAction;
            // Sorting here is done by the data source through the binding and is turned off when
            // the source cannot sort, unlike Infragistics, which sorts the rows itself whatever
            // the source supports.
            viewColumn.SortMode = click == HeaderClickAction.Select || column.Descriptor == null || !Binding.SupportsSorting
                ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
            DataGridViewComboBoxColumn combo = viewColumn as DataGridViewComboBoxColumn;
            if (combo != null)
            {
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                combo.FlatStyle = FlatStyle.Standard;
                combo.ValueMember = "Value";
                combo.DisplayMember = "Text";
                FillCombo(combo.Items, column.ValueList, column.DataType);
            }
        }

        /// <summary>A check box on a number: non-zero shows checked; a click writes true or false, which the data stores as 1 or 0.</summary>
        private sealed class NumberCheckBoxCell : DataGridViewCheckBoxCell
        {
            protected override object GetValue(int rowIndex)
            {
                object value = base.GetValue(rowIndex);
                return value == null || value is DBNull ? value : (object)(Convert.ToDecimal(value) != 0);
            }
        }

        private bool Updatable(UltraGridColumn column)
        {
            return column.Band.Resolve(o => o.AllowUpdate) != DefaultableBoolean.False;
        }

        /// <summary>A drop-down's items are the value list's, with values in the column's type so they match the data.</summary>
        private static void FillCombo(System.Collections.IList items, IValueList list, Type dataType)
        {
            items.Clear();
            foreach (ValueListItem item in list.GetItems())
                items.Add(new ComboChoice(item, dataType));
        }

        /// <summary>One drop-down choice; it shows the item's text and compares equal to its value.</summary>
        private sealed class ComboChoice
        {
            private readonly object value;
            private readonly string text;

            public ComboChoice(ValueListItem item, Type dataType)
            {
                text = item.DisplayText;
                value = item.DataValue;
                Type target = System.Nullable.GetUnderlyingType(dataType) ?? dataType;
                if (value != null && target != typeof(object) && !target.IsInstanceOfType(value))
                {
                    try
                    {
                        value = UltraGridRow.ToColumnType(value, target, Nullable.Automatic, false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public object Value { get { return value; } }

            public string Text { get { return text; } }

            public override string ToString()
            {
                return text;
            }
        }

        private void ApplyLayout()
        {
            UltraGridOverride over = DisplayLayout.Override;
            view.RowHeadersVisible = over.RowSelectors != DefaultableBoolean.False;
            view.AllowUserToDeleteRows = over.AllowDelete == DefaultableBoolean.True;
            // The view never offers a row for adding a new record, unlike Infragistics, which can
            // show a template add-row for the user to fill in.
            view.AllowUserToAddRows = false;
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle(view.DefaultCellStyle);
            if (over.Has("Cell")) over.CellAppearance.ApplyTo(cellStyle);
            if (over.Has("Row")) over.RowAppearance.ApplyTo(cellStyle);
            view.DefaultCellStyle = cellStyle;
            if (over.Has("Header"))
            {
                DataGridViewCellStyle headerStyle = new DataGridViewCellStyle(view.ColumnHeadersDefaultCellStyle);
                over.HeaderAppearance.ApplyTo(headerStyle);
                view.ColumnHeadersDefaultCellStyle = headerStyle;
            }
            if (!DisplayLayout.Appearance.BackColor.IsEmpty)
                view.BackgroundColor = DisplayLayout.Appearance.BackColor;
            bool rowSelect = over.CellClickAction == CellClickAction.RowSelect;
            view.SelectionMode = rowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            // SelectType.None still lets one row be selected here, unlike Infragistics, where None
            // allows no row selection at all.
            view.MultiSelect = over.SelectTypeRow != SelectType.Single && over.SelectTypeRow != SelectType.None;
            view.EditMode = over.CellClickAction == CellClickAction.Edit || over.CellClickAction == CellClickAction.EditAndSelectText
                ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2;
            switch (DisplayLayout.AutoFitStyle)
            {
                case AutoFitStyle.ResizeAllColumns:
                    view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    break;
                default:
                    view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    break;
            }
        }

        /// <summary>Band 0's columns by their headers' visible positions (a position set by code first on a tie).</summary>
        private List<UltraGridColumn> DisplayOrder()
        {
            List<UltraGridColumn> ordered = new List<UltraGridColumn>(DisplayLayout.Bands[0].Columns);
            ordered.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
                ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition)
                : a.Header.PositionSet != b.Header.PositionSet ? (a.Header.PositionSet ? -1 : 1)
                : a.Index.CompareTo(b.Index));
            return ordered;
        }

        /// <summary>Keeps the DataGridView's columns in display order; with ExtendLastColumn the last one fills.</summary>
        private void ApplyPositions()
        {
            int position = 0;
            DataGridViewColumn last = null;
            foreach (UltraGridColumn column in DisplayOrder())
            {
                DataGridViewColumn viewColumn;
                if (!viewColumns.TryGetValue(column.Key, out viewColumn))
                    continue;
                if (viewColumn.Index != position)
                {
                    BuildViewColumns();
                    return;
                }
                position++;
                if (viewColumn.Visible)
                    last = viewColumn;
                if (DisplayLayout.AutoFitStyle != AutoFitStyle.ResizeAllColumns)
                    viewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            }
            if (last != null && DisplayLayout.AutoFitStyle == AutoFitStyle.ExtendLastColumn)
                last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>Hidden rows and per-cell drop-downs/styles, row by row.</summary>
        private void ApplyRowStates()
        {
            if (DataSource == null)
                return;
            foreach (UltraGridRow row in Rows)
            {
                if (row.Index < view.Rows.Count)
                    ApplyRowState(row);
            }
        }

        private void ApplyRowState(UltraGridRow row)
        {
            if (row.Index >= view.Rows.Count)
                return;
            DataGridViewRow viewRow = view.Rows[row.Index];
            if (viewRow.Visible == row.Hidden)
            {
                try
                {
                    if (row.Hidden && view.CurrentCell != null && view.CurrentCell.RowIndex == row.Index)
                        view.CurrentCell = null;
                    viewRow.Visible = !row.Hidden;
                }
                catch (InvalidOperationException)
                {
                }
            }
            foreach (UltraGridColumn column in row.Band.Columns)
            {
                UltraGridCell cell;
                if (row.TryGetCell(column.Key, out cell) && (cell.OwnValueList != null || cell.OwnStyle != ColumnStyle.Default))
                    ApplyCellKind(cell);
            }
        }

        /// <summary>A cell with its own value list or style gets a DataGridView cell of that kind.</summary>
        private void ApplyCellKind(UltraGridCell cell)
        {
            DataGridViewColumn viewColumn;
            if (cell.Row.Index >= view.Rows.Count || !viewColumns.TryGetValue(cell.Column.Key, out viewColumn))
                return;
            DataGridViewRow viewRow = view.Rows[cell.Row.Index];
            DataGridViewCell current = viewRow.Cells[viewColumn.Index];
            DataGridViewCell wanted = null;
            IValueList list = cell.ValueList;
            ColumnStyle style = cell.Style;
            if (list != null && style != ColumnStyle.EditButton && style != ColumnStyle.CheckBox)
            {
                DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                combo.ValueMember = "Value";
                combo.DisplayMember = "Text";
                FillCombo(combo.Items, list, cell.Column.DataType);
                wanted = combo;
            }
            else if (style == ColumnStyle.EditButton && !(current is DataGridViewButtonCell))
                wanted = new DataGridViewButtonCell();
            else if (style == ColumnStyle.CheckBox && !(current is DataGridViewCheckBoxCell))
                wanted = new DataGridViewCheckBoxCell();
            else if (list == null && current is DataGridViewComboBoxCell)
                wanted = new DataGridViewTextBoxCell();
            if (wanted == null)
                return;
            try
            {
                if (view.CurrentCell == current && view.IsCurrentCellInEditMode)
                    view.EndEdit();
                viewRow.Cells[viewColumn.Index] = wanted;
                // Mono inserts the new cell instead of replacing the old one: the old one goes.
                if (viewRow.Cells.Count > view.Columns.Count)
                    viewRow.Cells.RemoveAt(viewColumn.Index + 1);
            }
            catch (Exception)
            {
            }
        }

        // ---- view to data and events

        private UltraGridCell CellAt(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= Rows.Count || columnIndex >= view.Columns.Count)
                return null;
            UltraGridColumn column = DisplayLayout.Bands[0].Columns.Find(view.Columns[columnIndex].Name);
            return column == null ? null : Rows[rowIndex].Cells[column];
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
                return;
            if (cell.Column.Descriptor == null && !(view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                object value = cell.Value;
                if (!(view.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell))
                {
                    e.Value = cell.Column.FormatValue(value, cell.OwnValueList);
                    e.FormattingApplied = true;
                }
                else
                {
                    e.Value = value;
                }
            }
            else if (view.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell)
            {
                e.Value = cell.Text;
                e.FormattingApplied = true;
            }
            else if (view.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell && !(e.Value is string))
            {
                e.Value = cell.Column.FormatValue(e.Value, cell.OwnValueList);
                e.FormattingApplied = true;
            }
            Appearance own = cell.OwnAppearance;
            if (own != null)
                own.ApplyTo(e.CellStyle);
            if (cell.Activation == Activation.Disabled)
                e.CellStyle.ForeColor = SystemColors.GrayText;
        }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && (cell.Activation != Activation.AllowEdit || !Updatable(cell.Column)))
                e.Cancel = true;
        }

        /// <summary>The value the user typed, in the column's type (null when it cannot be read).</summary>
        private object TypedValue(UltraGridCell cell, object formatted, out bool ok)
        {
            ok = true;
            if (formatted is ComboChoice choice)
                return choice.Value;
            DataGridViewCell viewCell = view.Rows[cell.Row.Index].Cells[view.Columns[cell.Column.Key].Index];
            if (viewCell is DataGridViewComboBoxCell)
            {
                foreach (object item in ((DataGridViewComboBoxCell)viewCell).Items)
                {
                    if (item is ComboChoice c && c.ToString() == Convert.ToString(formatted))
                        return c.Value;
                }
            }
            try
            {
                return UltraGridRow.ToColumnType(formatted, cell.Column.DataType, cell.Column.Nullable, false);
            }
            catch (Exception)
            {
                ok = false;
                return formatted;
            }
        }

        /// <summary>The user ends editing a cell: BeforeCellUpdate may refuse the typed value, which then goes back.</summary>
        private void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null || !view.IsCurrentCellInEditMode || alreadyAsked)
                return;
            DataGridViewCell viewCell = view.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (viewCell is DataGridViewCheckBoxCell || viewCell is DataGridViewComboBoxCell)
                return;
            string typed = Convert.ToString(e.FormattedValue);
            string before = Convert.ToString(viewCell.FormattedValue);
            if (typed == before)
                return;
            if (!AskBeforeUpdate(cell, e.FormattedValue))
            {
                refused = true;
                refusedOriginal = cell.Value;
            }
        }

        /// <summary>Raises BeforeCellUpdate; false when a handler or the column's range refused the value.</summary>
        private bool AskBeforeUpdate(UltraGridCell cell, object formatted)
        {
            bool ok;
            object newValue = TypedValue(cell, formatted, out ok);
            if (ok && newValue is IComparable comparable && newValue != null)
            {
                try
                {
                    if (cell.Column.MinValue != null && comparable.CompareTo(Convert.ChangeType(cell.Column.MinValue, newValue.GetType())) < 0)
                        ok = false;
                    if (cell.Column.MaxValue != null && comparable.CompareTo(Convert.ChangeType(cell.Column.MaxValue, newValue.GetType())) > 0)
                        ok = false;
                }
                catch (Exception)
                {
                }
            }
            if (!ok)
            {
                Error?.Invoke(this, new ErrorEventArgs(null, "Invalid value: " + formatted));
                return false;
            }
            BeforeCellUpdateEventArgs args = new BeforeCellUpdateEventArgs(cell, newValue);
            BeforeCellUpdate?.Invoke(this, args);
            return !args.Cancel;
        }

        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
                return;
            if (refused)
            {
                refused = false;
                cell.Row.SetValue(cell.Column, refusedOriginal);
                view.InvalidateRow(e.RowIndex);
                return;
            }
            if (!alreadyAsked && view.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)
            {
                object now = cell.Value;
                if (!AskBeforeUpdate(cell, now))
                {
                    alreadyAsked = true;
                    cell.Row.SetValue(cell.Column, now is bool ? (object)!(bool)now : null);
                    alreadyAsked = false;
                    view.InvalidateRow(e.RowIndex);
                    return;
                }
            }
            if (cell.Column.Descriptor == null)
            {
                object pushed = view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                bool ok;
                cell.Row.SetValue(cell.Column, TypedValue(cell, pushed, out ok));
            }
            rowDirty = true;
            if (UpdateMode == UpdateMode.OnCellChange)
                CommitRow(cell.Row);
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
        }

        /// <summary>A check box or drop-down choice is taken at once, as a click changes it.</summary>
        private void View_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (!view.IsCurrentCellDirty || view.CurrentCell == null)
                return;
            if (view.CurrentCell is DataGridViewCheckBoxCell)
            {
                UltraGridCell cell = CellAt(view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex);
                if (cell == null)
                    return;
                CellChange?.Invoke(this, new CellEventArgs(cell));
                if (AskBeforeUpdate(cell, view.CurrentCell.EditedFormattedValue))
                {
                    alreadyAsked = true;
                    view.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    alreadyAsked = false;
                }
                else
                    view.CancelEdit();
            }
        }

        private void View_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (hookedEditor != null)
            {
                hookedEditor.TextChanged -= Editor_TextChanged;
                if (hookedEditor is ComboBox oldCombo)
                {
                    oldCombo.SelectionChangeCommitted -= Editor_SelectionCommitted;
                    oldCombo.DropDownClosed -= Editor_DropDownClosed;
                }
            }
            hookedEditor = e.Control;
            if (hookedEditor is ComboBox combo)
            {
                combo.SelectionChangeCommitted += Editor_SelectionCommitted;
                combo.DropDownClosed += Editor_DropDownClosed;
            }
            else if (hookedEditor != null)
            {
                hookedEditor.TextChanged += Editor_TextChanged;
            }
        }

        private UltraGridCell CurrentUltraCell()
        {
            return view.CurrentCell == null ? null : CellAt(view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex);
        }

        private void Editor_TextChanged(object sender, EventArgs e)
        {
            UltraGridCell cell = CurrentUltraCell();
            if (cell != null && view.IsCurrentCellInEditMode)
                CellChange?.Invoke(this, new CellEventArgs(cell));
        }

        /// <summary>A drop-down pick goes to the data at once (BeforeCellUpdate may refuse it), then AfterCellUpdate.</summary>
        private void Editor_SelectionCommitted(object sender, EventArgs e)
        {
            UltraGridCell cell = CurrentUltraCell();
            ComboChoice choice = ((ComboBox)sender).SelectedItem as ComboChoice;
            if (cell == null || choice == null)
                return;
            CellChange?.Invoke(this, new CellEventArgs(cell));
            if (!AskBeforeUpdate(cell, choice))
            {
                view.CancelEdit();
                return;
            }
            alreadyAsked = true;
            try
            {
                view.CancelEdit();
                view.EndEdit();
                cell.Row.SetValue(cell.Column, choice.Value);
            }
            finally
            {
                alreadyAsked = false;
            }
            rowDirty = true;
            view.InvalidateRow(cell.Row.Index);
            if (UpdateMode == UpdateMode.OnCellChange)
                CommitRow(cell.Row);
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
        }

        private void Editor_DropDownClosed(object sender, EventArgs e)
        {
            UltraGridCell cell = CurrentUltraCell();
            if (cell != null)
                AfterCellListCloseUp?.Invoke(this, new CellEventArgs(cell));
        }

        private void View_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (view.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell)
            {
                UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
                if (cell != null)
                    ClickCellButton?.Invoke(this, new CellEventArgs(cell));
            }
        }

        private void View_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            // AfterCellActivate is raised here only by a mouse click, even on a cell that is
            // already active, unlike Infragistics, which raises it whenever the active cell
            // changes, by keyboard or by code too.
            if (cell != null)
                AfterCellActivate?.Invoke(this, new CellEventArgs(cell));
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count)
                DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(Rows[e.RowIndex]));
        }

        private void View_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!rowDirty || e.RowIndex < 0 || e.RowIndex >= Rows.Count)
                return;
            rowDirty = false;
            UltraGridRow row = Rows[e.RowIndex];
            if (UpdateMode != UpdateMode.OnUpdate)
                CommitRow(row);
        }

        internal override bool CommitRow(UltraGridRow row)
        {
            if (view.IsCurrentCellInEditMode && view.CurrentCell != null && view.CurrentCell.RowIndex == row.Index)
                view.EndEdit();
            bool done = base.CommitRow(row);
            rowDirty = false;
            AfterRowUpdate?.Invoke(this, new RowEventArgs(row));
            return done;
        }

        private void View_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // No dialog is ever shown in this stub and only the Error event hears of the failure,
            // unlike Infragistics, which shows a data error in a message box unless the Error
            // handler cancels it.
            e.ThrowException = false;
            if ((e.Context & DataGridViewDataErrorContexts.Display) != 0 || (e.Context & DataGridViewDataErrorContexts.Formatting) != 0)
                return;
            ErrorEventArgs args = new ErrorEventArgs(e.Exception, e.Exception == null ? "Data error" : e.Exception.Message);
            Error?.Invoke(this, args);
            e.Cancel = true;
        }

        // ---- selection and activation

        internal override void ClearSelection()
        {
            view.ClearSelection();
        }

        internal override List<UltraGridRow> SelectedRowList()
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (DataGridViewRow viewRow in view.SelectedRows)
            {
                if (viewRow.Index >= 0 && viewRow.Index < Rows.Count)
                    rows.Add(Rows[viewRow.Index]);
            }
            rows.Sort((a, b) => a.Index.CompareTo(b.Index));
            return rows;
        }

        internal override List<UltraGridCell> SelectedCellList()
        {
            List<UltraGridCell> cells = new List<UltraGridCell>();
            foreach (DataGridViewCell viewCell in view.SelectedCells)
            {
                UltraGridCell cell = CellAt(viewCell.RowIndex, viewCell.ColumnIndex);
                if (cell != null)
                    cells.Add(cell);
            }
            return cells;
        }

        internal override void ActivateCell(UltraGridCell cell)
        {
            DataGridViewColumn viewColumn;
            if (cell.Row.Index < view.Rows.Count && viewColumns.TryGetValue(cell.Column.Key, out viewColumn) && viewColumn.Visible)
            {
                try
                {
                    view.CurrentCell = view.Rows[cell.Row.Index].Cells[viewColumn.Index];
                    return;
                }
                catch (InvalidOperationException)
                {
                }
            }
            base.ActivateCell(cell);
        }

        internal override void CancelCellEdit(UltraGridCell cell)
        {
            if (IsEditing(cell))
            {
                view.CancelEdit();
                view.EndEdit();
            }
        }

        internal override string EditingText(UltraGridCell cell)
        {
            if (!IsEditing(cell) || view.EditingControl == null)
                return null;
            return view.EditingControl.Text;
        }

        internal override bool IsEditing(UltraGridCell cell)
        {
            DataGridViewCell current = view.CurrentCell;
            return current != null && view.IsCurrentCellInEditMode && current.RowIndex == cell.Row.Index
                && view.Columns[current.ColumnIndex].Name == cell.Column.Key;
        }
    }
}
