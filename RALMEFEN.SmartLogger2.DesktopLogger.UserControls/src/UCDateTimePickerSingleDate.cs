/*
 * Wraps a DateTimePicker between two arrow images that step the date back or forward by one day.
 * The control exposes the picker's Value and re-raises its changes as its own ValueChanged event.
 * While the drop-down calendar is open, these events are held back; closing the calendar raises
 * one ValueChanged, even if the date did not change. Hovering over an arrow swaps it to a
 * highlighted image, and leaving restores the normal one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls
{
    public class UCDateTimePickerSingleDate : UserControl
    {
        /// <summary>
        /// True between the picker's DropDown and CloseUp events; OnValueChanged checks it to
        /// suppress events while the user browses the calendar.
        /// </summary>
        private bool m_isCalendarOpen;

        public UCDateTimePickerSingleDate()
        {
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            dateTimePicker.ValueChanged += (sender, args) => OnValueChanged(args);
            dateTimePicker.DropDown += (sender, args) => { m_isCalendarOpen = true; };
            // CloseUp clears the flag before raising, so the single event after browsing is not
            // suppressed.
            dateTimePicker.CloseUp += (sender, args) =>
            {
                m_isCalendarOpen = false;
                OnValueChanged(EventArgs.Empty);
            };
        }

        public DateTime Value
        {
            get { return dateTimePicker.Value; }

            set { dateTimePicker.Value = value; }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Copying the delegate to a local first prevents a handler removed between the check and
        /// the call from causing a null invocation.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs args)
        {
            if (m_isCalendarOpen)
            {
                return;
            }

            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void previousDatePictureBox_Click(object sender, EventArgs e)
        {
            // AddDays crosses month and year bounds, so the first of a month steps to the last day
            // of the previous month. The picker's setter rejects values outside its MinDate and
            // MaxDate.
            dateTimePicker.Value = dateTimePicker.Value.AddDays(-1);
        }

        private void nextDayPictureBox_Click(object sender, EventArgs e)
        {
            dateTimePicker.Value = dateTimePicker.Value.AddDays(1);
        }

        /// <summary>
        /// Shared by both arrows; the sender is compared with each box to choose which image to
        /// swap.
        /// </summary>
        private void PictureBoxOnMouseHover(object sender, EventArgs e)
        {
            if (previousDatePictureBox.Equals(sender))
            {
                // Previous Day
                previousDatePictureBox.Image = Properties.Resources.previous_left_hover;
            }
            else if (nextDayPictureBox.Equals(sender))
            {
                // Next Day
                nextDayPictureBox.Image = Properties.Resources.previous_right_hover;
            }
        }

        private void PictureBoxOnMouseLeave(object sender, EventArgs e)
        {
            if (previousDatePictureBox.Equals(sender))
            {
                // Previous Day
                previousDatePictureBox.Image = Properties.Resources.previous_left;
            }
            else if (nextDayPictureBox.Equals(sender))
            {
                // Next Day
                nextDayPictureBox.Image = Properties.Resources.previous_right;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.previousDatePictureBox = new System.Windows.Forms.PictureBox();
            this.nextDayPictureBox = new System.Windows.Forms.PictureBox();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.previousDatePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextDayPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // previousDatePictureBox
            // 
            this.previousDatePictureBox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
            this.previousDatePictureBox.Image = global::RALMEFEN.SmartLogger2.DesktopLogger.UserControls.Properties.Resources.previous_left;
            this.previousDatePictureBox.InitialImage = global::RALMEFEN.SmartLogger2.DesktopLogger.UserControls.Properties.Resources.previous_left;
            this.previousDatePictureBox.Location = new System.Drawing.Point(0, 4);
            this.previousDatePictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.previousDatePictureBox.Name = "previousDatePictureBox";
            this.previousDatePictureBox.Size = new System.Drawing.Size(6, 12);
            this.previousDatePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.previousDatePictureBox.TabIndex = 2;
            this.previousDatePictureBox.TabStop = false;
            this.previousDatePictureBox.Click += new System.EventHandler(this.previousDatePictureBox_Click);
            this.previousDatePictureBox.MouseLeave += new System.EventHandler(this.PictureBoxOnMouseLeave);
            this.previousDatePictureBox.MouseHover += new System.EventHandler(this.PictureBoxOnMouseHover);
            // 
            // nextDayPictureBox
            // 
            this.nextDayPictureBox.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right));
            this.nextDayPictureBox.Image = global::RALMEFEN.SmartLogger2.DesktopLogger.UserControls.Properties.Resources.previous_right;
            this.nextDayPictureBox.InitialImage = global::RALMEFEN.SmartLogger2.DesktopLogger.UserControls.Properties.Resources.previous_right;
            this.nextDayPictureBox.Location = new System.Drawing.Point(109, 4);
            this.nextDayPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.nextDayPictureBox.Name = "nextDayPictureBox";
            this.nextDayPictureBox.Size = new System.Drawing.Size(6, 12);
            this.nextDayPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.nextDayPictureBox.TabIndex = 1;
            this.nextDayPictureBox.TabStop = false;
            this.nextDayPictureBox.Click += new System.EventHandler(this.nextDayPictureBox_Click);
            this.nextDayPictureBox.MouseLeave += new System.EventHandler(this.PictureBoxOnMouseLeave);
            this.nextDayPictureBox.MouseHover += new System.EventHandler(this.PictureBoxOnMouseHover);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            dateTimePicker.Format = DateTimePickerFormat.Short;
            this.dateTimePicker.Location = new System.Drawing.Point(11, 0);
            this.dateTimePicker.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(93, 20);
            this.dateTimePicker.TabIndex = 4;
            // 
            // UCDateTimePickerSingleDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.previousDatePictureBox);
            this.Controls.Add(this.nextDayPictureBox);
            this.MinimumSize = new System.Drawing.Size(115, 20);
            this.Name = "UCDateTimePickerSingleDate";
            this.Size = new System.Drawing.Size(115, 20);
            ((System.ComponentModel.ISupportInitialize)(this.previousDatePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextDayPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private PictureBox nextDayPictureBox;
        private PictureBox previousDatePictureBox;
        private DateTimePicker dateTimePicker;
    }
}
