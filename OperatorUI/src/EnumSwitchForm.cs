/*
 * A pop-up that places one round button per descriptor item around a circle and lets the user pick
 * one with the mouse or keyboard. InitializeShape sizes the form from the radius, button size and
 * margins, has InitializePoints compute each button's top-left corner on the arc, and clips the
 * window to the union of those circles. InitData then creates an EnumSwitchFormElement for each
 * item at those points, shifted from window to client coordinates. The selected element is held in
 * FSelectedElement, and its position in Controls is the public SelectedEnumIndex, so Controls must
 * hold only the elements, in item order. Releasing the mouse on the highlighted element or
 * pressing Enter closes the form with OK; losing activation closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OperatorUI
{
	public partial class EnumSwitchForm : Form
	{
		/// <summary>
		/// Win32 message numbers, and the activation state meaning inactive, compared in WndProc.
		/// </summary>
		private const int WM_ACTIVATE = 0x0006;
		private const int WM_NCACTIVATE = 0x0086;
		private const int WA_INACTIVE = 0;

		private int FCount = 8;
		/// <summary>
		/// Margins added on each side in InitializeShape; VShift also sets the lower bound for
		/// Diameter.
		/// </summary>
		private int HShift = 5;
		private int VShift = 30;

		#region Events

		public event EventHandler DbEnumElementChosen;

		#endregion

		#region Properties

		public ImageList EnumImages
		{
			get { return imlEnumImages; }
			set { imlEnumImages = value; }
		}

		public int SelectedEnumIndex
		{
			get
			{
				// IndexOf gives -1 when nothing is selected.
				return this.Controls.IndexOf(FSelectedElement);
			}
			set
			{
				// Out-of-range values are ignored; if the child is not an element, the cast gives
				// null and every highlight is cleared.
				if ((value >= 0) && (value < this.Controls.Count))
					SetSelected(FSelectedElement = this.Controls[value] as EnumSwitchFormElement);
			}
		}

		public IEnumDescriptor Data
		{
			get { return this.FData; }
			set { this.InitData(value); }
		}

		public int BorderWidth
		{
			// Example: a Width of 100 with a ClientSize.Width of 92 gives a 4-pixel border on each
			// side.
			get { return (this.Width - this.ClientSize.Width) / 2; }
		}

		public int HeaderWidth
		{
			// Title bar height: the whole height minus the client height minus one bottom border.
			get { return this.Height - this.ClientSize.Height - this.BorderWidth; }
		}

		public int Count
		{
			get { return this.FCount; }
			set
			{
				// Zero, negative and unchanged counts are ignored, so the shape and points are
				// rebuilt only when the number of buttons changes.
				if ((value > 0) && (this.FCount != value))
				{
					this.FCount = value;
					this.InitializeShape();
				}
			}
		}

		public int DegreesTotal
		{
			get { return this.FDegreesTotal; }
			set { this.FDegreesTotal = value; }
		}

		public int Diameter
		{
			get { return this.FRadius; }
			set
			{
				// Stored as the ring radius, and only when it differs and is above VShift plus
				// FButtonDiameter (80 by default); the form is not reshaped until InitializeShape
				// runs again.
				if ((this.FRadius != value) && (value > (this.VShift + this.FButtonDiameter)))
					this.FRadius = value;
			}
		}


		#endregion

		#region Private fields

		private Control FParent;
		private IEnumDescriptor FData;
		private int FRadius = 75;
		private int FDegreesTotal = 360;
		private int FButtonDiameter = 50;
		private EnumSwitchFormElement FSelectedElement;
		private Point[] FButtonPoints;

		#endregion

		#region Construction and initialization

		/// <summary>
		/// Public constructor to be used with enum descriptors
		/// </summary>
		/// <param name="_parent">Parent control</param>
		/// <param name="_location">Screen point the form is centered on</param>
		public EnumSwitchForm(Control _parent, Point _location)
		{
			InitializeComponent();
			InitializeShape();
			// The form is centred on the screen point using the size InitializeShape just set;
			// StartPosition is Manual, so this position is kept.
			Top = _location.Y - this.Height / 2;
			Left = _location.X - this.Width / 2;

			// Kept so that OnClosing can give focus back to the control that opened the form.
			this.FParent = _parent;
		}


		private void InitializeShape()
		{
			// Example with the defaults: height 75*2 + 50*2 + 30*2 = 310, width 75*2 + 50*2 + 5*2
			// = 260.
			this.Height = this.FRadius * 2 + this.FButtonDiameter * 2 + this.VShift * 2;
			this.Width = this.FRadius * 2 + this.FButtonDiameter * 2 + this.HShift * 2;

			// Points are computed after sizing because they depend on the new Width and Height.
			this.InitializePoints();

			GraphicsPath shape = new GraphicsPath();
			for (int i = 0; i < this.FCount; i++)
				shape.AddEllipse(this.FButtonPoints[i].X, this.FButtonPoints[i].Y, this.FButtonDiameter, this.FButtonDiameter);
			// The window region is the union of the button circles, so the space between buttons
			// is not part of the window.
			this.Region = new Region(shape);
		}

		void InitializePoints()
		{
			FButtonPoints = new Point[FCount];
			for (int i = 0; i < this.FCount; i++)
			{
				// The angle step is an integer division done before conversion, so 360/8 = 45 but
				// 225/7 = 32. Button i sits step*i degrees counterclockwise from the right of
				// centre; with radius 75 and a 45-degree step, i=2 gives X = Width/2 - 25 and Y =
				// Height/2 - 75 - 25.
				FButtonPoints[i].X = this.Width / 2 + (int)(Math.Cos(Math.PI * (FDegreesTotal / FCount) / 180 * i) * this.FRadius) - this.FButtonDiameter / 2;
				FButtonPoints[i].Y = this.Height / 2 - (int)(Math.Sin(Math.PI * (FDegreesTotal / FCount) / 180 * i) * this.FRadius) - this.FButtonDiameter / 2;
			}
		}

		void InitData(IEnumDescriptor _value)
		{
			// This makes sure a container exists to own the new elements.
			if (this.components == null) this.components = new System.ComponentModel.Container();
			// All children are removed first so that control indices match item indices, which
			// SelectedEnumIndex and MoveSelection rely on.
			this.Controls.Clear();
			if (_value != null)
			{
				EnumSwitchFormElement element = null;
				// Setting Count rebuilds FButtonPoints when the item count changes, so the loop
				// can index FButtonPoints[i]; for an empty descriptor Count rejects zero and stays
				// unchanged.
				this.Count = _value.Items.Count;
				for (int i = 0; i < _value.Items.Count; i++)
				{
					element = new EnumSwitchFormElement(this.components);
					// Images are matched to items by position, and an item with no image gets a
					// blank element.
					if ((EnumImages != null) && (i < EnumImages.Images.Count))
						element.Image = EnumImages.Images[i];
					// ChooseElement accepts an element only if its Tag is an
					// EnumDescriptorElement.
					element.Tag = _value.Items[i];
					// FButtonPoints are in window coordinates that include the frame, so the
					// border width and title height are subtracted to get client coordinates.
					element.Location = new Point(FButtonPoints[i].X - this.BorderWidth, FButtonPoints[i].Y - this.HeaderWidth);
					element.MouseEnter += new EventHandler(loButton_MouseEnter);
					element.MouseDown += new MouseEventHandler(loButton_MouseDown);
					element.MouseUp += new MouseEventHandler(loButton_MouseUp);
					this.Controls.Add(element);
					this.tipTool.SetToolTip(element, _value.Items[i].Caption);
				}
			}
		}

		void loButton_MouseUp(object sender, MouseEventArgs e)
		{
			EnumSwitchFormElement elem = sender as EnumSwitchFormElement;
			if (elem != null)
			{
				elem.Pressed = false;
				// A choice is made on release only if this element is still the highlighted one.
				if (elem.Active) ChooseElement(elem);
			}
		}

		void loButton_MouseDown(object sender, MouseEventArgs e)
		{
			EnumSwitchFormElement elem = sender as EnumSwitchFormElement;
			if (elem != null)
				elem.Pressed = true;
		}

		void loButton_MouseEnter(object sender, EventArgs e)
		{
			// Hovering moves the highlight, and a null sender clears every highlight.
			SetSelected(sender as EnumSwitchFormElement);
		}

		#endregion

		#region Methods

		void ChooseElement(EnumSwitchFormElement _element)
		{
			if (_element != null)
			{
				EnumDescriptorElement data = _element.Tag as EnumDescriptorElement;
				if (data != null) // selection is correct
				{
					// The event carries no data, so listeners read SelectedEnumIndex.
					if (this.DbEnumElementChosen != null) this.DbEnumElementChosen(this, EventArgs.Empty);
					this.DialogResult = DialogResult.OK;
					// Close runs OnClosing, which gives focus back to the parent control.
					this.Close();
				}
			}
		}
		#endregion

		#region Events handling

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_ACTIVATE:
					// The low word of WParam is the activation state; WA_INACTIVE means this form
					// is losing activation, for example when the user clicks outside it.
					int state = ((int)m.WParam) & 0xFFFF;
					if (state == WA_INACTIVE)
						if (DialogResult != DialogResult.OK)
						{
							DialogResult = DialogResult.Cancel;
							Close();
						}
					break;
				case WM_NCACTIVATE:
					int ht = (int)m.WParam;
					// The same check is made on non-client activation, where WParam is zero when
					// the frame is drawn as inactive.
					if (ht == WA_INACTIVE)
						if (DialogResult != DialogResult.OK)
						{
							DialogResult = DialogResult.Cancel;
							Close();
						}
					break;
			}
			// Always passed on, so default activation handling still runs.
			base.WndProc(ref m);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			FParent.Focus();
			base.OnClosing(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Right:
					// Right steps to the previous index and Left to the next one.
					this.MoveSelection(-1);
					break;
				case Keys.Left:
					this.MoveSelection(1);
					break;
				case Keys.Return:
					this.ChooseElement(FSelectedElement);
					break;
				case Keys.Escape:
					// Escape closes without setting DialogResult; a modal form closed this way
					// reports Cancel.
					this.Close();
					break;
			}
		}

		void MoveSelection(int _delta) // delta is either -1, or 1
		{
			// With nothing selected the start is 0, so Left selects index 1 and Right wraps to the
			// last element.
			int index = 0;
			if (this.FSelectedElement != null)
				index = this.Controls.IndexOf(this.FSelectedElement);
			index = index + _delta; // changing selection
			// The index wraps: from 0 with delta -1 it goes to Count-1, and past the last element
			// it returns to 0.
			if (index < 0)
				index = this.Controls.Count - 1;
			else if (index > this.Controls.Count - 1)
				index = 0;
			SetSelected(this.Controls[index] as EnumSwitchFormElement);
		}

		void SetSelected(EnumSwitchFormElement _element)
		{
			// Every child control must be an EnumSwitchFormElement, since the foreach casts each
			// one.
			foreach (EnumSwitchFormElement elem in this.Controls)
				elem.Active = Object.ReferenceEquals(elem, _element);
			FSelectedElement = _element;
		}

		#endregion
	}
}
