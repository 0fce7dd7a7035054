/*
 * A round, self-painted button that EnumSwitchForm uses for one enum item. Its Region is clipped
 * to an ellipse of its own size at construction. OnPaint draws one of three background images from
 * imlBack, using index 2 when Pressed, else 1 when Active, else 0, and then centres the item image
 * on top. Setting Active or Pressed invalidates the control so the new state is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OperatorUI
{
	public partial class EnumSwitchFormElement : UserControl
	{
		#region Events

		public event EventHandler DbEnumElementChosen;

		#endregion

		#region Properties

		public Image Image
		{
			get { return this.FImage; }
			set { this.FImage = value; }
		}

		public bool Active
		{
			get { return this.FActive; }
			set
			{
				this.FActive = value;
				this.Invalidate();
			}
		}

		public bool Pressed
		{
			get { return FPressed; }
			set
			{
				FPressed = value;
				this.Invalidate();
			}
		}

		#endregion

		#region Private fields
		private bool FActive;
		private bool FPressed;
		private Image FImage;

		#endregion

		#region Construction and initialization

		/// <summary>
		/// The control registers itself in the given container, which then disposes it along with
		/// the owner's components.
		/// </summary>
		public EnumSwitchFormElement(IContainer container) : base()
		{
			components = new System.ComponentModel.Container();
			// These styles make the control paint only in OnPaint with double buffering, redraw on
			// resize and accept focus.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.Selectable, true);

			container.Add(this);
			InitializeComponent();
			// This must come after InitializeComponent, which sets the 50x50 size the ellipse is
			// built from.
			this.InitializeRegion();
		}

		#endregion

		#region Event handling

		protected virtual void OnDbEnumElementChosen(EventArgs e)
		{
			if (DbEnumElementChosen != null) DbEnumElementChosen(this, e);
		}


		#endregion

		#region Methods

		void InitializeRegion()
		{
			GraphicsPath shape = new GraphicsPath();
			shape.AddEllipse(0, 0, this.Width, this.Height);

			this.Region = new Region(shape);
		}

		#endregion

		#region Control painting

		protected override void OnPaint(PaintEventArgs e)
		{
			int index = 0;
			if (this.FPressed)
				index = 2;
			else if (this.FActive)
				index = 1;

			// The background is drawn at -1,-1, shifted one pixel up and left inside the clipped
			// ellipse.
			e.Graphics.DrawImage(this.imlBack.Images[index], -1, -1);
			if (FImage != null)
			{
				// Example: a 32x32 image on a 50x50 element is drawn at 9,9.
				e.Graphics.DrawImage(FImage, (this.Width - FImage.Width) / 2, (this.Height - FImage.Height) / 2);
			}
		}

		#endregion
		protected override bool IsInputKey(Keys keyData)
		{
			bool result = false;
			switch (keyData)
			{
				// Left and Right count as input keys, so they go to key handling instead of moving
				// focus; with the form's KeyPreview they reach EnumSwitchForm.OnKeyDown.
				case Keys.Left:
				case Keys.Right:
					result = true;
					break;
			}
			return result;
		}
	}
}
