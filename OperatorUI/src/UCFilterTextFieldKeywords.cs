/*
 * A keyword filter: a check box switches the filter on, and a checked drop-down lists keywords
 * read from the database when the control loads. Each keyword row is a KeywordWrapper whose
 * Selected flag is the row's check box, and Items reads those rows back from the combo's data
 * source. The state goes in and out as a FilterText, where Enabled mirrors the check box and Text
 * is the list of quoted Guids of the selected keywords. Toggling the check box, clearing, typing
 * in the combo, Reset and SetState all raise OnControlStateChanged so the owner can redraw its
 * filter summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Dalc;
using Dalc.QM;
using CallsFilterLib;
using Infragistics.Win.UltraWinMaskedEdit;
using System.ComponentModel;

namespace OperatorUI
{
	public partial class UCFilterTextFieldKeywords : UserControl, IReadableProperty
	{
		#region public

    public UCFilterTextFieldKeywords()
    {
      InitializeComponent();
    }

	  /// <summary>
	  /// процедура обновления состояния строки фильты
	  /// </summary>
	  public delegate void UpdateInfoString();
	  /// <summary>
	  /// событие обновления состояния строки фильты
	  /// </summary>
	  public event UpdateInfoString OnControlStateChanged;

    /// <summary>
    /// текст фильтра - идентификаторы выбранных ключевых слов в кавычках через запятую
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string EditedText
		{
			get
			{
        // Builds the quoted list from the rows whose Selected flag is set: ids A and B give "'A',
        // 'B'", and no selection gives an empty string.
        KeywordWrapper[] SelectedKeywords = Items.Where(x => x.Selected).ToArray();
        StringBuilder Data = new StringBuilder();
        for (int i = 0; i < SelectedKeywords.Count(); i++)
        {
          Data.Append(string.Format("'{0}'", SelectedKeywords[i].Id));
          if (i < SelectedKeywords.Count() - 1)
            Data.Append(", ");
        }
        return Data.ToString();
			}
			set
			{
        // A null or empty value changes nothing. Any other value only adds selections, so keywords
        // already selected stay selected.
        if (!string.IsNullOrEmpty(value))
        {
          // A state set before the page was first shown finds the list filled.
          if (cbKeywords.DataSource == null)
            UCFilterTextFieldKeywords_Load(this, EventArgs.Empty);
          KeywordWrapper[] AllKeywords = Items.ToArray();
          // Splitting on both commas and quotes takes "'A', 'B'" to "A" and " B", and the trim
          // below removes the space. Tokens that are not Guids, or whose id is not in the list,
          // are skipped.
          string[] IDs = value.Split(new[] { ',', '\'' }, StringSplitOptions.RemoveEmptyEntries);
          string[] NotEmptyIDs = IDs.Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
          foreach (string id in NotEmptyIDs)
          {
            Guid ID = Guid.Empty;
            if (Guid.TryParse(id, out ID))
            {
              KeywordWrapper keyword = AllKeywords.FirstOrDefault(x => x.Id == ID);
              if (keyword != null)
                keyword.Selected = true;
            }
          }
          // The flags were set directly on the row objects, so the rows are reloaded for the check
          // boxes to show them.
          cbKeywords.Rows.Refresh(RefreshRow.ReloadData);
        }
			}
		}

    /// <summary>
    /// Each unit adds one space before every keyword line in TextDescription, so the default 2
    /// gives a two-space indent.
    /// </summary>
    private int tabCount = 2;
    /// <summary>
    /// Сколько табуляций будет стоять перед каждой строкой набора данных
    /// </summary>
    [Category("Cases"), SettingsBindable(true), Description("Сколько табуляций будет стоять перед каждой строкой набора данных"), DefaultValue(2)]
    public int TabCount
    {
      get { return tabCount; }
      set { tabCount = value; }
    }

    /// <summary>
    /// Описание для печати фильтрации выбранного ключевого слова
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string TextDescription
    {
      get
      {
        // Returns an empty string when the filter is off or nothing is selected.
        StringBuilder Description = new StringBuilder();
        KeywordWrapper[] SelectedKeywords = Items.Where(x => x.Selected).ToArray();
        string tabs = "";
        for (int i = 0; i < tabCount; i++)
        {
          tabs += " ";
        }
        if (UCEnabled && SelectedKeywords.Count() != 0)
        {
          // With TextExtended "Words" and keywords x and y, the result is "Words:", then "  x",
          // then "  y", with no line break after the last keyword.
          Description.AppendLine(string.Format("{0}:", textExtended));
          for (int i = 0; i < SelectedKeywords.Count(); i++)
          {
            if (i != SelectedKeywords.Count() - 1)
              Description.AppendLine(string.Format("{0}{1}", tabs, SelectedKeywords[i].Keyword));
            else
              Description.Append(string.Format("{0}{1}", tabs, SelectedKeywords[i].Keyword));
          }
        }
        return Description.ToString();
      }
    }

    private string textExtended;

    /// <summary>
    /// текст, описывающий поле
    /// </summary>
    [Localizable(true), Description("Установить/получить текст, описывающий поле"), SettingsBindable(true), DefaultValue("")]
    [Category("Cases")]
    public string TextExtended
    {
      get { return textExtended; }
      set { textExtended = value; }
    }

    /// <summary>
    /// Включен ли данный контрол для выбора данных по клабу. Также определяет - включен ли фильтр или нет
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UCEnabled
    {
      get { return clab_check.Checked; }
      set { clab_check.Checked = value; }
    }

    /// <summary>
		/// Возвращает состояние контрола
		/// </summary>
    public FilterText GetState()
		{
      // Enabled and Text are read separately, so a disabled filter still reports its selected ids.
      return new FilterText()
      {
        Enabled = UCEnabled,
        Text = EditedText
      };
    }

    /// <summary>
    /// Сбрасывает состояние контрола
    /// </summary>
    public void Reset()
    {
      // The selection is cleared before the check box is turned off, and listeners are told once
      // both are done.
      cbKeywords.ClearSelection();
      UCEnabled = false;
      FireStateChanged();
    }

    /// <summary>
    /// Устанавливает состояние контрола
    /// </summary>
    /// <param name="state">объект состояния контрола</param>
    public void SetState(FilterText state)
    {
      // Enabled is applied before the ids. The event is raised after both, so listeners see the
      // complete new state.
      UCEnabled = state.Enabled;
      EditedText = state.Text;
      FireStateChanged();
    }

    #endregion public

    /// <summary>
    /// Устанавливает контролов состоянии активности
    /// </summary>
    private void EnableControls()
		{
      // The combo and the clear button can be used only while the filter check box is ticked.
      cbKeywords.Enabled = clab_check.Checked;
      ultraButtonClear.Enabled = clab_check.Checked;
		}

    /// <summary>
    /// Вызывает событие изменения состояния контрола
    /// </summary>
    private void FireStateChanged()
    {
      if (OnControlStateChanged != null)
        OnControlStateChanged();
    }

    private void UCFilterTextFieldKeywords_Load(object sender, EventArgs e)
		{
			// Stops the designer from running the database query.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
      // выбираем ключевые слова из бд
      KeywordWrapper[] Keywords = Dalc.BasicDalc<QMDalc>.Instance.GetKeywordsTable()
        .Where(x => !string.IsNullOrWhiteSpace(x.Value))
        .Select(keyword => new KeywordWrapper(keyword.Key, keyword.Value)).ToArray();
      // запоминаем уже выбранные ключевые слова
      KeywordWrapper[] CheckedKeywords = Items.Where(x => x.Selected).ToArray();
      // создаём список ключевых слов
      BindingList<KeywordWrapper> binding = new BindingList<KeywordWrapper>(Keywords);
      // помечаем как выбранные ключевые слова, которые помечены в параметрах контрола
      foreach (KeywordWrapper checkedItem in CheckedKeywords)
      {
        KeywordWrapper wrapper = binding.FirstOrDefault(x => x.Id == checkedItem.Id);
        if (wrapper != null)
          wrapper.Selected = true;
      }
      // установка для контрола ключевых слов
      cbKeywords.SetDataBinding(binding, null);
      cbKeywords.ValueMember = "Id";
      cbKeywords.CheckedListSettings.CheckStateMember = "Selected";
      cbKeywords.DisplayMember = "Keyword";
      // обновление выбора данных
      cbKeywords.Rows.Refresh(RefreshRow.ReloadData);
      // установка ширины выбора данных
      cbKeywords.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
      // Applies the check box state to the newly filled combo.
      EnableControls();
    }

		private void clab_check_CheckedChanged(object sender, EventArgs e)
		{
      EnableControls();
      FireStateChanged();
    }

		private void ultraButtonClear_Click(object sender, EventArgs e)
		{
      cbKeywords.ClearSelection();
      FireStateChanged();
		}
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private IEnumerable<KeywordWrapper> Items
    {
      get
      {
        // Before the first load there is no data source, so an empty array lets the readers return
        // empty results.
        if (cbKeywords.DataSource == null)
          return new KeywordWrapper[] { };
        else
          return (IEnumerable<KeywordWrapper>)cbKeywords.DataSource;
      }
    }

    private void cbKeywords_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {
      UltraCombo combo = sender as UltraCombo;
      if (combo != null)
      {
        UltraGridLayout gird_layout = e.Layout;
        // Puts the Selected check column first at a fixed 60 wide, then Keyword at a fixed 180,
        // and hides the Id column.
        gird_layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        if (gird_layout.Bands.Count > 0)
        {
          UltraGridBand gridLayoutBand1 = gird_layout.Bands[0];
          int orderNumber = 0;
          UltraGridColumn column =  gridLayoutBand1.Columns["Selected"];
          column.Header.VisiblePosition = orderNumber++;
          column.MinWidth = column.MaxWidth = column.Width =
            60;
          column = gridLayoutBand1.Columns["Keyword"];
          column.MinWidth = column.MaxWidth = column.Width =
            180;
          column.Header.VisiblePosition = orderNumber++;
          column = gridLayoutBand1.Columns["Id"];
          column.Hidden = true;
          column.Header.VisiblePosition = orderNumber++;
        }
      }
    }

    /// <summary>
    /// Text changes in the combo are passed on as a state change so the summary stays current.
    /// </summary>
    private void cbKeywords_TextChanged(object sender, EventArgs e)
    {
      FireStateChanged();
    }

    /// <summary>
    /// One row of the keyword list. Id and Keyword are fixed when the row is built, and only
    /// Selected changes afterwards.
    /// </summary>
    private class KeywordWrapper
    {

      #region constructor

      public KeywordWrapper(Guid _id, string _keyword)
      {
        // Load drops blank keywords before building rows, so this check does not throw on the
        // database path.
        if (string.IsNullOrWhiteSpace(_keyword))
          throw new ArgumentNullException("_keyword");
        Id = _id;
        Keyword = _keyword;
      }

      #endregion constructor

      public Guid Id { get; private set; }
      public string Keyword { get; private set; }
      public bool Selected { get; set; }

      /// <summary>
      /// Shows the keyword text wherever the row is turned into a string.
      /// </summary>
      public override string ToString()
      {
        return Keyword;
      }

    }
  }
}
