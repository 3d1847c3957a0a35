// Replacement for the WRM.Windows.Forms property-tree control: a tree that lists the panes by
// their Text, beside the pane chosen in it; the first pane shows at start.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WRM.Windows.Forms
{
    /// <summary>
    /// A page of the property tree
    /// </summary>
    public class PropertyPane : Panel, ISupportInitialize
    {
        public int ImageIndex { get; set; }

        public int SelectedImageIndex { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>
    /// The panes of a property tree, each with its node
    /// </summary>
    public class PaneNodeCollection
    {
        readonly PropertyTree tree;

        internal PaneNodeCollection(PropertyTree tree)
        {
            this.tree = tree;
        }

        public void Add(PropertyPane pane, int index, int imageIndex, int selectedImageIndex)
        {
            TreeNode node = new TreeNode(pane.Text, imageIndex, selectedImageIndex) { Tag = pane };
            tree.Tree.Nodes.Insert(Math.Min(index, tree.Tree.Nodes.Count), node);
            pane.TextChanged += delegate { node.Text = pane.Text; };
            pane.Dock = DockStyle.Fill;
            pane.Visible = false;
            tree.Host.Controls.Add(pane);
            if (tree.Tree.SelectedNode == null)
                tree.Tree.SelectedNode = node;
        }
    }

    /// <summary>
    /// Tree of panes: choosing a node shows its pane
    /// </summary>
    public class PropertyTree : UserControl, ISupportInitialize
    {
        internal readonly TreeView Tree = new TreeView();
        internal readonly Panel Host = new Panel();
        readonly Splitter splitter = new Splitter();
        readonly Label header = new Label();

        public PropertyTree()
        {
            PaneNodes = new PaneNodeCollection(this);
            Tree.Dock = DockStyle.Left;
            Tree.HideSelection = false;
            Tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
            splitter.Dock = DockStyle.Left;
            Host.Dock = DockStyle.Fill;
            header.Dock = DockStyle.Top;
            header.Font = new Font(Font, FontStyle.Bold);
            Host.Controls.Add(header);
            Controls.Add(Host);
            Controls.Add(splitter);
            Controls.Add(Tree);
        }

        public PaneNodeCollection PaneNodes { get; private set; }

        public ImageList ImageList { get { return Tree.ImageList; } set { Tree.ImageList = value; } }

        public int Indent { get { return Tree.Indent; } set { Tree.Indent = value; } }

        public bool PaneHeaderVisible { get { return header.Visible; } set { header.Visible = value; } }

        public int SelectedImageIndex { get { return Tree.SelectedImageIndex; } set { Tree.SelectedImageIndex = value; } }

        public bool ShowLines { get { return Tree.ShowLines; } set { Tree.ShowLines = value; } }

        public bool ShowPlusMinus { get { return Tree.ShowPlusMinus; } set { Tree.ShowPlusMinus = value; } }

        public bool ShowRootLines { get { return Tree.ShowRootLines; } set { Tree.ShowRootLines = value; } }

        public Color SplitterColor { get { return splitter.BackColor; } set { splitter.BackColor = value; } }

        public int SplitterLeft { get { return Tree.Width; } set { Tree.Width = value; } }

        void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode node in Tree.Nodes)
                ((PropertyPane)node.Tag).Visible = node == e.Node;
            header.Text = e.Node.Text;
            ((PropertyPane)e.Node.Tag).BringToFront();
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
