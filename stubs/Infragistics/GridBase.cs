// Stand-in for the data side shared by the Infragistics grid, combo and drop-down (Infragistics.Win.UltraWinGrid).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The data side of a grid-like control: it binds a data source through a BindingSource, makes band 0's
    /// columns from the source's properties, raises InitializeLayout, and keeps one UltraGridRow per item.
    /// The visible side (a DataGridView, a ComboBox, nothing) is the subclass's.
    /// </summary>
    public abstract class UltraGridBase : Control, ISupportInitialize
    {
        private readonly BindingSource binding = new BindingSource();
        private readonly Dictionary<object, UltraGridRow> rowCache = new Dictionary<object, UltraGridRow>();
        private List<UltraGridRow> rowList;
        private object dataSource;
        private string dataMember = string.Empty;
        private bool initializing;
        private bool bindPending;
        private int layoutSuspended;
        private bool rebinding;

        protected UltraGridBase()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            binding.ListChanged += Binding_ListChanged;
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;

        public UltraGridLayout DisplayLayout { get; }

        public RowsCollection Rows { get; }

        public Selected Selected { get; }

        /// <summary>The BindingSource the view binds to (its position is the active row).</summary>
        internal BindingSource Binding { get { return binding; } }

        public object DataSource
        {
            get { return dataSource; }
            set { SetDataBinding(value, dataMember); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { SetDataBinding(dataSource, value); }
        }

        /// <summary>Binds to a data source (and member of it, such as a DataSet table name).</summary>
        private void SetDataBinding(object source, string member)
        {
            // This stub reaches this only through the DataSource and DataMember setters, each of
            // which passes the other stored value. The real grid also has a public
            // SetDataBinding(dataSource, dataMember) that sets both at once.
            dataSource = source;
            dataMember = member ?? string.Empty;
            if (initializing)
                bindPending = true;
            else
                Bind();
        }

        /// <summary>Binds again to the current data source.</summary>
        public void DataBind()
        {
            Bind();
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            if (bindPending)
            {
                bindPending = false;
                Bind();
            }
            else
            {
                RefreshView();
            }
        }

        /// <summary>The rows in data source order, reusing the row object of each item.</summary>
        internal List<UltraGridRow> RowList
        {
            get
            {
                if (rowList == null)
                    BuildRows();
                return rowList;
            }
        }

        private void Bind()
        {
            OnDataUnbinding();
            layoutSuspended++;
            try
            {
                rowCache.Clear();
                rowList = null;
                binding.RaiseListChangedEvents = false;
                rebinding = true;
                if (dataSource == null)
                {
                    binding.DataSource = null;
                }
                else
                {
                    binding.DataMember = string.Empty;
                    binding.DataSource = dataSource;
                    if (!string.IsNullOrEmpty(dataMember))
                        binding.DataMember = dataMember;
                }
                binding.RaiseListChangedEvents = true;
                rebinding = false;

                MakeColumns();
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            }
            finally
            {
                rebinding = false;
                layoutSuspended--;
            }
            OnDataBound();
            ApplySort();
            BuildRows();
        }

        /// <summary>Band 0 gets one column for each property of the items; designer and code columns stay.</summary>
        private void MakeColumns()
        {
            UltraGridBand band = DisplayLayout.Bands[0];
            PropertyDescriptorCollection properties = dataSource == null ? new PropertyDescriptorCollection(null) : binding.GetItemProperties(null);
            foreach (UltraGridColumn column in new List<UltraGridColumn>(band.Columns))
            {
                column.Descriptor = null;
                if (column.FromData && properties.Find(column.Key, true) == null)
                    band.Columns.Remove(column);
            }
            foreach (PropertyDescriptor property in properties)
            {
                // A property whose type is a list (other than byte[]) gets no column and no child
                // band here, so only band 0 is ever filled from data. The real grid shows such
                // child lists and relations as child bands.
                if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[]))
                    continue;
                UltraGridColumn column = band.Columns.Find(property.Name);
                if (column == null)
                {
                    column = new UltraGridColumn(property.Name);
                    column.FromData = true;
                    band.Columns.Insert(column);
                }
                column.Descriptor = property;
            }
        }

        private void BuildRows()
        {
            List<UltraGridRow> list = new List<UltraGridRow>();
            List<UltraGridRow> created = new List<UltraGridRow>();
            if (dataSource != null)
            {
                UltraGridBand band = DisplayLayout.Bands[0];
                IList items = binding.List;
                for (int i = 0; i < items.Count; i++)
                {
                    object item = items[i];
                    object key = ItemKey(item);
                    UltraGridRow row;
                    if (!rowCache.TryGetValue(key, out row))
                    {
                        row = new UltraGridRow(band, item);
                        rowCache[key] = row;
                        created.Add(row);
                    }
                    row.ListObject = item;
                    row.Index = i;
                    list.Add(row);
                }
            }
            rowList = list;
            foreach (UltraGridRow row in created)
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, false));
        }

        private static object ItemKey(object item)
        {
            DataRowView view = item as DataRowView;
            return view != null ? view.Row : item;
        }

        private void Binding_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (rebinding)
                return;
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                // The source's items changed kind (a BindingSource given its list later): the columns follow.
                if (!initializing)
                    Bind();
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
                PruneCache();
            rowList = null;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < RowList.Count)
            {
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(RowList[e.NewIndex], true));
            }
            else
            {
                BuildRows();
            }
            OnRowsChanged();
        }

        private void PruneCache()
        {
            foreach (object key in new List<object>(rowCache.Keys))
            {
                DataRow dataRow = key as DataRow;
                if (dataRow != null && (dataRow.RowState == DataRowState.Deleted || dataRow.RowState == DataRowState.Detached))
                    rowCache.Remove(key);
            }
            if (binding.List != null && !(binding.List is DataView))
            {
                HashSet<object> present = new HashSet<object>();
                foreach (object item in binding.List)
                    present.Add(item);
                foreach (object key in new List<object>(rowCache.Keys))
                {
                    if (!(key is DataRow) && !present.Contains(key))
                        rowCache.Remove(key);
                }
            }
        }

        /// <summary>The row at the binding's current position, or null.</summary>
        internal UltraGridRow ActiveRowInternal
        {
            get
            {
                if (dataSource == null || binding.Count == 0 || binding.Position < 0 || binding.Position >= RowList.Count)
                    return null;
                return RowList[binding.Position];
            }
            set
            {
                if (value != null && value.Index >= 0 && value.Index < binding.Count)
                    binding.Position = value.Index;
            }
        }

        /// <summary>Sorts the data by band 0's sorted columns, where the source can sort.</summary>
        internal void ApplySort()
        {
            // The real grid sorts its own rows and leaves the data source's order as it is. This
            // stub writes the sort string into the DataView or BindingSource instead, so a source
            // that cannot sort stays unsorted, and anything else bound to that view sees the new
            // order too.
            if (dataSource == null || !binding.SupportsSorting)
                return;
            List<string> parts = new List<string>();
            foreach (UltraGridColumn column in DisplayLayout.Bands[0].SortedColumns)
            {
                if (column.Descriptor != null)
                    parts.Add(column.Descriptor.Name + (column.SortDescending ? " DESC" : " ASC"));
            }
            if (parts.Count == 0)
                return;
            string sort = string.Join(", ", parts.ToArray());
            DataView view = binding.List as DataView;
            if (view != null)
                view.Sort = sort;
            else
                binding.Sort = sort;
        }

        /// <summary>Commits the row's pending edit to the data source.</summary>
        internal virtual bool CommitRow(UltraGridRow row)
        {
            IEditableObject editable = row.ListObject as IEditableObject;
            DataRowView view = row.ListObject as DataRowView;
            if (view != null && !(view.IsEdit || view.IsNew))
                return true;
            if (editable != null)
                editable.EndEdit();
            return true;
        }

        internal bool LayoutSuspended { get { return layoutSuspended > 0 || initializing; } }

        // The view side: what the subclass does when data or layout change.
        internal virtual void OnDataUnbinding() { }
        internal virtual void OnDataBound() { }
        internal virtual void RefreshView() { }
        internal virtual void OnRowsChanged() { }
        internal virtual void OnLayoutChanged() { if (!LayoutSuspended) RefreshView(); }
        internal virtual void OnColumnsChanged() { if (!LayoutSuspended) RefreshView(); }
        internal virtual void OnColumnChanged(UltraGridColumn column) { if (!LayoutSuspended) RefreshView(); }
        internal virtual void OnRowChanged(UltraGridRow row) { }
        internal virtual void OnCellChanged(UltraGridCell cell) { }
        internal virtual void OnCellValueSet(UltraGridCell cell) { }
        internal virtual void ClearSelection() { }
        internal virtual List<UltraGridRow> SelectedRowList() { return new List<UltraGridRow>(); }
        internal virtual List<UltraGridCell> SelectedCellList() { return new List<UltraGridCell>(); }
        internal virtual void ActivateCell(UltraGridCell cell) { ActiveRowInternal = cell.Row; }
        internal virtual void CancelCellEdit(UltraGridCell cell) { }
        internal virtual string EditingText(UltraGridCell cell) { return null; }
        internal virtual bool IsEditing(UltraGridCell cell) { return false; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                binding.Dispose();
            base.Dispose(disposing);
        }
    }
}
