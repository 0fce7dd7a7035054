/*
 * Wizard page where the user picks what to report on (a block parameter, a block type or a whole
 * card template) and how averages are computed, and which then gathers the matching score cards.
 * ShowPage reads the selected operators, groups, departments, station flag and time interval from
 * the shared ValuesTable. CheckInput validates the combos, calls GetCards and writes the chosen
 * parameter, the cards grouped by template, the full-interval flag, the person map and the average
 * type back into the table. GetCards relabels the cards of departments, groups and the station
 * with synthetic operators, so later steps can treat each of them as one person, and records in
 * m_OpertorIdType who each synthetic ID stands for. ShowPage must run before CheckInput, since
 * GetCards relies on the lists and the map it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ArGui;
using Dalc;
using Dalc.Score;
using NetUIResources;
using NetUtils;
using ScoreStatistics.Classes;
using ErrorsHandling;
using Infragistics.Win.UltraWinEditors;

namespace ScoreStatistics
{
  public partial class UCParameters : UserControl, PageInterface
  {
    /// <summary>
    /// Lookup lists loaded once in the constructor; cmbParameterNames is rebound to one of them
    /// whenever the parameter type changes.
    /// </summary>
    List<BlockParameterType> m_blockParameterTypes;
    List<BlockType> m_blockTypes;
    List<CardTemplate> m_cardTemplates;

    /// <summary>
    /// Selections copied from ValuesTable in ShowPage; GetCards iterates over them, so they must be
    /// set before CheckInput runs.
    /// </summary>
    List<CTIOperatorWrapper> m_SelectedOperators;
    List<CTIGroupWrapper> m_SelectedGroups;
    List<DepartamentWrapper> m_SelectedDepartaments;
    /// <summary>
    /// Backing field for OnButtonStateChanged, combined and removed explicitly by its accessors.
    /// </summary>
    DelegateOnButtonStateChanged m_OnButtonStateChangedEvent;
    bool m_IsStationSelected;

    /// <summary>
    /// Maps each operator ID, or the synthetic ID made for a department, group or the station, to
    /// the StatisticsPerson it stands for. It is recreated empty on each ShowPage and filled by
    /// GetCards.
    /// </summary>
    Dictionary<Guid, StatisticsPerson> m_OpertorIdType;
    TimeInterval m_TimeInterval;
    public event DelegateOnButtonStateChanged OnButtonStateChanged
    {
      add { m_OnButtonStateChangedEvent = (DelegateOnButtonStateChanged)Delegate.Combine(m_OnButtonStateChangedEvent, value); }
      remove { m_OnButtonStateChangedEvent = (DelegateOnButtonStateChanged)Delegate.Remove(m_OnButtonStateChangedEvent, value); }
    }

    public delegate void DelegateOnButtonStateChanged(bool _IsFinished);

    /// <summary>
    /// Table shared between wizard pages; it must be assigned before ShowPage, which reads from it,
    /// and CheckInput writes its results into it.
    /// </summary>
    public Hashtable ValuesTable
    {
      get
      {
        return m_ValuesTable;
      }
      set { m_ValuesTable = value; }
    }

    Hashtable m_ValuesTable;

    ErrorHelper m_ErrorHelper = new ErrorHelper();

    /// <summary>
    /// Fills the parameter type combo with three fixed entries and the average method combo with
    /// three entries, selecting the first (None). It then loads parameter types, block types and
    /// card templates from ScoreDalc, so switching types later needs no further queries.
    /// </summary>
    public UCParameters()
    {
      InitializeComponent();
			// Добавление элементов в список типов параметров
			List<ParameterType> ParameterTypes = new List<ParameterType>();
			ParameterTypes.Add(new ParameterType(StatisticsParameter.Parameter, ResStringLoader.LoadString("FormParametersSelection_Parameter")));
			ParameterTypes.Add(new ParameterType(StatisticsParameter.Block, ResStringLoader.LoadString("FormParametersSelection_Block")));
			ParameterTypes.Add(new ParameterType(StatisticsParameter.ScoreCard, ResStringLoader.LoadString("FormParametersSelection_ScoreCard")));
			cmbParameterTypes.DataSource = ParameterTypes;
			cmbParameterTypes.DataBind();

      // список методов расчета средних оценок
      List<AverageMethod> avgMethods = new List<AverageMethod>();
      avgMethods.Add( new AverageMethod( AverageType.None, ResStringLoader.LoadString( "FormStatisticsWizard_UCParameters_AvgNone" ) ) );
      avgMethods.Add( new AverageMethod( AverageType.Groups, ResStringLoader.LoadString( "FormStatisticsWizard_UCParameters_AvgGroup" ) ) );
      avgMethods.Add( new AverageMethod( AverageType.Departament, ResStringLoader.LoadString( "FormStatisticsWizard_UCParameters_AvgDepartament" ) ) );
      cmbAverageCalculationMethod.DataSource = avgMethods;
      cmbAverageCalculationMethod.DataBind();
      cmbAverageCalculationMethod.SelectedIndex = 0;


			// Список параметров
			m_blockParameterTypes = new List<BlockParameterType>(ScoreDalc.Instance.GetBlockParameterTypes());
			// Список блоков
			m_blockTypes = new List<BlockType>(ScoreDalc.Instance.GetBlockTypes());
			// Список шаблонов карт
			m_cardTemplates = new List<CardTemplate>(ScoreDalc.Instance.GetCardTemplates());
    }

    /// <summary>
    /// Rebinds the name combo to the list that matches the selected type; all three item types are
    /// shown through their Name property. Nothing happens when no type is selected.
    /// </summary>
    private void cmbParameterTypes_ValueChanged(object sender, EventArgs e)
    {
			if (cmbParameterTypes.SelectedItem != null)
			{
				ParameterType curType = (ParameterType)cmbParameterTypes.SelectedItem.ListObject;
				switch (curType.StatisticsParameter)
				{
					case StatisticsParameter.Parameter:
						cmbParameterNames.DataSource = m_blockParameterTypes;
						break;
					case StatisticsParameter.Block:
						cmbParameterNames.DataSource = m_blockTypes;
						break;
					case StatisticsParameter.ScoreCard:
						cmbParameterNames.DataSource = m_cardTemplates;
						break;
				}
				cmbParameterNames.DisplayMember = "Name";
				cmbParameterNames.DataBind();
			}
    }

    /// <summary>
    /// Returns the list object behind the selected name (a BlockParameterType, BlockType or
    /// CardTemplate, depending on the type), or null when nothing is selected.
    /// </summary>
    private object GetSelectedParameterName()
    {
      if (cmbParameterNames.SelectedItem != null)
        return cmbParameterNames.SelectedItem.ListObject;
      return null;
    }

    /// <summary>
    /// Backing delegate for OnBusyEvent, invoked by OnBusy.
    /// </summary>
    OnBusyHandler handlerOnBusyEvent;
    public event OnBusyHandler OnBusyEvent
    {
      add
      {
        handlerOnBusyEvent = (OnBusyHandler)Delegate.Combine(
          handlerOnBusyEvent, value );
      }
      remove
      {
        handlerOnBusyEvent = (OnBusyHandler)Delegate.Remove(
          handlerOnBusyEvent, value );
      }
    }
    /// <summary>
    /// Backing delegate for OnIdleEvent, invoked by OnIdle.
    /// </summary>
    OnIdleHandler handlerOnIdleEvent;
    public event OnIdleHandler OnIdleEvent
    {
      add
      {
        handlerOnIdleEvent = (OnIdleHandler)Delegate.Combine(
          handlerOnIdleEvent, value );
      }
      remove
      {
        handlerOnIdleEvent = (OnIdleHandler)Delegate.Remove(
          handlerOnIdleEvent, value );
      }
    }

    #region PageInterface Members

    /// <summary>
    /// Pulls this page's inputs from ValuesTable. The table must already hold these keys with these
    /// types, because the casts and the Count calls below fail otherwise.
    /// </summary>
    public void ShowPage()
    {
      m_SelectedOperators = (List<CTIOperatorWrapper>)m_ValuesTable[ "SelectedOperators" ];
      m_SelectedGroups = (List<CTIGroupWrapper>)m_ValuesTable[ "SelectedGroups" ];
      m_SelectedDepartaments = ( List<DepartamentWrapper> ) m_ValuesTable[ "SelectedDepartaments" ];
      m_IsStationSelected = (bool)m_ValuesTable[ "IsStationSelected" ];
      m_OpertorIdType = new Dictionary<Guid, StatisticsPerson>();
      m_TimeInterval = (TimeInterval)m_ValuesTable[ "TimeInterval" ];

      // Full-interval mode is forced on and locked whenever any group, department or the whole
      // station is selected; with only operators selected, the user may choose. Example: 0 groups
      // and 1 department give a sum of 1 > 0, so the box is checked and disabled.
      if ( ( m_SelectedGroups.Count + m_SelectedDepartaments.Count ) > 0 || m_IsStationSelected )
      {
        chkFullInterval.Checked = true;
        chkFullInterval.Enabled = false;
      }
      else
      {
        chkFullInterval.Enabled = true;
      }

      // Clears error marks left by a previous CheckInput before the page is shown again.
      m_ErrorHelper.Clear();
      FireAverageCalculationMethod(); // обработка события изменения метода подсчета средних оценок
      this.Visible = true;
    }

    public void HidePage()
    {
      this.Visible = false;
    }

    public bool NeedToShow()
    {
      return true;
    }

    /// <summary>
    /// Validates the selection and publishes the results into ValuesTable only if cards are found.
    /// Returns false when a combo is empty or when no template among the found cards contains the
    /// chosen parameter.
    /// </summary>
    public bool CheckInput()
    {
      bool error = false;
      m_ErrorHelper.Clear();

      object selectedParameterName = GetSelectedParameterName();
      AverageType avgType = AverageType.None;

      //check if parameter and parameter type are selected
      if (cmbParameterNames.SelectedItem == null)
      {
        m_ErrorHelper.Add(cmbParameterNames);
        error = true;
      }
      if (selectedParameterName == null)
      {
        m_ErrorHelper.Add(cmbParameterTypes);
        error = true;
      }

      // The average type is stored even when validation fails, so the table always reflects the
      // current combo.
      if( cmbAverageCalculationMethod.SelectedItem != null)
      {
        avgType = ( ( AverageMethod ) cmbAverageCalculationMethod.SelectedItem.ListObject ).AverageType;
        m_ValuesTable[ "AverageType" ] = avgType;
      }

      // Reached only with a name selected; GetCards also adds entries to m_OpertorIdType as it
      // runs.
      if (!error)
      {
        ParameterType curParameter = (ParameterType)cmbParameterTypes.SelectedItem.ListObject;
        Dictionary<CardTemplate, List<Card>> m_CardTemplateCards = GetCards(m_TimeInterval, curParameter, selectedParameterName);
        // An empty result means that no card in the interval uses a template containing the chosen
        // parameter, block or template.
        if (m_CardTemplateCards.Keys.Count == 0)
        {
          Warnings.ShowWarning(ResStringLoader.LoadString("FormStatisticsWizard_UCParameters_NoStatisticsData"));
          error = true;
        }
        else
        {
          m_ValuesTable["ParameterType"] = curParameter;
          m_ValuesTable["Parameter"] = selectedParameterName;
          m_ValuesTable["CardTemplateCards"] = m_CardTemplateCards;
          m_ValuesTable["IsFullInterval"] = chkFullInterval.Checked;
          m_ValuesTable["OpertorIdType"] = m_OpertorIdType;
          m_ValuesTable["AverageType"] = avgType;
        }
      }
			return !error;
    }

    /// <summary>
    /// Nothing to apply; this page's results are written in CheckInput.
    /// </summary>
    public void Apply()
    {
    }

    /// <summary>
    /// Busy and idle events are raised only when a handler is attached.
    /// </summary>
    public void OnBusy()
    {
      if (handlerOnBusyEvent != null)
        handlerOnBusyEvent();
    }
    public void OnIdle()
    {
      if (handlerOnIdleEvent != null)
        handlerOnIdleEvent();
    }

    #endregion

    /// <summary>
    /// Collects the cards of every selected source in the interval and groups them under the
    /// templates that contain the chosen parameter. Operator cards keep their operator, while the
    /// cards of each department, group and the station get a new synthetic operator, so each source
    /// appears as a single person.
    /// </summary>
    public Dictionary<CardTemplate, List<Card>> GetCards(TimeInterval _TimeInterval, ParameterType _ParameterType, object _Parameter)
    {
      List<Card> operatorCards = ScoreDalc.Instance.GetCards(_TimeInterval.From, _TimeInterval.To);
      List<Card> selectedCards = new List<Card>();
      // Operator cards are fetched once for the whole interval and matched by operator ID; cards
      // with no operator are skipped. The first match for an operator also records it in
      // m_OpertorIdType.
      foreach (CTIOperatorWrapper op in m_SelectedOperators)
      {
        foreach (Card card in operatorCards)
        {
          if (card.Operator != null && card.Operator.ID == op.ID)
          {
            if (!m_OpertorIdType.ContainsKey(op.ID))
            {
              StatisticsPerson statPerson = new StatisticsPerson( EnumStatisticsPersonType.Operator,op.ID );
              statPerson.PersonName = op.OperatorNameEx;
              m_OpertorIdType.Add(op.ID, statPerson);
            }
            selectedCards.Add(card);
          }
        }
      }
      foreach (DepartamentWrapper dept in m_SelectedDepartaments)
      {
				List<Card> cards = ScoreDalc.Instance.GetCardsByDepartament(_TimeInterval.From, _TimeInterval.To, dept.ID);
        // CreateOperator makes a new Guid, so the key is new, and the department is recorded under
        // it with a person pointing back to dept.ID.
        CTIOperatorWrapper curOp = CreateOperator(String.Format( "{0} '{1}'", ResStringLoader.LoadString( "Departament" ), dept.Name ) );
				if (!m_OpertorIdType.ContainsKey(curOp.ID))
				{
          StatisticsPerson statPerson= new StatisticsPerson( EnumStatisticsPersonType.Departament,dept.ID );
          statPerson.PersonName = dept.Name;
					m_OpertorIdType.Add(curOp.ID, statPerson);
				}
        // Overwrites each card's Operator with the synthetic one, so later steps that group by
        // operator merge all cards of this department.
        foreach (Card c in cards)
        {
          c.Operator = curOp.CTIOperator;
        }
        selectedCards.AddRange(cards);
      }
      // Groups are handled the same way as departments, each under its own synthetic operator.
      foreach (CTIGroupWrapper group in m_SelectedGroups)
      {
				List<Card> cards = ScoreDalc.Instance.GetCardsByGroup(_TimeInterval.From, _TimeInterval.To, group.ID);
        CTIOperatorWrapper curOp = CreateOperator(String.Format("{0} '{1}'", ResStringLoader.LoadString( "Group" ), group.Name ));
				if (!m_OpertorIdType.ContainsKey(curOp.ID))
				{
          StatisticsPerson statPerson = new StatisticsPerson(EnumStatisticsPersonType.Group, group.ID);
          statPerson.PersonName = group.Name;
					m_OpertorIdType.Add(curOp.ID, statPerson);
				}
        foreach (Card c in cards)
        {
          c.Operator = curOp.CTIOperator;
        }
        selectedCards.AddRange(cards);
      }
      // The station takes every card in the interval again under one synthetic operator; its
      // StatisticsPerson carries Guid.Empty because there is no single source ID.
      if (m_IsStationSelected)
      {
				List<Card> cards = ScoreDalc.Instance.GetCards(_TimeInterval.From, _TimeInterval.To);
        CTIOperatorWrapper curOp = CreateOperator(ResStringLoader.LoadString( "Station" ) );
				StatisticsPerson statPerson = new StatisticsPerson(EnumStatisticsPersonType.WholeStation, Guid.Empty);
				m_OpertorIdType.Add(curOp.ID, statPerson);
        foreach (Card c in cards)
        {
          c.Operator = curOp.CTIOperator;
        }
        selectedCards.AddRange(cards);
      }

      Dictionary<CardTemplate, List<Card>> result = new Dictionary<CardTemplate, List<Card>>();
      Dictionary<Guid, CardTemplate> map = new Dictionary<Guid, CardTemplate>();
      List<Guid> lackingTemplateIds = new List<Guid>();
      // Cards are grouped by template ID. map holds templates that contain the chosen parameter,
      // and lackingTemplateIds holds IDs of templates that do not. Each template is therefore fetched and
      // loaded once, however many cards use it. For example, template IDs A, A, B, with B lacking
      // the parameter, load A and B once each and give { A: [card1, card2] }.
      foreach (Card card in selectedCards)
      {
				// Template already accepted: append the card to its list.
				if (map.ContainsKey(card.CardTemplateID))
				{
					result[map[card.CardTemplateID]].Add(card);
				}
				else
				{
					if (!lackingTemplateIds.Contains(card.CardTemplateID))
					{
						CardTemplate newTemplate = ScoreDalc.Instance.GetCardTemplate(card.CardTemplateID);
						// The template is loaded before the check because IsCardContainsParameter
						// walks its Blocks and their Parameters.
						ScoreDalc.Instance.LoadCardTemplate(newTemplate, false);
						if (IsCardContainsParameter(newTemplate, _ParameterType, _Parameter))
						{
							map.Add(card.CardTemplateID, newTemplate);
							List<Card> cardList = new List<Card>();
							cardList.Add(card);
							result.Add(newTemplate, cardList);
						}
						else
						{
							lackingTemplateIds.Add(card.CardTemplateID);
						}
					}
				}
      }
      return result;
    }

    /// <summary>
    /// Tests a loaded template against the user's choice by ID, not by reference. Parameter looks
    /// for any block parameter of that type, Block looks for any block of that type, and ScoreCard
    /// compares the template itself. Example: choosing block type X matches a template whose second
    /// block has type X. _Parameter must be of the object type that matches the parameter type, or
    /// the cast throws.
    /// </summary>
    private bool IsCardContainsParameter(CardTemplate _CardTemplate, ParameterType _ParameterType, object _Parameter)
    {
      bool res = false;
      switch (_ParameterType.StatisticsParameter)
      {
        case StatisticsParameter.Parameter:
          BlockParameterType parameterType = (BlockParameterType)_Parameter;
          foreach (Block block in _CardTemplate.Blocks)
          {
            foreach (BlockParameter parameter in block.Parameters)
            {
              if (parameter.ParameterType.ID == parameterType.ID)
              {
                res = true;
                break;
              }
            }
            // Leaves the outer block loop once the inner loop has found a match.
            if (res)
            {
              break;
            }
          }
          break;
        case StatisticsParameter.Block:
          BlockType blockType = (BlockType)_Parameter;
          foreach (Block block in _CardTemplate.Blocks)
          {
            if (block.BlockType.ID == blockType.ID)
            {
              res = true;
              break;
            }
          }
          break;
				case StatisticsParameter.ScoreCard:
					CardTemplate cardTemplate = (CardTemplate)_Parameter;
					if (_CardTemplate.ID == cardTemplate.ID)
					{
						res = true;
					}
					break;
      }

      return res;
    }
    /// <summary>
    /// Builds a placeholder operator for a department, group or station with a display name, a new
    /// random ID and IsGroupOfOperators set.
    /// </summary>
    private CTIOperatorWrapper CreateOperator(String _OperatorName)
    {
      CTIOperatorWrapper result = new CTIOperatorWrapper();
      result.OperatorNameEx = _OperatorName;
      result.ID = Guid.NewGuid();
      result.IsGroupOfOperators = true;
      return result;
    }

    /// <summary>
    /// Builds a new Card carrying the same field values as the given card, but with the operator
    /// taken from op.
    /// </summary>
    private Card GetCardCopy(Card card, CTIOperatorWrapper op)
    {
      Card copy = new Card();
      copy.BlockParameterValues = card.BlockParameterValues;
      copy.CallID = card.CallID;
      copy.CallLID = card.CallLID;
      copy.CardTemplateID = card.CardTemplateID;
      copy.Comments = card.Comments;
      copy.DateCreate = card.DateCreate;
      copy.GlobalParameterValues = card.GlobalParameterValues;
      copy.ID = card.ID;
      copy.Name = card.Name;
      copy.Operator = (CTIOperator)op.CTIOperator;
      copy.StartTime = card.StartTime;
      copy.Task = card.Task;
      copy.TotalScore = card.TotalScore;
      copy.User = card.User;
      return copy;
    }
    
    /// <summary>
    ///обработка выбора типа расчета средних оенок 
    /// </summary>
    public void FireAverageCalculationMethod()
    {
      // Reads the selected average method; both ShowPage and the combo's ValueChanged handler
      // route here.
      if( cmbAverageCalculationMethod.SelectedItem != null )
      {
        AverageMethod avgMethod = (AverageMethod)cmbAverageCalculationMethod.SelectedItem.ListObject;
      }
    }
   
    /// <summary>
    /// Handler wired in the designer; forwards changes of the average method to
    /// FireAverageCalculationMethod.
    /// </summary>
    private void cmbAverageCalculationMethod_ValueChanged( object sender, EventArgs e )
    {
      FireAverageCalculationMethod();
    }

  }
}
