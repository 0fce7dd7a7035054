/*
 * A user control that shows the picture of the selected item of an IEnumDescriptor on a square
 * button, with that item's Text in a label beside it. Setting Descriptor reloads the button's
 * image list from each item's Picture and then resets the selection to the first item.
 * SelectedIndex is stored as the button's ImageIndex, so the image list must be filled before an
 * index is set. Clicking the button, when the control is not ReadOnly and has a descriptor, opens
 * an EnumSwitchForm centred on the button with the same images, radius and arc, and copies back
 * the chosen index if the dialog returns OK. SkipPaint is passed down to both child controls and
 * also makes WndProc drop focus and paint messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OperatorUI
{
	public partial class EnumSwitch : UserControl
	{
		#region Events

		public event EventHandler SelectedIndexChanged;

		#endregion

		/// <summary>
		/// Arc given to each item in the pop-up; btnType_Click caps the total at 360, so at 45
		/// degrees eight items fill a full circle and four take half of it.
		/// </summary>
		private int FDegreesPerItem = 45;
		private int FRadius = 75;

		#region Properties

		public IEnumDescriptor Descriptor
		{
			get { return FDescriptor; }
			set
			{
				// Reference comparison, so assigning the same descriptor again neither rebuilds
				// the images nor resets the selection.
				if (!Object.ReferenceEquals(FDescriptor, value))
				{
					FDescriptor = value;
					// Images are loaded first because the index setter checks against
					// Descriptor.Items.Count and stores the index as the button's ImageIndex.
					this.InitImages();
					this.SelectedIndex = 0;
				}
			}
		}

		public ImageList Images
		{
			get { return this.imlButton; }
		}

		public int SelectedIndex
		{
			get { return this.btnType.ImageIndex; }
			set
			{
				// Negative or out-of-range values, and any value while Descriptor is null, are
				// ignored; with an empty descriptor even 0 is rejected, so the old label text
				// stays.
				if ((Descriptor != null) && (value > -1) && (value < Descriptor.Items.Count))
				{
					if (SelectedIndex != value)
					{
						this.btnType.ImageIndex = value;
						this.OnSelectedIndexChanged(new EventArgs());
					}
					// The label is refreshed even when the index did not change, so the Descriptor
					// setter's assignment of 0 updates the text when 0 was already selected.
					if ((Descriptor != null) && (SelectedIndex > -1))
					{
						this.lblTypeDescription.Text = Descriptor.Items[SelectedIndex].Text;
					}
				}
			}
		}

		public int DegreesPerItem
		{
			get { return FDegreesPerItem; }
			set { FDegreesPerItem = value; }
		}

		public bool ReadOnly
		{
			get { return this.FReadOnly; }
			set { this.FReadOnly = value; }
		}

		public bool SkipPaint
		{
			get { return FSkipPaint; }
			set
			{
				FSkipPaint = value;
				this.lblTypeDescription.SkipPaint = FSkipPaint;
				this.btnType.SkipPaint = FSkipPaint;
			}
		}

		public int Radius
		{
			get { return FRadius; }
			set
			{
				FRadius = value;
			}
		}

		#endregion

		#region Private fields

		private bool FSkipPaint;
		private bool FReadOnly;
		private IEnumDescriptor FDescriptor;

		#endregion

		#region Construction and initialization

		public EnumSwitch()
		{
			InitializeComponent();
			// Focus changes on the inner button are raised again as this control's own GotFocus
			// and LostFocus.
			btnType.GotFocus += new EventHandler(Type_GotFocus);
			btnType.LostFocus += new EventHandler(Type_LostFocus);
		}

		void Type_LostFocus(object sender, EventArgs e)
		{
			this.OnLostFocus(e);
		}

		void Type_GotFocus(object sender, EventArgs e)
		{
			this.OnGotFocus(e);
		}

		#endregion

		#region Event handling

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
		}

		#endregion

		#region Methods

		void InitImages()
		{
			this.Images.Images.Clear();
			if (Descriptor != null)
				for (int i = 0; i < Descriptor.Items.Count; i++)
					this.Images.Images.Add(Descriptor.Items[i].Picture);
		}

		#endregion

		#region Handlers

		private void btnType_Click(object sender, EventArgs e)
		{
			if (!ReadOnly && (Descriptor != null))
			{
				// The point is the button's centre in screen coordinates, and the form centres
				// itself on it.
				EnumSwitchForm dlg = new EnumSwitchForm(this, this.PointToScreen(new Point(this.btnType.Left + this.btnType.Width / 2, this.btnType.Top + this.btnType.Height / 2)));
				dlg.EnumImages = Images;
				// The form stores this as its ring radius and ignores values not above 80 (VShift
				// 30 plus button size 50).
				dlg.Diameter = Radius;
				// Example: 45 degrees times 5 items gives 225; 10 items would give 450, which is
				// clamped to 360. It is set before Data because assigning Data can recompute the
				// button positions from this arc.
				dlg.DegreesTotal = Math.Min(this.DegreesPerItem * this.Descriptor.Items.Count, 360);
				dlg.Data = this.Descriptor;
				// This comes after Data because the form's index points into the child buttons,
				// which only exist once Data has created them.
				dlg.SelectedEnumIndex = this.SelectedIndex;
				if (dlg.ShowDialog() == DialogResult.OK)
					this.SelectedIndex = dlg.SelectedEnumIndex;
			}
		}
		#endregion
		/// <summary>
		/// Clicking the description label moves focus to the control and raises Enter.
		/// </summary>
		private void lblTypeDescription_Click(object sender, EventArgs e)
		{
			this.Focus();
			this.OnEnter(e);
		}

		protected override void WndProc(ref Message m)
		{
			bool skip = true;
			// Only message numbers defined in Msg are examined; all other messages always reach
			// base.WndProc.
			if (Enum.IsDefined(typeof(Msg), m.Msg))
			{
				Msg msg = (Msg)m.Msg;
				switch (msg)
				{
					case Msg.WM_SETFOCUS:
					case Msg.WM_KILLFOCUS:
					case Msg.WM_PAINT:
					case Msg.WM_ERASEBKGND:
					case Msg.WM_NCPAINT:
						// When SkipPaint is true these five messages never reach default
						// processing, so the control neither paints nor handles focus messages at
						// this level.
						skip = !this.SkipPaint;
						break;
				}
			}
			if (skip)
			{
				base.WndProc(ref m);
			}
		}
	}
}
