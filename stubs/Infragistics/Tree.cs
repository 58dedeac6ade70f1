// Stand-in for the Infragistics tree (Infragistics.Win.UltraWinTree), built on a WinForms TreeView.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>Look settings of a node.</summary>
    public class Override
    {
        internal Override(UltraTreeNode node)
        {
            NodeAppearance = new Appearance();
            NodeAppearance.Changed += (s, e) => node.ApplyAppearance();
        }

        public Appearance NodeAppearance { get; }
        /// <summary>
        /// NodeSpacingBefore and HotTracking are only stored in this stub and nothing reads them,
        /// unlike Infragistics, where they set the node's spacing and its highlight under the
        /// mouse.
        /// </summary>
        public int NodeSpacingBefore { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
    }

    /// <summary>A node: key, text, child nodes and a data key.</summary>
    public class UltraTreeNode : TreeNode
    {
        private Override overrideValue;
        private bool enabled = true;

        public UltraTreeNode(string key, string text)
            : base(text)
        {
            Name = key ?? string.Empty;
            Nodes = new TreeNodesCollection(base.Nodes);
        }

        public new TreeNodesCollection Nodes { get; }

        public object DataKey { get; set; }

        public Override Override
        {
            get { return overrideValue ?? (overrideValue = new Override(this)); }
        }

        /// <summary>A disabled node shows grey.</summary>
        public bool Enabled
        {
            get { return enabled; }
            // Enabled here only greys the text, so a disabled node can still be selected and
            // activated, unlike Infragistics, where a disabled node cannot be.
            set
            {
                enabled = value;
                ForeColor = value ? Color.Empty : SystemColors.GrayText;
            }
        }

        internal void ApplyAppearance()
        {
            Appearance appearance = overrideValue.NodeAppearance;
            if (!appearance.ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor;
            object image = appearance.Image;
            if (image is int index)
            {
                ImageIndex = index;
                SelectedImageIndex = index;
            }
            else if (image is string key)
            {
                ImageKey = key;
                SelectedImageKey = key;
            }
            else if (image is Image picture && TreeView != null)
            {
                if (TreeView.ImageList == null)
                    TreeView.ImageList = new ImageList();
                string imageKey = "img" + picture.GetHashCode();
                if (!TreeView.ImageList.Images.ContainsKey(imageKey))
                    TreeView.ImageList.Images.Add(imageKey, picture);
                ImageKey = imageKey;
                SelectedImageKey = imageKey;
            }
        }
    }

    /// <summary>The child nodes of a tree or node.</summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection nodes;

        internal TreeNodesCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            nodes.Add(node);
            return node;
        }

        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            foreach (TreeNode node in nodes)
                yield return (UltraTreeNode)node;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A tree of keyed nodes.</summary>
    public class UltraTree : TreeView
    {
        public UltraTree()
        {
            Nodes = new TreeNodesCollection(base.Nodes);
        }

        public new TreeNodesCollection Nodes { get; }

        /// <summary>The node with this key anywhere in the tree, or null.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            TreeNode[] found = base.Nodes.Find(key, true);
            return found.Length == 0 ? null : found[0] as UltraTreeNode;
        }
    }
}
