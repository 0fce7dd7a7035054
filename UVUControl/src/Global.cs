/*
 * Declares mouse callback signatures that receive a CtrlBase with its client rectangle and point,
 * plus combinable bit-flag enums for pressed buttons and anchoring.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace UVUControl {
	public delegate void DelegateOnMouseUp(CtrlBase ctrl, Rectangle client, Point pt);
	public delegate void DelegateOnMouseMove(CtrlBase ctrl, Rectangle client, Point pt, CtrlMousePressed mouse);
	public delegate void DelegateOnClick(CtrlBase ctrl, Rectangle client, Point pt);

	[Flags]
	public enum CtrlMousePressed : uint {
		Left = 0x1,
		Right = 0x2
	}

	[Flags]
	public enum CtrlAnchor : uint {
		VCenter = 1u,
		Top = 2u,
		Button = 4u,
		HCenter = 8u,
		Left = 16u,
		Right = 32u
	}
}
