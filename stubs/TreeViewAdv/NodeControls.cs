// Stand-in for Aga.Controls.Tree.NodeControls: the node controls bind a column to a property of the model's node
// (DataPropertyName, read by reflection); the view shows the text ones.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl : Component
    {
        public TreeColumn ParentColumn { get; set; }
        public int LeftMargin { get; set; }
    }

    public abstract class BindableControl : NodeControl
    {
        public string DataPropertyName { get; set; }

        public virtual object GetValue(TreeNodeAdv node)
        {
            if (node == null || node.Tag == null || string.IsNullOrEmpty(DataPropertyName)) return null;
            PropertyInfo property = node.Tag.GetType().GetProperty(DataPropertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return property == null ? null : property.GetValue(node.Tag, null);
        }
    }

    public class DrawEventArgs : EventArgs
    {
        public DrawEventArgs(TreeNodeAdv node, Font font, Color textColor, string text)
        {
            Node = node;
            Font = font;
            TextColor = textColor;
            Text = text;
        }
        public TreeNodeAdv Node { get; private set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public string Text { get; set; }
    }

    public class NodeTextBox : BindableControl
    {
        public bool IncrementalSearchEnabled { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
        public event EventHandler<DrawEventArgs> DrawText;

        /// <summary>The font and colour the callers' DrawText handlers give the node's text.</summary>
        internal DrawEventArgs Draw(TreeNodeAdv node, Font font, Color color)
        {
            object value = GetValue(node);
            DrawEventArgs e = new DrawEventArgs(node, font, color, value == null ? "" : value.ToString());
            // DrawText is raised only when TreeViewAdv builds or refreshes the node's line, and
            // only the font and colour it returns are used; the library raises it each time the
            // text is drawn.
            if (DrawText != null) DrawText(this, e);
            return e;
        }
    }

    public class NodeIcon : BindableControl
    {
        public ImageScaleMode ScaleMode { get; set; }
    }

    public class NodeProgress : BindableControl
    {
        public int MaxValue { get; set; } = 100;
    }
}
