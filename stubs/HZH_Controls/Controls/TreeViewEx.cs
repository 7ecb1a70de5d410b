// Stand-in for the HZH_Controls tree view, which no package registry serves: a TreeView that paints
// its own nodes with the colours the designer sets. Only the members this project uses.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    public class TreeViewEx : TreeView
    {
        public bool IsShowByCustomModel { get; set; } = true;

        public bool IsShowTip { get; set; }

        public bool NodeIsShowSplitLine { get; set; }

        public bool ParentNodeCanSelect { get; set; } = true;

        public Dictionary<string, string> LstTips { get; set; } = new Dictionary<string, string>();

        public Color NodeBackgroundColor { get; set; } = Color.FromArgb(61, 60, 66);

        public Color NodeForeColor { get; set; } = Color.White;

        public Color NodeSelectedColor { get; set; } = Color.FromArgb(255, 121, 74);

        public Color NodeSelectedForeColor { get; set; } = Color.White;

        public Color NodeSplitLineColor { get; set; } = Color.FromArgb(54, 53, 58);

        public int NodeHeight
        {
            get { return ItemHeight; }
            set { ItemHeight = value; }
        }

        public Image NodeDownPic { get; set; }

        public Image NodeUpPic { get; set; }

        public Image TipImage { get; set; }

        public Font TipFont { get; set; } = new Font("Arial", 7f);

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (e.Node == null || e.Bounds.Height == 0)
            {
                return;
            }
            Rectangle row = new Rectangle(0, e.Bounds.Top, ClientSize.Width, e.Bounds.Height);
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? NodeSelectedColor : NodeBackgroundColor))
            {
                e.Graphics.FillRectangle(back, row);
            }
            int indent = e.Node.Level * Indent + 10;
            if (e.Node.Nodes.Count > 0)
            {
                // In this stub, a node with children is marked by drawing '+' or '-' as text near
                // the row's right edge. NodeDownPic, NodeUpPic and TipImage are never drawn,
                // whereas the HZH_Controls tree view draws those images.
                TextRenderer.DrawText(e.Graphics, e.Node.IsExpanded ? "-" : "+", Font, new Rectangle(row.Right - 24, row.Top, 20, row.Height), NodeForeColor, TextFormatFlags.VerticalCenter);
            }
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, new Rectangle(row.Left + indent, row.Top, row.Width - indent, row.Height), selected ? NodeSelectedForeColor : NodeForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            if (NodeIsShowSplitLine)
            {
                using (Pen pen = new Pen(NodeSplitLineColor))
                {
                    e.Graphics.DrawLine(pen, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                }
            }
            if (IsShowTip && LstTips != null && LstTips.TryGetValue(e.Node.Name, out string tip) && !string.IsNullOrEmpty(tip))
            {
                TextRenderer.DrawText(e.Graphics, tip, TipFont, new Rectangle(row.Right - 50, row.Top, 24, row.Height), NodeSelectedColor, TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (!ParentNodeCanSelect && e.Node.Nodes.Count > 0)
            {
                e.Cancel = true;
            }
            base.OnBeforeSelect(e);
        }
    }
}
