/*
 * Collects the inputs for a score statistics report and opens the statistics window with the
 * matching score cards. The inputs are operators or whole departments, a preset or custom time
 * range, and a statistics kind (parameter, block or score card). Load builds the
 * operator-to-department map and then calls InitControls to fill the combos. Opening the name
 * drop-down runs PrepareData, which loads cards grouped by template into m_cardsAndCardTemplates
 * and lists the distinct names. btnBuild_Click filters that cached map by the chosen name. Every
 * input change clears the chosen name, so Build cannot run until the drop-down is reopened and
 * PrepareData runs again with the current inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Dalc;
using Dalc.Score;
using Dalc.AR;
using ScoreStatistics.Classes;
using ArGui;
using System.Text;
using NetUtils;
using ErrorsHandling;

namespace ScoreStatistics
{
	public partial class FormParametersSelection : System.Windows.Forms.Form
	{
		#region Fields

		private ArGui.UserWrapper m_User = new UserWrapper();
		/// <summary>
		/// Preset ranges bound to cmbTimeRange; GetTimeInterval returns the selected instance
		/// itself.
		/// </summary>
		private BindingList<TimeInterval> m_TimeRanges = new BindingList<TimeInterval>();
		private BindingList<ParameterType> m_ParameterTypes = new BindingList<ParameterType>();
		/// <summary>
		/// Cards grouped by template, written by PrepareData and read by btnBuild_Click; null until
		/// PrepareData has run with valid inputs.
		/// </summary>
		private Dictionary<Dalc.Score.CardTemplate, List<Dalc.Score.Card>> m_cardsAndCardTemplates;
		private ErrorHelper m_ErrorHelper = new ErrorHelper();
		/// <summary>
		/// Starts at ExistingTimeRange (the enum's zero value), which matches the radio button
		/// checked in the designer.
		/// </summary>
		private GroupBoxState m_GroupBoxState;
		/// <summary>
		/// Every operator-list entry, both per-department group entries and individual operators,
		/// mapped to its department.
		/// </summary>
		private Dictionary<CTIOperatorWrapper, Dalc.AR.Departament> m_OperatorDepartament;
		/// <summary>
		/// Only the checked group entries; null when none is checked, in which case
		/// GetCardTemplates adds no department cards.
		/// </summary>
		private Dictionary<CTIOperatorWrapper, Dalc.AR.Departament> m_OperatorDepartamentSelected;

		public enum GroupBoxState
		{
			ExistingTimeRange,
			CustomTimeRange
		}

		#endregion		

		#region Constructor
		public FormParametersSelection()
		{
			InitializeComponent();

			System.Globalization.DateTimeFormatInfo dtf = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			// A "M/d/yyyy" culture pattern is swapped for "dd/MM/yyyy", the time pattern is
			// appended, and the whole string is lower-cased. For example, "M/d/yyyy" with "h:mm
			// tt" gives "dd/mm/yyyy h:mm tt".
			string mask = (((dtf.ShortDatePattern == "M/d/yyyy" ? "dd/MM/yyyy" : dtf.ShortDatePattern) + " ") + dtf.ShortTimePattern).ToLower();
			this.dteStartTo.MaskInput = mask;
			this.dteStartFrom.MaskInput = mask;
			// Today at 00:00 plus 24 hours minus one second gives 23:59:59 today, so the default
			// custom range covers the whole current day.
			this.dteStartTo.DateTime = System.DateTime.Today.AddHours(24).AddSeconds(-1);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Must run after m_OperatorDepartament is built, since the loop below enumerates it.
		/// Calling it twice would append every preset and type again.
		/// </summary>
		public void InitControls()
		{			
			m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousDay, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_PreviousDay")));
			m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousWeek, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_PreviousWeek")));
			m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousMonth, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_PreviousMonth")));
			m_TimeRanges.Add(new TimeInterval(TimeIntervalType.PreviousQuarter, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_PreviousQuarter")));
			cmbTimeRange.DataSource = m_TimeRanges;

			m_ParameterTypes.Add(new ParameterType(StatisticsParameter.Parameter, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_Parameter")));
			m_ParameterTypes.Add(new ParameterType(StatisticsParameter.Block, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_Block")));
			m_ParameterTypes.Add(new ParameterType(StatisticsParameter.ScoreCard, NetUIResources.ResStringLoader.LoadString("FormParametersSelection_ScoreCard")));
			cmbParameterTypes.DataSource = m_ParameterTypes;

			foreach (var wrapper in m_OperatorDepartament)
			{
				this.cmbOperators.Items.Add(wrapper.Key);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Administrators see all departments plus one extra entry with an empty Guid ID; other
		/// users see only their own department. Each department contributes a group entry with a
		/// fresh random ID, followed by the operators CanShowOperator allows.
		/// </summary>
		private void FormParametersSelection_Load(object sender, System.EventArgs e)
		{
			List<Departament> departaments = new List<Departament>();

			if (ArManager.Instance.IsAdministrator)
			{

				departaments = ArDalc.Instance.GetDepartaments();
				Departament dummy = new Departament();
				dummy.ID = Guid.Empty;
				dummy.Name = NetUIResources.ResStringLoader.LoadString("DummyDepartamentName");
				departaments.Add(dummy);
			}
			else
			{
				departaments.Add((Departament)ArManager.Instance.Departament);
			}

			m_OperatorDepartament = new Dictionary<CTIOperatorWrapper, Departament>();

			foreach (var item in departaments)
			{
				CTIOperatorWrapper wrapper = new CTIOperatorWrapper();
                wrapper.OperatorNameEx = NetUIResources.ResStringLoader.LoadString("FormParametersSelection_DepartamentOperators") + " '" + item.Name + "'";
				wrapper.ID = System.Guid.NewGuid();
				// Group entries are later recognised by this flag together with their ID in
				// cmbUsers_DataChanged.
				wrapper.IsGroupOfOperators = true;
				m_OperatorDepartament.Add(wrapper, item);


				var operators = Dalc.AR.ArDalc.Instance.GetDepartamentOperators(item.ID, false);
				foreach (var op in operators)
				{
					if (ArManager.Instance.CanShowOperator(op.ID))
					{

						var opWrapper = new CTIOperatorWrapper((Dalc.CTIOperator)op);
						m_OperatorDepartament.Add(opWrapper, item);
					}
				}
			}

			m_User.User = (User)Dalc.AR.ArDalc.Instance.GetUser(new Guid("FB922C5B-0AF9-49D4-87E5-F3EC00BF1540"));
			// Runs last, because InitControls reads the map built above.
			InitControls();
		}

		/// <summary>
		/// Exactly one panel is enabled at a time, and the stored state decides which editors
		/// GetTimeInterval reads.
		/// </summary>
		public void ToggleGroupBoxState(GroupBoxState _state)
		{
			if (_state == GroupBoxState.CustomTimeRange)
			{
				pnlExistingTimeRange.Enabled = false;
				pnlCustomTimeRange.Enabled = true;
			}
			else
			{
				pnlCustomTimeRange.Enabled = false;
				pnlExistingTimeRange.Enabled = true;
			}

			m_GroupBoxState = _state;
		}

		/// <summary>
		/// Switching radio buttons raises CheckedChanged on both buttons; the Checked test lets
		/// only the newly checked one change state.
		/// </summary>
		private void rbExistingTimeRange_CheckedChanged(object sender, System.EventArgs e)
		{
			cmbParameterNames.SelectedItem = null;
			if (rbExistingTimeRange.Checked)
				ToggleGroupBoxState(GroupBoxState.ExistingTimeRange);
		}

		private void rbCustomTimeRange_CheckedChanged(object sender, System.EventArgs e)
		{
			cmbParameterNames.SelectedItem = null;
			if(rbCustomTimeRange.Checked)
				ToggleGroupBoxState(GroupBoxState.CustomTimeRange);
		}


			#region Gets
		/// <summary>
		/// In preset mode this returns null when nothing is selected. In custom mode it always
		/// returns a new interval holding the two editor values as entered.
		/// </summary>
		private TimeInterval GetTimeInterval()
		{
			switch (m_GroupBoxState)
			{
				case GroupBoxState.ExistingTimeRange:
						if (cmbTimeRange.SelectedItem != null)
						{
							object item = cmbTimeRange.SelectedItem.ListObject;

							if (item is TimeInterval)
								return (TimeInterval)item;
						}
					break;
				case GroupBoxState.CustomTimeRange:
					TimeInterval timeInterval = new TimeInterval();

					timeInterval.From = dteStartFrom.DateTime;
					timeInterval.To = dteStartTo.DateTime;

					return timeInterval;
			}

			return null;
		}

		/// <summary>
		/// Returns null rather than an empty list, because callers test for null to flag
		/// cmbOperators.
		/// </summary>
		private List<CTIOperatorWrapper> GetOperators()
		{
			List<CTIOperatorWrapper> ops = new List<CTIOperatorWrapper>();
			foreach (var item in this.cmbOperators.CheckedItems)
			{
				if (item is CTIOperatorWrapper)
					ops.Add((CTIOperatorWrapper)item);
			}

			if (ops.Count == 0)
				return null;
			else
				return ops;
		}

		private ParameterType GetParameterType()
		{
			if (cmbParameterTypes.SelectedItem != null)
			{
				ParameterType parameterType = (ParameterType)cmbParameterTypes.SelectedItem.ListObject;								
				return parameterType;
			}
			
			return null;
		}
		#endregion

        /// <summary>
        /// Every listed property comes from the source card except Operator, which becomes the
        /// wrapper's CTIOperator. Department cards therefore carry the selected group entry's
        /// operator.
        /// </summary>
        private Card GetCardCopy(Card card, CTIOperatorWrapper op)
        {
            Card newCard = new Card();
            newCard.BlockParameterValues = card.BlockParameterValues;
            newCard.CallID = card.CallID;
            newCard.CallLID = card.CallLID;
            newCard.CardTemplateID = card.CardTemplateID;
            newCard.Comments = card.Comments;
            newCard.DateCreate = card.DateCreate;
            newCard.GlobalParameterValues = card.GlobalParameterValues;
            newCard.ID = card.ID;
            newCard.Name = card.Name;
            newCard.Operator = op.CTIOperator;
            newCard.StartTime = card.StartTime;
            newCard.Task = card.Task;
            newCard.TotalScore = card.TotalScore;
            newCard.User = card.User;

            return newCard;
        }

		/// <summary>
		/// Loads every card in the range, then appends operator-reassigned copies of each selected
		/// department's cards. A card is kept only if its operator ID matches a selected entry and
		/// its template resolves. Example: two cards by selected operator A on template T1 and one
		/// card by an unselected operator give {T1: [both A cards]}.
		/// </summary>
		private Dictionary<CardTemplate, List<Card>> GetCardTemplates(List<CTIOperatorWrapper> _Operators, TimeInterval _TimeInterval)
		{
			var itemsOperators = Dalc.Score.ScoreDalc.Instance.GetCards(_TimeInterval.From, _TimeInterval.To);
            if (m_OperatorDepartamentSelected != null)
            {
                foreach (var item in  m_OperatorDepartamentSelected)
                {
                    var cardsDepartament = Dalc.Score.ScoreDalc.Instance.GetCardsByDepartament(_TimeInterval.From, _TimeInterval.To, item.Value.ID);
                    if(cardsDepartament != null)
                    {
                        foreach(var card in cardsDepartament)
                        {
                            itemsOperators.Add(GetCardCopy(card, item.Key));
                        }
                    }
                }
            }

			Dictionary<CardTemplate, List<Card>> cardsAndCardTemplates = new Dictionary<CardTemplate, List<Card>>();

			foreach (Card card in itemsOperators)
			{
				foreach (CTIOperatorWrapper Operator in _Operators)
				{
                    // Cards with no operator are skipped; the inner loop stops at the first
                    // matching operator, so a card is added only once.
                    if (card.Operator != null && Operator.ID == card.Operator.ID)
					{
						CardTemplate cardTemplate = Dalc.Score.ScoreDalc.Instance.GetCardTemplate(card.CardTemplateID);
						if (cardTemplate == null)
						{
							// A card whose template cannot be found is dropped.
							break;
						}

						Dalc.Score.ScoreDalc.Instance.LoadCardTemplate(cardTemplate, false);

						// Grouping depends on CardTemplate equality for the instances returned by
						// separate GetCardTemplate calls.
						if (cardsAndCardTemplates.ContainsKey(cardTemplate))
						{
							cardsAndCardTemplates[cardTemplate].Add(card);
						}
						else
						{
							List<Card> newCards = new List<Card>();
							newCards.Add(card);

							cardsAndCardTemplates.Add(cardTemplate, newCards);
						}
						break;
					}
				}
			}
			return cardsAndCardTemplates;
		}		

		/// <summary>
		/// Checks operators, then time range, then type; the first missing input is flagged and
		/// nothing is loaded. Otherwise the cards are reloaded and cmbParameterNames is bound to
		/// the distinct parameter types, block types or templates they use.
		/// </summary>
		private void PrepareData()
		{
			List<CTIOperatorWrapper> _Operators = GetOperators();
			TimeInterval _TimeInterval = GetTimeInterval();
			ParameterType _ParameterType = GetParameterType();

			this.m_ErrorHelper.Clear();
			if (_Operators != null)
			{
				if (_TimeInterval != null)
				{
					if (_ParameterType != null)
					{
						m_cardsAndCardTemplates = GetCardTemplates(_Operators, _TimeInterval);
						cmbParameterNames.Items.Clear();

						switch (_ParameterType.StatisticsParameter)
						{
							case StatisticsParameter.Parameter:

								BindingList<BlockParameterType> blockParameterTypes = new BindingList<BlockParameterType>();
								foreach (CardTemplate cardTemplate in m_cardsAndCardTemplates.Keys)
								{
									foreach (Block block in cardTemplate.Blocks)
									{
										foreach (BlockParameter parameter in block.Parameters)
										{
											// Contains uses Equals, so equal parameter types from
											// different templates appear once.
											if (!blockParameterTypes.Contains(parameter.ParameterType))
											{
												blockParameterTypes.Add(parameter.ParameterType);
											}
										}
									}
								}

								cmbParameterNames.DisplayMember = "Name";
								cmbParameterNames.DataSource = blockParameterTypes;
								break;
							case StatisticsParameter.Block:

								BindingList<BlockType> blockTypes = new BindingList<BlockType>();
								foreach (CardTemplate cardTemplate in m_cardsAndCardTemplates.Keys)
								{
									foreach (Block block in cardTemplate.Blocks)
									{
										if (!blockTypes.Contains(block.BlockType))
										{
											blockTypes.Add(block.BlockType);
										}
									}
								}
								cmbParameterNames.DisplayMember = "Name";
								cmbParameterNames.DataSource = blockTypes;
								break;
							case StatisticsParameter.ScoreCard:

								BindingList<CardTemplate> _cardTemplates = new BindingList<CardTemplate>();
								foreach (CardTemplate cardTemplate in m_cardsAndCardTemplates.Keys)
								{
									_cardTemplates.Add(cardTemplate);									
								}

								cmbParameterNames.DisplayMember = "Name";
								cmbParameterNames.DataSource = _cardTemplates;
								break;
						}						
					}
					else
					{
						this.m_ErrorHelper.Add(this.cmbParameterTypes);
					}
				}
				else
				{
					this.m_ErrorHelper.Add(this.cmbTimeRange);
				}
			}
			else
			{
				this.m_ErrorHelper.Add(this.cmbOperators);
			}
		}			

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			PrepareData();
		}

		/// <summary>
		/// The object is a BlockParameterType, BlockType or CardTemplate, depending on which list
		/// PrepareData last bound.
		/// </summary>
		private object GetSelectedParameterName()
		{
			if (cmbParameterNames.SelectedItem != null)
			{
				return cmbParameterNames.SelectedItem.ListObject;
			}

			return null;
		}		
		#endregion		

		/// <summary>
		/// Validates like PrepareData and also requires a name. It then keeps only the cached
		/// templates that contain the chosen parameter type or block type, or that equal the chosen
		/// template, each with its full card list.
		/// </summary>
		private void btnBuild_Click(object sender, System.EventArgs e)
		{
			List<CTIOperatorWrapper> _Operators = GetOperators();
			TimeInterval _TimeInterval = GetTimeInterval();
			ParameterType _ParameterType = GetParameterType();
			object _ParameterName = GetSelectedParameterName();

			this.m_ErrorHelper.Clear();
			if (_Operators != null)
			{
				if (_TimeInterval != null)
				{
					if (_ParameterType != null)
					{
						if (_ParameterName != null)
						{
							bool cardTemplateAdded = false;
							Dictionary<CardTemplate, List<Card>> cardsAndCardTemplates = new Dictionary<CardTemplate, List<Card>>();
							
							switch (_ParameterType.StatisticsParameter)
							{
								case StatisticsParameter.Parameter:

									BlockParameterType selectedParameterType = (BlockParameterType)_ParameterName;
									foreach (CardTemplate cardTemplate in m_cardsAndCardTemplates.Keys)
									{
										foreach (Block block in cardTemplate.Blocks)
										{
											foreach (BlockParameter parameter in block.Parameters)
											{
												if (parameter.ParameterType.Equals(selectedParameterType) && !cardsAndCardTemplates.ContainsKey(cardTemplate))
												{
													cardsAndCardTemplates.Add(cardTemplate, m_cardsAndCardTemplates[cardTemplate]);
                                                    // The flag carries the match out of the block loop
                                                    // so each template is added at most once; it is
                                                    // reset for the next template.
                                                    cardTemplateAdded = true;
													break;
												}
											}

											if (cardTemplateAdded)
											{
												cardTemplateAdded = false;
												break;
											}	
										}
									}

									break;
								case StatisticsParameter.Block:

									BlockType selectedBlockType = (BlockType)_ParameterName;
									foreach (CardTemplate cardTemplate in m_cardsAndCardTemplates.Keys)
									{
										foreach (Block block in cardTemplate.Blocks)
										{
											if (block.BlockType.Equals(selectedBlockType) && !cardsAndCardTemplates.ContainsKey(cardTemplate))
											{
												cardsAndCardTemplates.Add(cardTemplate, m_cardsAndCardTemplates[cardTemplate]);
												break;
											}
										}
									}
									break;
								case StatisticsParameter.ScoreCard:

									CardTemplate selectedCardTemplate = (CardTemplate)_ParameterName;

									foreach (CardTemplate cardTemplate in m_cardsAndCardTemplates.Keys)
									{
										if (selectedCardTemplate.Equals(cardTemplate))
										{
											// The selected object is used as the key, which works
											// because it equals a key in the cached map.
											cardsAndCardTemplates.Add(selectedCardTemplate, m_cardsAndCardTemplates[selectedCardTemplate]);
											break;
										}
									}

									break;
							}

							System.TimeSpan span;
							DateTime dtTo = _TimeInterval.To;
							// Only calendar days count. From 10:00 on day 0 to 23:59 on day 93
							// gives span.Days 93, which exceeds the 92-day limit below.
							span = dtTo.Date - _TimeInterval.From.Date;

							FormStatistics statistics = new FormStatistics(cardsAndCardTemplates, _ParameterType.StatisticsParameter, _ParameterName, _TimeInterval, this.chkFullInterval.Checked, null, AverageType.None, null);
							// The 92-day limit applies only to full-interval reports; group
							// selections always fall under it because they force the box checked.
							if (this.chkFullInterval.Checked)
							{
								if (span.Days <= 92)
									statistics.ShowDialog();
								else
									Warnings.ShowWarning("ScoreStatistics_TimeRange3Month");
							}
							else
								statistics.ShowDialog();
						}
						else
						{
							this.m_ErrorHelper.Add(this.cmbParameterNames);
						}
					}
					else
					{
						this.m_ErrorHelper.Add(this.cmbParameterTypes);
					}
				}
				else
				{
					this.m_ErrorHelper.Add(this.cmbTimeRange);
				}
			}
			else
			{
				this.m_ErrorHelper.Add(this.cmbOperators);
			}
		}

		/// <summary>
		/// The card query runs on every drop-down opening, so the list always reflects the current
		/// inputs; the wait cursor covers the query.
		/// </summary>
		private void cmbParameterNames_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			PrepareData();
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// The designer also sets this button as the form's CancelButton with a Cancel dialog
		/// result.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Rebuilds m_OperatorDepartamentSelected from scratch on every change. Any checked group
		/// entry forces full-interval mode and locks the check box; with no groups checked, the box
		/// is unlocked again.
		/// </summary>
		private void cmbUsers_DataChanged()
		{
			this.chkFullInterval.Enabled = true;
			this.m_OperatorDepartamentSelected = null;
			StringBuilder operatorsSelected = new StringBuilder();
			foreach (var item in this.cmbOperators.CheckedItems)
			{
				if (item is CTIOperatorWrapper)
				{
					foreach (var op in m_OperatorDepartament)
					{
						// A checked entry matches a map entry only when it is a group entry with
						// the same ID, so individual operators never add departments.
						if (((CTIOperatorWrapper)item).IsGroupOfOperators && ((CTIOperatorWrapper)item).ID == op.Key.ID)
						{
							this.chkFullInterval.Checked = true;
							this.chkFullInterval.Enabled = false;
							if (m_OperatorDepartamentSelected == null)
								m_OperatorDepartamentSelected = new Dictionary<CTIOperatorWrapper, Departament>();

							m_OperatorDepartamentSelected.Add(op.Key, op.Value);
						}

					}
					operatorsSelected.Append(((CTIOperatorWrapper)item).OperatorNameEx + "; ");
				}
			}

			cmbParameterNames.SelectedItem = null;
		}
		/// <summary>
		/// This handler and the ones below clear the chosen name, forcing a fresh PrepareData
		/// before Build can use the cached cards.
		/// </summary>
		private void cmbTimeRange_ValueChanged(object sender, EventArgs e)
		{
			cmbParameterNames.SelectedItem = null;
		}
		private void dteStartFrom_ValueChanged(object sender, EventArgs e)
		{
			cmbParameterNames.SelectedItem = null;
		}
		private void dteStartTo_ValueChanged(object sender, EventArgs e)
		{
			cmbParameterNames.SelectedItem = null;
		}
		private void cmbParameterTypes_ValueChanged(object sender, EventArgs e)
		{
			cmbParameterNames.SelectedItem = null;
		}
	}
}
