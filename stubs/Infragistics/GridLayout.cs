// Stand-in for the Infragistics grid's layout objects (Infragistics.Win.UltraWinGrid): layout, bands, columns, headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>The look and structure of a grid: its bands, their columns, shared settings and value lists.</summary>
    public class UltraGridLayout
    {
        private UltraGridOverride overrideValue;
        private Appearance appearance;
        private GroupByBox groupByBox;
        private AutoFitStyle autoFitStyle;

        internal UltraGridLayout(UltraGridBase grid)
        {
            Grid = grid;
            Bands = new BandsCollection(this);
            ValueLists = new ValueListsCollection();
        }

        /// <summary>The grid, combo or drop-down that owns this layout.</summary>
        internal UltraGridBase Grid { get; }

        public BandsCollection Bands { get; }

        /// <summary>The designer's way of adding bands: the same collection as Bands.</summary>
        public BandsCollection BandsSerializer { get { return Bands; } }

        public ValueListsCollection ValueLists { get; }

        public UltraGridOverride Override
        {
            get
            {
                if (overrideValue == null)
                    overrideValue = new UltraGridOverride(this);
                return overrideValue;
            }
        }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                {
                    appearance = new Appearance();
                    appearance.Changed += (s, e) => Changed();
                }
                return appearance;
            }
            set
            {
                appearance = value;
                if (appearance != null)
                    appearance.Changed += (s, e) => Changed();
                Changed();
            }
        }

        public GroupByBox GroupByBox
        {
            get
            {
                if (groupByBox == null)
                    groupByBox = new GroupByBox();
                return groupByBox;
            }
        }

        public AutoFitStyle AutoFitStyle { get { return autoFitStyle; } set { autoFitStyle = value; Changed(); } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public DefaultableBoolean ColumnChooserEnabled { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public TabNavigation TabNavigation { get; set; }

        /// <summary>Tells the owner that a layout-wide setting changed.</summary>
        internal void Changed()
        {
            Grid?.OnLayoutChanged();
        }
    }

    /// <summary>The "group by" box above a grid (kept as settings; the stand-in does not group).</summary>
    public class GroupByBox
    {
        private Appearance appearance;
        private Appearance bandLabelAppearance;
        private Appearance promptAppearance;

        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
        public Appearance BandLabelAppearance { get { return bandLabelAppearance ?? (bandLabelAppearance = new Appearance()); } set { bandLabelAppearance = value; } }
        public Appearance PromptAppearance { get { return promptAppearance ?? (promptAppearance = new Appearance()); } set { promptAppearance = value; } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; } = true;
    }

    /// <summary>Settings shared by every band (on the layout) or by every row and cell of a band.</summary>
    public class UltraGridOverride
    {
        private readonly UltraGridLayout layout;
        private readonly Dictionary<string, Appearance> appearances = new Dictionary<string, Appearance>();
        private DefaultableBoolean allowUpdate;
        private DefaultableBoolean allowDelete;
        private DefaultableBoolean rowSelectors;
        private HeaderClickAction headerClickAction;
        private CellClickAction cellClickAction;
        private SelectType selectTypeRow;

        internal UltraGridOverride(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        private void Changed()
        {
            layout?.Changed();
        }

        private Appearance Get(string name)
        {
            Appearance appearance;
            if (!appearances.TryGetValue(name, out appearance))
            {
                appearance = new Appearance();
                appearance.Changed += (s, e) => Changed();
                appearances[name] = appearance;
            }
            return appearance;
        }

        private void Set(string name, Appearance value)
        {
            if (value == null)
                value = new Appearance();
            value.Changed += (s, e) => Changed();
            appearances[name] = value;
            Changed();
        }

        internal bool Has(string name)
        {
            return appearances.ContainsKey(name);
        }

        public Appearance ActiveCellAppearance { get { return Get("ActiveCell"); } set { Set("ActiveCell", value); } }
        public Appearance ActiveRowAppearance { get { return Get("ActiveRow"); } set { Set("ActiveRow", value); } }
        public Appearance CardAreaAppearance { get { return Get("CardArea"); } set { Set("CardArea", value); } }
        public Appearance CellAppearance { get { return Get("Cell"); } set { Set("Cell", value); } }
        public Appearance GroupByRowAppearance { get { return Get("GroupByRow"); } set { Set("GroupByRow", value); } }
        public Appearance HeaderAppearance { get { return Get("Header"); } set { Set("Header", value); } }
        public Appearance RowAppearance { get { return Get("Row"); } set { Set("Row", value); } }
        public Appearance TemplateAddRowAppearance { get { return Get("TemplateAddRow"); } set { Set("TemplateAddRow", value); } }

        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public DefaultableBoolean AllowUpdate { get { return allowUpdate; } set { allowUpdate = value; Changed(); } }
        public DefaultableBoolean AllowDelete { get { return allowDelete; } set { allowDelete = value; Changed(); } }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean RowSelectors { get { return rowSelectors; } set { rowSelectors = value; Changed(); } }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get { return cellClickAction; } set { cellClickAction = value; Changed(); } }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get { return headerClickAction; } set { headerClickAction = value; Changed(); } }
        public HeaderStyle HeaderStyle { get; set; }
        public RowSizing RowSizing { get; set; }
        public SelectType SelectTypeRow { get { return selectTypeRow; } set { selectTypeRow = value; Changed(); } }
    }

    /// <summary>The bands of a layout; band 0 (the root rows) always exists.</summary>
    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly UltraGridLayout layout;
        private readonly List<UltraGridBand> bands = new List<UltraGridBand>();

        internal BandsCollection(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        public int Count { get { return Math.Max(1, bands.Count); } }

        public UltraGridBand this[int index]
        {
            get
            {
                if (index == 0 && bands.Count == 0)
                    Add(new UltraGridBand("Band 0", -1));
                return bands[index];
            }
        }

        /// <summary>Adds a band made in the designer; its columns are kept when data comes.</summary>
        public void Add(UltraGridBand band)
        {
            band.Layout = layout;
            bands.Add(band);
        }

        public IEnumerator<UltraGridBand> GetEnumerator()
        {
            UltraGridBand root = this[0];
            return bands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One level of rows in the grid, with its columns.</summary>
    public class UltraGridBand : Infragistics.Shared.IKeyedSubObject
    {
        private UltraGridOverride overrideValue;

        public UltraGridBand(string key, int parentIndex)
        {
            // parentIndex is ignored, so no band gets a parent band here. In the real grid this
            // argument links the band to the band above it in the hierarchy.
            Key = key;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
        }

        public string Key { get; }

        public UltraGridLayout Layout { get; internal set; }

        public ColumnsCollection Columns { get; }

        public SortedColumnsCollection SortedColumns { get; }

        public UltraGridOverride Override
        {
            get
            {
                if (overrideValue == null)
                    overrideValue = new UltraGridOverride(Layout);
                return overrideValue;
            }
        }

        /// <summary>True when the band's own override or the layout's override has the setting.</summary>
        internal DefaultableBoolean Resolve(Func<UltraGridOverride, DefaultableBoolean> setting)
        {
            if (overrideValue != null && setting(overrideValue) != DefaultableBoolean.Default)
                return setting(overrideValue);
            return Layout == null ? DefaultableBoolean.Default : setting(Layout.Override);
        }

        /// <summary>The data rows of this band.</summary>
        public IEnumerable GetRowEnumerator(GridRowType rowType)
        {
            // Both the band and rowType are ignored here: every band returns a copy of the grid's
            // root rows. The real method returns the rows of the band it is called on.
            UltraGridBase grid = Layout?.Grid;
            if (grid == null)
                return new UltraGridRow[0];
            return new List<UltraGridRow>(grid.Rows);
        }

        internal UltraGridBase Grid { get { return Layout?.Grid; } }
    }

    /// <summary>The columns of a band by key and by position.</summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band)
        {
            Band = band;
        }

        internal UltraGridBand Band { get; }

        public UltraGridColumn this[int index] { get { return columns[index]; } }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = Find(key);
                if (column == null)
                    throw new ArgumentException("Key not found: " + key, "key");
                return column;
            }
        }

        internal UltraGridColumn Find(string key)
        {
            return columns.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public bool Exists(string key)
        {
            return Find(key) != null;
        }

        /// <summary>The designer's way of adding columns: UltraGridColumn objects or keys.</summary>
        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                UltraGridColumn column = item as UltraGridColumn ?? new UltraGridColumn(Convert.ToString(item));
                Insert(column);
            }
            Band.Grid?.OnColumnsChanged();
        }

        /// <summary>
        /// This stub makes Insert internal and offers no public Add(key). The real collection has a
        /// public Add for unbound columns, so here code can add columns only through AddRange.
        /// </summary>
        internal void Insert(UltraGridColumn column)
        {
            column.Band = Band;
            column.Index = columns.Count;
            columns.Add(column);
        }

        internal void Remove(UltraGridColumn column)
        {
            columns.Remove(column);
            for (int i = 0; i < columns.Count; i++)
                columns[i].Index = i;
        }

        public ColumnEnumerator GetEnumerator()
        {
            return new ColumnEnumerator(columns.ToArray());
        }

        IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Walks the columns of a band.</summary>
    public class ColumnEnumerator : IEnumerator<UltraGridColumn>
    {
        private readonly UltraGridColumn[] columns;
        private int position = -1;

        internal ColumnEnumerator(UltraGridColumn[] columns)
        {
            this.columns = columns;
        }

        public UltraGridColumn Current { get { return columns[position]; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            position++;
            return position < columns.Length;
        }

        public void Reset()
        {
            position = -1;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The columns the band's rows are sorted by, in order.</summary>
    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand band;
        private readonly List<UltraGridColumn> sorted = new List<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        public void Add(string key, bool descending)
        {
            Add(band.Columns[key], descending);
        }

        public void Add(UltraGridColumn column, bool descending)
        {
            sorted.Remove(column);
            column.SortDescending = descending;
            sorted.Add(column);
            band.Grid?.ApplySort();
        }

        public void Clear()
        {
            sorted.Clear();
            band.Grid?.ApplySort();
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return sorted.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return sorted.GetEnumerator();
        }
    }

    /// <summary>The header of a column: caption and place.</summary>
    public class ColumnHeader
    {
        private string caption;
        private int visiblePosition;
        private bool fixedValue;

        internal ColumnHeader(UltraGridColumn column)
        {
            Column = column;
            visiblePosition = -1;
        }

        public UltraGridColumn Column { get; }

        public string Caption
        {
            get { return caption ?? Column.Key; }
            set { caption = value; Column.Changed(); }
        }

        public int VisiblePosition
        {
            get { return visiblePosition < 0 ? Column.Index : visiblePosition; }
            set { visiblePosition = value; Column.Changed(); }
        }

        /// <summary>True once VisiblePosition was set (such a column goes before one that only has its index).</summary>
        internal bool PositionSet { get { return visiblePosition >= 0; } }

        public bool Fixed { get { return fixedValue; } set { fixedValue = value; Column.Changed(); } }

        public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }
    }

    /// <summary>A column of a band: what it shows (key, caption, width, format, value list) and how it edits.</summary>
    public class UltraGridColumn : Infragistics.Shared.IKeyedSubObject
    {
        private Appearance cellAppearance;
        private int width;
        private bool hidden;
        private Activation cellActivation;
        private IValueList valueList;
        private ColumnStyle style;
        private string format;
        private Nullable nullable;

        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader(this);
        }

        public string Key { get; }

        public int Index { get; internal set; }

        public UltraGridBand Band { get; internal set; }

        public ColumnHeader Header { get; }

        /// <summary>The data source property behind the column; null for an unbound column.</summary>
        internal PropertyDescriptor Descriptor { get; set; }

        /// <summary>True when the column was made from a data source property (not in the designer or by code).</summary>
        internal bool FromData { get; set; }

        internal bool SortDescending { get; set; }

        internal Type DataType { get { return Descriptor == null ? typeof(object) : Descriptor.PropertyType; } }

        public int Width { get { return width; } set { width = value; Changed(); } }
        public bool Hidden { get { return hidden; } set { hidden = value; Changed(); } }
        public Activation CellActivation { get { return cellActivation; } set { cellActivation = value; Changed(); } }
        public IValueList ValueList { get { return valueList; } set { valueList = value; Changed(); } }
        public ColumnStyle Style { get { return style; } set { style = value; Changed(); } }
        public string Format { get { return format; } set { format = value; Changed(); } }
        public Nullable Nullable { get { return nullable; } set { nullable = value; Changed(); } }

        public Appearance CellAppearance
        {
            get
            {
                if (cellAppearance == null)
                {
                    cellAppearance = new Appearance();
                    cellAppearance.Changed += (s, e) => Changed();
                }
                return cellAppearance;
            }
            set
            {
                cellAppearance = value;
                if (value != null)
                    value.Changed += (s, e) => Changed();
                Changed();
            }
        }

        internal bool HasCellAppearance { get { return cellAppearance != null; } }

        public string MaskInput { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public char PromptChar { get; set; } = '_';
        public FilterOperandStyle FilterOperandStyle { get; set; }
        public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public bool ProportionalResize { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }

        /// <summary>Tells the owning grid that a setting changed.</summary>
        internal void Changed()
        {
            Band?.Grid?.OnColumnChanged(this);
        }

        /// <summary>The text a value shows as in this column (value list text, format).</summary>
        internal string FormatValue(object value, IValueList cellList)
        {
            IValueList list = cellList ?? valueList;
            if (list != null)
            {
                foreach (ValueListItem item in list.GetItems())
                {
                    if (Infragistics.Win.ValueList.SameValue(item.DataValue, value))
                        return item.DisplayText;
                }
            }
            if (value == null || value is DBNull)
                return string.Empty;
            if (!string.IsNullOrEmpty(format) && value is IFormattable formattable)
                return formattable.ToString(format, null);
            return Convert.ToString(value);
        }
    }
}
