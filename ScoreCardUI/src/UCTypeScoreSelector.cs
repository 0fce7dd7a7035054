/*
 * Pairs a check box that names a score type with a numeric score editor; ticking the box enables
 * the editor and clearing it disables it. Value is clamped to the editor's -100..100 range before
 * it is stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.Score;

namespace ScoreCardUI
{
    /// <summary>
    /// A row of the score popup: whether the score type is one of the parameter's values (Checked) and the score
    /// it gives (Value). The score can only be changed while the row is checked.
    /// </summary>
    public class UCTypeScoreSelector : UserControl
    {
        private ScoreType m_ScoreType;
        private CheckBox cbScoreType;
        private NumericUpDown numValue;

        public UCTypeScoreSelector()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScoreType ScoreType
        {
            get { return m_ScoreType; }
            set
            {
                m_ScoreType = value;
                // A null type leaves the check box without text.
                cbScoreType.Text = value == null ? string.Empty : value.Name;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked
        {
            get { return cbScoreType.Checked; }
            set { cbScoreType.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value
        {
            get { return (int)numValue.Value; }
            // Clamped first because NumericUpDown throws on values out of range: 150 is stored as
            // 100 and -250 as -100.
            set { numValue.Value = Math.Max(numValue.Minimum, Math.Min(numValue.Maximum, value)); }
        }

        /// <summary>
        /// numValue starts disabled to match the box, which starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbScoreType = new CheckBox();
            this.numValue = new NumericUpDown();
            ((ISupportInitialize)(this.numValue)).BeginInit();
            this.SuspendLayout();
            this.cbScoreType.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.cbScoreType.Location = new System.Drawing.Point(3, 3);
            this.cbScoreType.Name = "cbScoreType";
            this.cbScoreType.Size = new System.Drawing.Size(150, 20);
            this.cbScoreType.TabIndex = 0;
            this.cbScoreType.CheckedChanged += delegate { numValue.Enabled = cbScoreType.Checked; };
            this.numValue.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.numValue.Location = new System.Drawing.Point(160, 3);
            this.numValue.Maximum = 100;
            this.numValue.Minimum = -100;
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(60, 20);
            this.numValue.TabIndex = 1;
            this.numValue.Enabled = false;
            this.Controls.Add(this.numValue);
            this.Controls.Add(this.cbScoreType);
            this.Name = "UCTypeScoreSelector";
            this.Size = new System.Drawing.Size(224, 26);
            ((ISupportInitialize)(this.numValue)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
