// Stand-in for the Infragistics shared WinForms types (Infragistics.Win): appearances, value lists, enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    /// <summary>
    /// Only some of the library's border styles are declared here; the library's
    /// UIElementBorderStyle has more members, such as Dashed.
    /// </summary>
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Inset }
    public enum HeaderStyle { Default, WindowsXPCommand }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum ValueListDisplayStyle { Default, DataValue, DisplayText, DisplayTextAndPicture, FormattedText }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    /// <summary>
    /// This enum has no Default member, unlike the library's GradientStyle. The zero value here is
    /// None, and Reset also sets BackGradientStyle back to None.
    /// </summary>
    public enum GradientStyle { None, Vertical, Horizontal, Elliptical }
    public enum GradientAlignment { Default, Element }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum AutoCompleteMode { Default, None, Suggest, SuggestAppend }
    public enum ButtonDisplayStyle { Default, Always, WhenRowIsActive }
    public enum UIElementButtonStyle { Default, WindowsVistaButton, VisualStudio2005Button }

    /// <summary>Look settings (colours, alignment, image) that a control or part of a control draws with.</summary>
    public abstract class AppearanceBase
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private HAlign textHAlign;
        private VAlign textVAlign;
        private object image;

        /// <summary>Raised when a setting changes, so that the owner can draw again.</summary>
        internal event EventHandler Changed;

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        /// <summary>
        /// Setting BackColor2, BorderColor, BackGradientStyle, BackGradientAlignment or
        /// TextTrimming raises no Changed event in this stub, so an owner listening on Changed is
        /// not told to redraw. The library's appearance reports a change for every property it
        /// holds.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; OnChanged(); } }
        /// <summary>
        /// TextVAlign is internal in this stub, so code outside this assembly can set vertical
        /// alignment only through TextVAlignAsString. In the library, TextVAlign is a public
        /// property.
        /// </summary>
        internal VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; OnChanged(); } }

        /// <summary>Designer form of TextHAlign ("Left", "Center", "Right").</summary>
        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = string.IsNullOrEmpty(value) ? HAlign.Default : (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        /// <summary>Designer form of TextVAlign ("Top", "Middle", "Bottom").</summary>
        public string TextVAlignAsString
        {
            get { return TextVAlign.ToString(); }
            set { TextVAlign = string.IsNullOrEmpty(value) ? VAlign.Default : (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }

        /// <summary>An Image, or a key/index into the owner's image list.</summary>
        public object Image { get { return image; } set { image = value; OnChanged(); } }

        /// <summary>Puts every setting back to its default.</summary>
        public void Reset()
        {
            backColor = Color.Empty;
            foreColor = Color.Empty;
            BackColor2 = Color.Empty;
            BorderColor = Color.Empty;
            BackGradientStyle = GradientStyle.None;
            BackGradientAlignment = GradientAlignment.Default;
            TextTrimming = TextTrimming.Default;
            textHAlign = HAlign.Default;
            textVAlign = VAlign.Default;
            image = null;
            OnChanged();
        }

        /// <summary>The image itself: an Image, or one looked up in the list by key or index.</summary>
        internal Image GetImage(ImageList list)
        {
            if (image is Image img)
                return img;
            if (list == null)
                return null;
            if (image is string key && list.Images.ContainsKey(key))
                return list.Images[key];
            if (image is int index && index >= 0 && index < list.Images.Count)
                return list.Images[index];
            return null;
        }

        internal ContentAlignment ContentAlignment(ContentAlignment fallback)
        {
            switch (TextHAlign)
            {
                case HAlign.Left: return System.Drawing.ContentAlignment.MiddleLeft;
                case HAlign.Center: return System.Drawing.ContentAlignment.MiddleCenter;
                case HAlign.Right: return System.Drawing.ContentAlignment.MiddleRight;
                default: return fallback;
            }
        }

        internal HorizontalAlignment HorizontalAlignment(HorizontalAlignment fallback)
        {
            switch (TextHAlign)
            {
                case HAlign.Left: return System.Windows.Forms.HorizontalAlignment.Left;
                case HAlign.Center: return System.Windows.Forms.HorizontalAlignment.Center;
                case HAlign.Right: return System.Windows.Forms.HorizontalAlignment.Right;
                default: return fallback;
            }
        }

        /// <summary>Copies the colours and alignment onto a grid cell style.</summary>
        internal void ApplyTo(DataGridViewCellStyle style)
        {
            if (!BackColor.IsEmpty) style.BackColor = BackColor;
            if (!ForeColor.IsEmpty) style.ForeColor = ForeColor;
            switch (TextHAlign)
            {
                case HAlign.Left: style.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
                case HAlign.Center: style.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                case HAlign.Right: style.Alignment = DataGridViewContentAlignment.MiddleRight; break;
            }
        }

        /// <summary>Copies the colours onto a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (!BackColor.IsEmpty) control.BackColor = BackColor;
            if (!ForeColor.IsEmpty) control.ForeColor = ForeColor;
        }
    }

    /// <summary>A set of look settings.</summary>
    public class Appearance : AppearanceBase
    {
        public Appearance()
        {
        }
    }

    /// <summary>Something that gives a cell a list of values to pick from.</summary>
    public interface IValueList
    {
        /// <summary>The value/text pairs to offer.</summary>
        IEnumerable<ValueListItem> GetItems();
    }

    /// <summary>One value of a value list with the text shown for it.</summary>
    public class ValueListItem
    {
        public ValueListItem(object dataValue)
            : this(dataValue, null)
        {
        }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            displayTextValue = displayText;
        }

        private readonly string displayTextValue;

        public object DataValue { get; set; }

        /// <summary>
        /// DisplayText is read-only in this stub: its text comes only from the constructor, or else
        /// from DataValue's ToString, with an empty string for a null value. The library's
        /// ValueListItem lets DisplayText be set after construction.
        /// </summary>
        public string DisplayText
        {
            get { return displayTextValue ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
        }

        public ValueList ValueList { get; internal set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>The items of a value list.</summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();

        internal ValueListItemsCollection(ValueList owner)
        {
            ValueList = owner;
        }

        /// <summary>Raised when items are added or removed.</summary>
        internal event EventHandler Changed;

        public ValueList ValueList { get; }

        public int Count { get { return items.Count; } }

        public ValueListItem this[int index] { get { return items[index]; } }

        public ValueListItem Add(ValueListItem item)
        {
            item.ValueList = ValueList;
            items.Add(item);
            Changed?.Invoke(this, EventArgs.Empty);
            return item;
        }

        public ValueListItem Add(object dataValue)
        {
            return Add(new ValueListItem(dataValue));
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            return Add(new ValueListItem(dataValue, displayText));
        }

        public void AddRange(ValueListItem[] newItems)
        {
            foreach (ValueListItem item in newItems)
            {
                item.ValueList = ValueList;
                items.Add(item);
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            items.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public int IndexOf(ValueListItem item)
        {
            return items.IndexOf(item);
        }

        public IEnumerator<ValueListItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>A keyed list of values with display texts, shown as a drop-down.</summary>
    public class ValueList : IValueList
    {
        public ValueList()
        {
            ValueListItems = new ValueListItemsCollection(this);
        }

        public ValueList(string key)
            : this()
        {
            Key = key;
        }

        public string Key { get; set; }

        public ValueListDisplayStyle DisplayStyle { get; set; }

        public ValueListItemsCollection ValueListItems { get; }

        /// <summary>The first item whose data value equals the given value, or null.</summary>
        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in ValueListItems)
            {
                if (SameValue(item.DataValue, dataValue))
                    return item;
            }
            return null;
        }

        /// <summary>Equality that also matches an enum against its number and a number against a text of it.</summary>
        internal static bool SameValue(object a, object b)
        {
            if (a == null || a is DBNull)
                return b == null || b is DBNull;
            if (b == null || b is DBNull)
                return false;
            if (a.Equals(b))
                return true;
            if (a.GetType().IsEnum || b.GetType().IsEnum || a is IConvertible && b is IConvertible)
            {
                try
                {
                    object na = a.GetType().IsEnum ? Convert.ChangeType(a, Enum.GetUnderlyingType(a.GetType())) : a;
                    object nb = b.GetType().IsEnum ? Convert.ChangeType(b, Enum.GetUnderlyingType(b.GetType())) : b;
                    return string.Equals(Convert.ToString(na, System.Globalization.CultureInfo.InvariantCulture),
                        Convert.ToString(nb, System.Globalization.CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        public IEnumerable<ValueListItem> GetItems()
        {
            return ValueListItems;
        }
    }

    /// <summary>The value lists of a grid layout, by key.</summary>
    public class ValueListsCollection : IEnumerable<ValueList>
    {
        private readonly List<ValueList> lists = new List<ValueList>();

        public ValueList Add(string key)
        {
            ValueList list = new ValueList(key);
            lists.Add(list);
            return list;
        }

        public IEnumerator<ValueList> GetEnumerator()
        {
            return lists.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return lists.GetEnumerator();
        }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth }
    public enum MaskedEditTabNavigation { NextSection, NextControl }
}
