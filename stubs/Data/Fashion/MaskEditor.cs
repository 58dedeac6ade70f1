// Stand-in for the host's code mask editor business objects (MELDADEX.Fashion.BO), written for this module.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MELDADEX.Fashion.Common;

namespace MELDADEX.Fashion.BO
{
    /// <summary>One token of a code mask: which token, how many characters, spaces and a separator after it.</summary>
    public class borMaskEditor : INotifyPropertyChanged
    {
        private int _length;
        private string _suffix;
        private int _spaces;

        public event PropertyChangedEventHandler PropertyChanged;

        internal borMaskEditor(string mask, string description, int length, int spaces, string suffix)
        {
            Mask = mask;
            Description = description;
            _length = length;
            _spaces = spaces;
            _suffix = suffix ?? string.Empty;
        }

        public string Mask { get; private set; }
        public string Description { get; private set; }

        /// <summary>Characters of the token in a code (1..10).</summary>
        public int Length
        {
            get { return _length; }
            set
            {
                if (value < 1 || value > 10)
                    throw new ArgumentOutOfRangeException("value", "A token has 1 to 10 characters.");
                _length = value;
                Changed("Length");
            }
        }

        /// <summary>Separator after the token: "", "-", "_" or ",".</summary>
        public string Suffix
        {
            get { return _suffix; }
            set
            {
                string v = value ?? string.Empty;
                if (v.Length > 0 && v != "-" && v != "_" && v != ",")
                    throw new ArgumentException("The separator must be -, _ or ,.", "value");
                _suffix = v;
                Changed("Suffix");
            }
        }

        /// <summary>Spaces after the token (before the separator).</summary>
        public int Spaces
        {
            get { return _spaces; }
            set
            {
                if (value < 0 || value > 10)
                    throw new ArgumentOutOfRangeException("value", "A token is followed by 0 to 10 spaces.");
                _spaces = value;
                Changed("Spaces");
            }
        }

        /// <summary>What this token looks like in a code: sample characters (9 for digits, X otherwise), spaces, separator.</summary>
        public string Preview
        {
            get { return new string(boMaskEditor.SampleChar(Mask), _length) + new string(' ', _spaces) + _suffix; }
        }

        /// <summary>The token as the mask text holds it: {mask:length}, spaces, separator.</summary>
        internal string Text
        {
            get { return "{" + Mask + ":" + _length + "}" + new string(' ', _spaces) + _suffix; }
        }

        private void Changed(string name)
        {
            var h = PropertyChanged;
            if (h == null)
                return;
            h(this, new PropertyChangedEventArgs(name));
            h(this, new PropertyChangedEventArgs("Preview"));
        }
    }

    /// <summary>
    /// Edits a code mask: a prefix, then tokens written {mask:length} each followed by spaces and a separator, for example
    /// "IT{D:3}-{N:5}". The tokens offered depend on what the code is for: a member/employee code, or an item code (with the
    /// item's type and, for a matrix, its dimensions).
    /// </summary>
    public class boMaskEditor : INotifyPropertyChanged
    {
        private static readonly Regex TokenPattern = new Regex(@"\{([^:{}]+):(\d+)\}( *)([-_,]?)");

        private readonly BindingList<borMaskEditor> _list = new BindingList<borMaskEditor>();
        private readonly List<rrMaskTokenBase> _tokens = new List<rrMaskTokenBase>();
        private string _prefix = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <param name="mask">the mask to edit</param>
        /// <param name="code">true: a member or employee code; false: an item code</param>
        /// <param name="type">item codes: not 0 offers the item type token</param>
        /// <param name="matrix">item codes: not 0 for matrix items, which offer dimension tokens</param>
        /// <param name="dimcount">number of dimensions of a matrix (0..3)</param>
        public boMaskEditor(string mask, bool code, byte type, byte matrix, byte dimcount)
        {
            _tokens.Add(new rrMaskTokenBase("N", "Sequence number", 5));
            _tokens.Add(new rrMaskTokenBase("S", "Store code", 3));
            _tokens.Add(new rrMaskTokenBase("Y", "Year", 2));
            _tokens.Add(new rrMaskTokenBase("M", "Month", 2));
            if (code)
            {
                _tokens.Add(new rrMaskTokenBase("F", "First name", 1));
                _tokens.Add(new rrMaskTokenBase("L", "Last name", 3));
            }
            else
            {
                _tokens.Add(new rrMaskTokenBase("D", "Department code", 3));
                _tokens.Add(new rrMaskTokenBase("C", "Category code", 3));
                _tokens.Add(new rrMaskTokenBase("V", "Supplier code", 3));
                if (type != 0)
                    _tokens.Add(new rrMaskTokenBase("T", "Item type", 1));
                if (matrix != 0)
                {
                    for (int d = 1; d <= Math.Min((int)dimcount, 3); d++)
                        _tokens.Add(new rrMaskTokenBase(d.ToString(), "Dimension " + d, 2));
                }
            }
            Parse(mask ?? string.Empty);
            _list.ListChanged += (s, e) => Changed();
        }

        private void Parse(string mask)
        {
            Match m = TokenPattern.Match(mask);
            _prefix = m.Success ? mask.Substring(0, m.Index) : mask;
            while (m.Success)
            {
                string key = m.Groups[1].Value;
                rrMaskTokenBase token = _tokens.FirstOrDefault(t => t.Mask == key);
                int length = Math.Max(1, Math.Min(10, int.Parse(m.Groups[2].Value)));
                _list.Add(new borMaskEditor(key, token == null ? key : token.Description, length, m.Groups[3].Value.Length, m.Groups[4].Value));
                m = m.NextMatch();
            }
        }

        internal static char SampleChar(string mask)
        {
            switch (mask)
            {
                case "N": case "Y": case "M": case "T": return '9';
                default: return 'X';
            }
        }

        /// <summary>The mask's tokens, in order.</summary>
        public BindingList<borMaskEditor> List { get { return _list; } }

        /// <summary>The tokens that can be added.</summary>
        public List<rrMaskTokenBase> Tokens { get { return _tokens; } }

        /// <summary>Literal text at the start of every code.</summary>
        public string Prefix
        {
            get { return _prefix; }
            set
            {
                string v = value ?? string.Empty;
                if (v.IndexOfAny(new[] { '{', '}' }) >= 0)
                    throw new ArgumentException("The prefix cannot hold { or }.", "value");
                _prefix = v;
                Changed();
            }
        }

        /// <summary>The tokens part of the mask.</summary>
        public string Mask
        {
            get { return string.Concat(_list.Select(r => r.Text)); }
        }

        /// <summary>The whole mask: prefix and tokens.</summary>
        public string FullMask
        {
            get { return _prefix + Mask; }
        }

        /// <summary>What a code made with the mask looks like.</summary>
        public string Preview
        {
            get { return _prefix + string.Concat(_list.Select(r => r.Preview)); }
        }

        /// <summary>Adds the token at the end; the index of its row (-1 when token is null).</summary>
        public int Add(rrMaskTokenBase token)
        {
            if (token == null)
                return -1;
            _list.Add(new borMaskEditor(token.Mask, token.Description, token.Length, 0, string.Empty));
            return _list.Count - 1;
        }

        /// <summary>Removes the row; the index of the row to activate next (-1 when none is left or the row is not in the mask).</summary>
        public int Delete(borMaskEditor row)
        {
            int i = _list.IndexOf(row);
            if (i < 0)
                return -1;
            _list.RemoveAt(i);
            return _list.Count == 0 ? -1 : Math.Min(i, _list.Count - 1);
        }

        /// <summary>Moves the row one place up or down; its new index (-1 when it cannot move).</summary>
        public int Swap(borMaskEditor row, bool up)
        {
            int i = _list.IndexOf(row);
            int j = up ? i - 1 : i + 1;
            if (i < 0 || j < 0 || j >= _list.Count)
                return -1;
            _list.RaiseListChangedEvents = false;
            _list.RemoveAt(i);
            _list.Insert(j, row);
            _list.RaiseListChangedEvents = true;
            _list.ResetBindings();
            return j;
        }

        private void Changed()
        {
            var h = PropertyChanged;
            if (h == null)
                return;
            h(this, new PropertyChangedEventArgs("Prefix"));
            h(this, new PropertyChangedEventArgs("Mask"));
            h(this, new PropertyChangedEventArgs("Preview"));
        }
    }
}
