/*
 * Builds a filter row that shows the name of an external guide and the values picked from it as a
 * comma-separated list. Select opens a selection form seeded with the current values and takes
 * back whatever that form holds when it closes. Reset clears the selection. Both raise
 * OnControlStateChanged. Assigning SelectedValues always refreshes the read-only text box, which
 * TextDescription then reuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace OperatorUI
{
    public class UCExtGuideFilter : System.Windows.Forms.UserControl, IReadableProperty
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbSlectedData;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnReset;

        /// <summary>
        /// The setter rebuilds the text box from the new list, so assign through this property
        /// rather than through m_selectedValues.
        /// </summary>
        public List<Dalc.ExternalGuide.ExternalGuideData> SelectedValues { get { return m_selectedValues; } set { m_selectedValues = value; UpdateDescription(m_selectedValues); } }
        public Dalc.ExternalGuide.ExternalGuide ExtGuide { get; set; }


        public event Action OnControlStateChanged;

        private List<Dalc.ExternalGuide.ExternalGuideData> m_selectedValues = new List<Dalc.ExternalGuide.ExternalGuideData>();

        /// <summary>
        /// The guide's Name is read right away, so _guide must not be null.
        /// </summary>
        public UCExtGuideFilter(Dalc.ExternalGuide.ExternalGuide _guide)
        {
            InitializeComponent();
            ExtGuide = _guide;
            lblName.Text = ExtGuide.Name;
            btnSelect.Text = NetUIResources.ResStringLoader.LoadString("UCExtGuideFilter_Select");
            btnReset.Text = NetUIResources.ResStringLoader.LoadString("UCExtGuideFilter_Reset");

        }

        /// <summary>
        /// Joins each Value with ", " and then cuts the last two characters. For example, A and B
        /// give "A, B, " and then "A, B". A null or empty list clears the text box.
        /// </summary>
        private void UpdateDescription(List<Dalc.ExternalGuide.ExternalGuideData> _values)
        {
            if (_values != null && _values.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Dalc.ExternalGuide.ExternalGuideData d in _values)
                {
                    sb.Append(d.Value).Append(", ");
                }
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 2, 2);
                }
                tbSlectedData.Text = sb.ToString();
            }
            else
            {
                tbSlectedData.Text = "";
            }

        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            FormSelectExtGuideValues f = new FormSelectExtGuideValues(ExtGuide);
            f.SelectedValues = this.SelectedValues;
            // The ShowDialog result is not checked, so the form's SelectedValues is copied back
            // however the dialog was closed.
            f.ShowDialog();
            this.SelectedValues = f.SelectedValues;
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }

        #region IReadableProperty Members

        public string TextDescription
        {
            get
            {
                // Uses the text box built by UpdateDescription and prefixes it with the guide
                // name. This gives, for example, "Name: A, B".
                if (SelectedValues != null && SelectedValues.Count > 0)
                {
                    return (ExtGuide.Name + ": " + tbSlectedData.Text);
                }
                else
                {
                    return "";
                }
            }
        }

        #endregion

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Setting null goes through the setter, which clears the text box. TextDescription
            // then returns empty.
            SelectedValues = null;
            if (OnControlStateChanged != null)
                OnControlStateChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A one-row table holds the label and text box in percentage columns that share the width
        /// left over after two fixed columns of 80 and 83 pixels for the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.tbSlectedData = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.42043F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 82.57957F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbSlectedData, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnReset, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(674, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblName.Location = new System.Drawing.Point(3, 3);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(83, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "label1";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbSlectedData
            // 
            this.tbSlectedData.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbSlectedData.Location = new System.Drawing.Point(92, 5);
            this.tbSlectedData.Name = "tbSlectedData";
            this.tbSlectedData.ReadOnly = true;
            this.tbSlectedData.Size = new System.Drawing.Size(415, 20);
            this.tbSlectedData.TabIndex = 1;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSelect.Location = new System.Drawing.Point(513, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(74, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReset.Location = new System.Drawing.Point(597, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(70, 23);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // UCExtGuideFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCExtGuideFilter";
            this.Size = new System.Drawing.Size(674, 30);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
