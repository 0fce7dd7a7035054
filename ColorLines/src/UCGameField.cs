/*
 * Hosts a GameFieldControl that fills the area, with a score label placed over it. The label is
 * updated whenever the field reports a score change. The field's completion is raised again as a
 * standard EventHandler event, with this control as the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ColorLines
{
    public class UCGameField : UserControl
    {
        private IContainer components;

        private GameFieldControl m_GameFieldControl;
        private int m_Score;
        private Label m_ScoreLabel;

        public event EventHandler OnGameCompleted;

        public int Score
        {
            get { return m_Score; }
        }

        public UCGameField()
        {
            InitializeComponent();
        }

        private void m_GameFieldControl_OnScoreChanged()
        {
           // The score is copied from the field, not added up here; Score returns the value copied
           // at the last change.
           m_Score = m_GameFieldControl.GameScore;
           m_ScoreLabel.Text = m_Score.ToString();
        }

        private void m_GameFieldControl_OnGameCompleted()
        {
            if (OnGameCompleted != null)
            {
                OnGameCompleted(this, new EventArgs());
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ScoreLabel = new System.Windows.Forms.Label();
            this.m_GameFieldControl = new ColorLines.GameFieldControl();
            this.SuspendLayout();
            // 
            // m_ScoreLabel
            // 
            this.m_ScoreLabel.AutoSize = true;
            this.m_ScoreLabel.Font = new System.Drawing.Font("Comic Sans MS", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.m_ScoreLabel.Location = new System.Drawing.Point(208, 28);
            this.m_ScoreLabel.Name = "m_ScoreLabel";
            this.m_ScoreLabel.Size = new System.Drawing.Size(30, 33);
            this.m_ScoreLabel.TabIndex = 1;
            this.m_ScoreLabel.Text = "0";
            // 
            // m_GameFieldControl
            // 
            this.m_GameFieldControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GameFieldControl.Location = new System.Drawing.Point(0, 0);
            this.m_GameFieldControl.Name = "m_GameFieldControl";
            this.m_GameFieldControl.Size = new System.Drawing.Size(302, 218);
            this.m_GameFieldControl.TabIndex = 0;
            this.m_GameFieldControl.OnScoreChanged += new ColorLines.GameFieldControl.GameChangedDelegate(this.m_GameFieldControl_OnScoreChanged);
            this.m_GameFieldControl.OnGameCompleted += new ColorLines.GameFieldControl.GameChangedDelegate(this.m_GameFieldControl_OnGameCompleted);
            // 
            // UCGameField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ScoreLabel);
            this.Controls.Add(this.m_GameFieldControl);
            this.Name = "UCGameField";
            this.Size = new System.Drawing.Size(302, 218);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
