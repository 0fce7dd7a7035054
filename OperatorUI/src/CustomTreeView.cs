using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OperatorUI
{
	/// <summary>
	/// Replacement for standard TreeView control.
	/// Allow to display node connections for nodes that have Image or StateImage set to NoImageIndex property.
	/// </summary>
	public class CustomTreeView : TreeView
	{
		/// <summary>
		/// Constant indicating that node has no image, i.e. the value of ImageIndex property.
		/// </summary>
		public const int NoImageIndex = 32767;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CustomTreeView()
		{
			LineColor = SystemColors.GrayText;
			DrawMode = TreeViewDrawMode.OwnerDrawAll;
		}
		/// <summary>
		/// Overrides OnDrawNode() to draw horizontal lines for nodes with unset images.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			// The default drawing runs first, so the connector lines below are painted over the
			// finished node.
			e.DrawDefault = true;
			base.OnDrawNode(e);

			// Lines are drawn only for nodes marked with NoImageIndex, whose image slot would
			// otherwise stay blank.
			if (ShowLines && ImageList != null && e.Node.ImageIndex == NoImageIndex)
			{
				Size iconSize = ImageList.ImageSize;
				int width = iconSize.Width;
				int height = ImageList.ImageSize.Height;
				// This is the horizontal centre of the image slot left of the label. For example,
				// a 16-pixel image and a label at x=40 give 40-3-8=29.
				int indentLeft = e.Node.Bounds.Left - 3 - width / 2;
				int indentTop = (e.Node.Bounds.Top + e.Node.Bounds.Bottom) / 2;

				Rectangle iconRect = new Rectangle(indentLeft, indentTop, 0, 0);
				// This gives a box the size of one image centred on that point. In the example it
				// spans x=21 to 37.
				iconRect.Inflate(width / 2, height / 2);

				using (Pen pen = new Pen(LineColor, 1))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					// Shifting the dots by the indent's parity keeps this dotted line in step with
					// the lines the tree draws itself.
					pen.DashOffset = Indent % 2;

					// Only the parity of the row's spare height is added, so the dots land on the
					// same pixels as the built-in lines.
					int yMiddle = indentTop + (ItemHeight - iconRect.Height) / 2 % 2;
					e.Graphics.DrawLine(pen,
						ShowRootLines || e.Node.Level > 0 ? iconRect.Left : indentLeft - (int)pen.DashOffset,
						yMiddle,
						iconRect.Right,
						yMiddle);

					// An expanded node gets a vertical stub down to its own bottom edge to join
					// its children's lines.
					if (!CheckBoxes && e.Node.IsExpanded)
					{
						int yBeginning = yMiddle + (int)pen.DashOffset;
						e.Graphics.DrawLine(pen, indentLeft, yBeginning, indentLeft, e.Node.Bounds.Bottom);
					}
				}
			}
		}
		/// <summary>
		/// Overrides OnAfterCollapse() to refresh node connections when expand/collapse sign toggled.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);

			// Collapsing repaints the node so its vertical stub is erased.
			if (!CheckBoxes && ImageList != null && e.Node.ImageIndex == NoImageIndex)
				Invalidate(e.Node.Bounds);
		}
		/// <summary>
		/// Overrides WndProc() to ignore right clicks outside of node bounds.
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			const int WM_RBUTTONDOWN = 0x0204;
			if (m.Msg == WM_RBUTTONDOWN)
			{
				// The low word of lParam holds x and the high word holds y, in client coordinates.
				var xPos = m.LParam.ToInt32() & 0xffff;
				var yPos = (int)(((long)m.LParam.ToInt32() & 0xffff0000) >> 16);
				var node = GetNodeAt(xPos, yPos);

				if (node == null || !node.Bounds.Contains(xPos, yPos))
				{
					// Returning early swallows the message, so clicks beside a node neither select
					// it nor reach the default handling.
					return;
				}
			}

			base.WndProc(ref m);
		}
	}
}
