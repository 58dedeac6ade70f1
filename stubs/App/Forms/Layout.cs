// Stand-in for the host framework's list layout, option-text and binding helpers (MELDADEX.APP.Forms), written for this module.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace MELDADEX.APP.Forms
{
    /// <summary>What a card is opened for. Names of one action share one value (the lists pass ADD/Create/Insert, EDIT/Update; the cards test Add/Edit).</summary>
    public enum CardFormAction
    {
        Read = 0,
        Add = 1,
        ADD = Add,
        Create = Add,
        Insert = Add,
        Edit = 2,
        EDIT = Edit,
        Update = Edit,
        EditWarn = 3,
        ReadOnlyCopy = 4
    }

    public enum CardFormMode
    {
        Editable,
        ReadOnly
    }

    /// <summary>Why a list lays itself out again.</summary>
    public enum ListFormAction
    {
        Load,
        Refresh
    }

    public enum ListEditFormMode
    {
        List,
        Create,
        Select
    }

    public enum rrDataLoadMode
    {
        LoadNew,
        Reload
    }

    public enum rrGridAutoFit
    {
        None,
        Off = None,
        Never = None,
        NvarChar,
        FitAllColumns,
        AllDisplayedColumnHeaders
    }

    /// <summary>How many records a list loads (All and AllRecords are one).</summary>
    public enum rrListRecLimitType
    {
        All = 0,
        AllRecords = All,
        Unlimited = All,
        WithPaging,
        MaximalRecords,
        RecGroup
    }

    public enum WizardStepDirection
    {
        Cast,
        Back,
        Next
    }

    /// <summary>Merge order groups of the home toolbar.</summary>
    public enum ToolbarSeqHome
    {
        Standard = 0,
        Custom = 100
    }

    /// <summary>One column of a list layout: key (record property), position, width, shown, sortable, wrapped.</summary>
    public class rrGridColumn
    {
        public rrGridColumn(string key, int position, int width, bool visible, bool sortable, bool wrap)
        {
            Key = key;
            Position = position;
            Width = width;
            Visible = visible;
            Sortable = sortable;
            Wrap = wrap;
        }

        public string Key { get; private set; }
        public int Position { get; private set; }
        public int Width { get; private set; }
        public bool Visible { get; private set; }
        public bool Sortable { get; private set; }
        public bool Wrap { get; private set; }
    }

    /// <summary>The columns of one band, in order.</summary>
    public class rrGridBand
    {
        private readonly List<rrGridColumn> _columns = new List<rrGridColumn>();

        public IList<rrGridColumn> Columns { get { return _columns; } }

        public void AddColumn(rrGridColumn column)
        {
            _columns.Add(column);
        }

        public void AddColumn(string key, int width)
        {
            AddColumn(key, width, true, true, false);
        }

        public void AddColumn(string key, int width, bool visible, bool sortable)
        {
            AddColumn(key, width, visible, sortable, false);
        }

        public void AddColumn(string key, int width, bool visible, bool sortable, bool wrap)
        {
            _columns.Add(new rrGridColumn(key, _columns.Count, width, visible, sortable, wrap));
        }
    }

    /// <summary>The layout a list form gives its grid (GetGridLayout): one band per level.</summary>
    public class rrListLayout
    {
        private readonly List<rrGridBand> _bands = new List<rrGridBand>();

        public IList<rrGridBand> Bands { get { return _bands; } }

        public rrGridBand AddBand()
        {
            var band = new rrGridBand();
            _bands.Add(band);
            return band;
        }
    }

    /// <summary>Settings of a list's grid.</summary>
    public class rrListSettings
    {
        public rrGridAutoFit AutoFit { get; set; }
        public bool Filtering { get; set; }
    }

    /// <summary>Configuration of a list (grid settings and record limit).</summary>
    public class rrListConfig
    {
        private readonly rrListSettings _settings = new rrListSettings();

        public rrListSettings DefaultSettings { get { return _settings; } }
        public rrListRecLimitType RecLimitType { get; set; }

        /// <summary>Form whose layout this is.</summary>
        public int FormID { get; private set; }

        public void Load(int formId)
        {
            FormID = formId;
        }
    }

    /// <summary>Fills value lists from enums and option texts. Option texts are the display texts separated by '|', in the order of the enum's members.</summary>
    public static class FormOptionText
    {
        private static string[] Split(string optionText)
        {
            return string.IsNullOrEmpty(optionText) ? new string[0] : optionText.Split('|');
        }

        /// <summary>One item per member of the enum (value: the member), shown with its option text (or its name where the text has none).</summary>
        public static void StringToValueListCollection(Type enumType, ValueListItemsCollection items, string optionText)
        {
            ArrayToValueListCollection(enumType, items, Split(optionText), true, 0, -1);
        }

        /// <summary>Items 0..n-1 with the given texts (value: the index); skip members from the end, count -1: all.</summary>
        public static void ArrayToValueListCollection(ValueListItemsCollection items, string[] texts, bool clear, int first, int skipLast)
        {
            if (clear)
                items.Clear();
            int last = skipLast > 0 ? texts.Length - skipLast : texts.Length;
            for (int i = Math.Max(0, first); i < last; i++)
                items.Add(i, texts[i]);
        }

        /// <summary>Items for the enum's members (value: the member) with the given texts; skipLast members at the end are left out (-1: none).</summary>
        public static void ArrayToValueListCollection(Type enumType, ValueListItemsCollection items, string[] texts, bool clear, int first, int skipLast)
        {
            if (clear)
                items.Clear();
            Array values = Enum.GetValues(enumType);
            string[] names = Enum.GetNames(enumType);
            int last = skipLast > 0 ? values.Length - skipLast : values.Length;
            for (int i = Math.Max(0, first); i < last; i++)
            {
                string text = i < texts.Length && !string.IsNullOrEmpty(texts[i]) ? texts[i] : names[i];
                items.Add(values.GetValue(i), text);
            }
        }
    }

    /// <summary>The name of the field that changed (null: the whole record).</summary>
    public class FieldChangedEventArgs : EventArgs
    {
        public FieldChangedEventArgs(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }
    }

    public delegate void FieldChangedEventHandler(object sender, FieldChangedEventArgs e);

    /// <summary>Reports the changes of a BindingSource's record as field changes.</summary>
    public class BindingSrcExt
    {
        private readonly BindingSource _source;

        public BindingSrcExt(BindingSource source)
        {
            _source = source;
            _source.ListChanged += OnListChanged;
            _source.BindingComplete += OnBindingComplete;
        }

        /// <summary>FieldChanged is raised only while this is true.</summary>
        public bool ChangeNotification { get; set; }

        public event FieldChangedEventHandler FieldChanged;

        private void Raise(string fieldName)
        {
            var handler = FieldChanged;
            if (ChangeNotification && handler != null)
                handler(this, new FieldChangedEventArgs(fieldName));
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
                Raise(e.PropertyDescriptor == null ? null : e.PropertyDescriptor.Name);
            else if (e.ListChangedType == ListChangedType.Reset)
                Raise(null);
        }

        private void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // A value the user typed reached the record.
            if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate && e.Exception == null)
                Raise(e.Binding.BindingMemberInfo.BindingField);
        }
    }
}
