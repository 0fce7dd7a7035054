/*
 * Shows a borderless popup with one selector per active score type, fills it from a list of
 * parameter values and hands the checked ones back as a new list. ScoreTypes must be assigned
 * before ParameterValues is set, because the setter walks that list to build the selectors. The
 * popup closes itself as soon as it loses focus. The last value of every selector is kept in a
 * static table shared by all popups, so an unchecked selector in a later popup starts from the
 * value last seen for its type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalc.Score;
using Infragistics.Win;
using NetUtils;
using UserProfile;

namespace ScoreCardUI
{
	public class FormScorePopup : Form
	{
		private List<ScoreType> m_ScoreTypes;
		/// <summary>
		/// Lookup of the assigned score types by ID; Add throws if two types share an ID.
		/// </summary>
		private Dictionary<short, ScoreType> m_ScoreTable = new Dictionary<short, ScoreType>();
		private static Dictionary<short, int> m_ScoreForTypes = new Dictionary<short, int>();

		private IContainer components;
		private ThemedPanel m_ThemedPanelBlocks;
		private Panel m_ScrollPanel;
		private Panel m_Panel;

		public List<ScoreType> ScoreTypes
		{
			get { return m_ScoreTypes; }
			set
			{
				m_ScoreTypes = value;

				m_ScoreTable.Clear();
				foreach (ScoreType type in m_ScoreTypes)
				{
					m_ScoreTable.Add(type.ID, type);
				}
			}
		}

		public List<BlockParameterValue> ParameterValues
		{
			get
			{
				List<BlockParameterValue> parameterValues = new List<BlockParameterValue>();
				BlockParameterValue parameterValue;
				foreach (UCTypeScoreSelector item in m_Panel.Controls)
				{
					if (item.Checked)
					{
						// Reusing the object stored in Tag means a value passed in through the
						// setter is updated in place and handed back, not copied.
						parameterValue = item.Tag as BlockParameterValue;
						if (parameterValue == null)
						{
							parameterValue = new BlockParameterValue();
						}

						parameterValue.ScoreType = item.ScoreType;
						parameterValue.Value = item.Value;
						parameterValues.Add(parameterValue);
					}
				}

				// The result is ordered by Value, not by score type, through
				// ParameterValuesComparer.
				parameterValues.Sort(new ParameterValuesComparer());

				return parameterValues;
			}
			set
			{
				List<BlockParameterValue> parameterValues = value;
				int tabIndex = 0;
				int topOffset = 0;

				UCTypeScoreSelector tscElement;
				foreach (ScoreType st in ScoreTypes)
				{
					if (st.IsActive)
					{
						tscElement = new UCTypeScoreSelector();
						tscElement.ScoreType = st;
						if (parameterValues != null)
						{
							foreach (BlockParameterValue bpv in parameterValues)
							{
								if (bpv.ScoreType.ID == st.ID)
								{
									tscElement.Checked = true;
									tscElement.Value = bpv.Value;
									tscElement.Tag = bpv;
									break;
								}
							}
						}
						m_Panel.Controls.Add(tscElement);
						// Selectors stack downward: with heights of 20 each, their tops are 0, 20,
						// 40 and so on, and each spans the panel width.
						tscElement.SetBounds(0, topOffset, m_Panel.ClientSize.Width, tscElement.Height);
						tscElement.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						tscElement.TabIndex = tabIndex++;
						topOffset += tscElement.Height;
					}
				}
			}
		}

		public FormScorePopup()
		{
			InitializeComponent();
		}

		private void FormScorePopup_Load(object sender, EventArgs e)
		{
			foreach (UCTypeScoreSelector item in m_Panel.Controls)
			{
				// Checked selectors keep the value from ParameterValues; only unchecked ones take
				// the remembered value.
				if (!item.Checked && m_ScoreForTypes.ContainsKey(item.ScoreType.ID))
				{
					item.Value = m_ScoreForTypes[item.ScoreType.ID];
				}
			}
		}

		private void FormScorePopup_Deactivate(object sender, EventArgs e)
		{
			foreach (UCTypeScoreSelector item in m_Panel.Controls)
			{
				if (m_ScoreForTypes.ContainsKey(item.ScoreType.ID))
				{
					m_ScoreForTypes[item.ScoreType.ID] = item.Value;
				}
				else
				{
					m_ScoreForTypes.Add(item.ScoreType.ID, item.Value);
				}
			}

			// Closing on Deactivate makes a click outside the popup dismiss it, after its values
			// have been saved.
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_ThemedPanelBlocks = new ThemedPanel();
			this.m_ScrollPanel = new Panel();
			this.m_Panel = new Panel();
			this.m_ThemedPanelBlocks.SuspendLayout();
			this.m_ScrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ThemedPanelBlocks
			// 
			this.m_ThemedPanelBlocks.AutoSize = true;
			this.m_ThemedPanelBlocks.Controls.Add(this.m_ScrollPanel);
			this.m_ThemedPanelBlocks.Dock = DockStyle.Fill;
			this.m_ThemedPanelBlocks.Location = new Point(0, 0);
			this.m_ThemedPanelBlocks.Name = "m_ThemedPanelBlocks";
			this.m_ThemedPanelBlocks.Padding = new Padding(2);
			this.m_ThemedPanelBlocks.Size = new Size(104, 16);
			this.m_ThemedPanelBlocks.TabIndex = 1;
			// 
			// m_ScrollPanel
			// 
			this.m_ScrollPanel.AutoScroll = true;
			this.m_ScrollPanel.AutoSize = true;
			this.m_ScrollPanel.Controls.Add(this.m_Panel);
			this.m_ScrollPanel.Dock = DockStyle.Fill;
			this.m_ScrollPanel.Location = new Point(2, 2);
			this.m_ScrollPanel.MaximumSize = new Size(0, 190);
			this.m_ScrollPanel.Name = "m_ScrollPanel";
			this.m_ScrollPanel.Size = new Size(100, 12);
			this.m_ScrollPanel.TabIndex = 1;
			// 
			// m_Panel
			// 
			this.m_Panel.AutoSize = true;
			this.m_Panel.Dock = DockStyle.Top;
			this.m_Panel.Location = new Point(0, 0);
			this.m_Panel.Name = "m_Panel";
			this.m_Panel.Size = new Size(100, 0);
			this.m_Panel.TabIndex = 0;
			// 
			// FormScorePopup
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = SystemColors.Window;
			this.ClientSize = new Size(104, 16);
			this.Controls.Add(this.m_ThemedPanelBlocks);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FormScorePopup";
			this.Text = "FormScorePopup";
			this.Deactivate += new EventHandler(this.FormScorePopup_Deactivate);
			this.Load += new EventHandler(this.FormScorePopup_Load);
			this.m_ThemedPanelBlocks.ResumeLayout(false);
			this.m_ThemedPanelBlocks.PerformLayout();
			this.m_ScrollPanel.ResumeLayout(false);
			this.m_ScrollPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	internal class ParameterValuesComparer : IComparer<BlockParameterValue>
	{
		#region IComparer<BlockParameterValue> Members

		public int Compare(BlockParameterValue x, BlockParameterValue y)
		{
			return x.Value.CompareTo(y.Value);
		}

		#endregion
	}
}
