using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Фильтр интервала целочисленных значений 
    /// </summary>
    public partial class UCFilterNumRange : UserControl, IReadableProperty
    {
        #region Складывающаяся информация о состоянии фильтра
        /// <summary>
        /// Текст с текстовым описанием фильтра "от"
        /// </summary>
        private string textFrom = "";
        /// <summary>
        /// Свойство для задания текста фильтра "от"
        /// </summary>
        [Category("Cases")]
        [DefaultValue("")]
        [Description("Установить/получить текст, описывающий от какого интервала начинается фильтрация")]
        [Localizable(true)]
        [SettingsBindable(true)]
        public string TextFrom
        {
            get { return textFrom; }
            set { textFrom = value; }
        }

        /// <summary>
        /// Текст с текстовым описанием фильтра "до"
        /// </summary>
        private string textTo = "";
        /// <summary>
        /// Свойство для задания текста фильтра "до"
        /// </summary>
        [Category("Cases")]
        [DefaultValue("")]
        [Description("Установить/получить текст, описывающий до какого интервала идет фильтрация")]
        [Localizable(true)]
        [SettingsBindable(true)]
        public string TextTo
        {
            get { return textTo; }
            set { textTo = value; }
        }

        /// <summary>
        ///Текст с текстовым описанием закпроса. Используется для построения запроса, если MINа и MAX совпадают 
        /// </summary>
        private string textExact = "";
        /// <summary>
        /// Свойство для задания текста фильтра в случае, когда границы MIN и MAX совпадают 
        /// </summary>
        [Category("Cases")]
        [DefaultValue("")]
        [Description("Установить/получить текст для случая, когда границы интервала совпадают")]
        [Localizable(true)]
        [SettingsBindable(true)]
        public string TextExact
        {
            get { return textExact; }
            set { textExact = value; }
        }
        #endregion

        #region Механизм обновления информации о состоянии
        /// <summary>
        /// Делегат, который будет возвращать вызывающей программе информацию о изменении значения
        /// </summary>
        public delegate void UpdateInfoString();
        /// <summary>
        /// Событие изменения состояния фильтра
        /// </summary>
        public event UpdateInfoString OnControlStateChanged;
        /// <summary>
        /// Информация об изменении состояния фильтра
        /// </summary>
        private void FireStateChanged()
        {
            if (null != OnControlStateChanged)
                OnControlStateChanged();
        }
        #endregion

        #region Параметры, задаваемые извне
        /// <summary>
        /// Задается строка "маска ввода"
        /// </summary>
        public string MaskInput
        {
            // Both editors share one setting; the getter reads only numFrom.
            get { return numFrom.MaskInput; }
            set
            {
                numFrom.MaskInput = value;
                numTo.MaskInput = value;
            }
        }
        /// <summary>
        /// Задает строку "формата вида"
        /// </summary>
        public string FormatString
        {
            get { return numFrom.FormatString; }
            set
            {
                numFrom.FormatString = value;
                numTo.FormatString = value;
            }
        }
        /// <summary>
        /// Максимальное значение
        /// </summary>
        public object MaxValue
        {
            // Value is an object so the same property serves integer and floating editors; it
            // should match NumericType.
            get { return numFrom.MaxValue; }
            set
            {
                numFrom.MaxValue = value;
                numTo.MaxValue = value;
            }
        }
        /// <summary>
        /// Минимальное значение
        /// </summary>
        public object MinValue
        {
            get { return numFrom.MinValue; }
            set
            {
                numFrom.MinValue = value;
                numTo.MinValue = value;
            }
        }
        /// <summary>
        /// Тип: целочисленный или вещественный
        /// </summary>
        public Infragistics.Win.UltraWinEditors.NumericType NumericType
        {
            get { return numFrom.NumericType; }
            set
            {
                numFrom.NumericType = value;
                numTo.NumericType = value;
            }
        }

        /// <summary>
        /// Имя поля, к которомы применяется фильтр
        /// Необходимо для построения "человечкого" фильтра по этому полю
        ///                           и выражения запроса в SQL
        /// </summary>
        private string m_FieldName = "";
        /// <summary>
        /// Задается строка с именем фильтруемого поля
        /// </summary>
        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }
        #endregion

        #region Конструктор
        public UCFilterNumRange()
        {
            InitializeComponent();
        }
        #endregion


        #region Работа с редактируемым текстом
        /// <summary>
        /// Извлекает ограничения из строки.
        /// Строка должна иметь вид
        /// "sn_long_dura >= 100 AND sn_long_dura <= 200"
        /// или
        /// "sn_long_dura = 100"
        /// </summary>
        public string EditedText
        {
            get
            {
                object min = numFrom.Value;
                object max = numTo.Value;
                // Equal bounds produce the shorter "= value" form, which the setter recognises by
                // its 3 tokens, so getter and setter must change together.
                if (object.Equals(min, max))
                    return string.Format("{0} = {1}", m_FieldName, min);
                else 
                    return string.Format("{0} >= {1} AND {0} <= {2}",
                                          m_FieldName, min, max);
            }
            set
            {
                // A null or empty text leaves the current bounds unchanged rather than resetting
                // them.
                if (value == null || value == "")
                    return;
                // Parsing relies on single spaces between tokens, as the getter writes them: "F >=
                // 100 AND F <= 200" splits into 7 parts with "AND" at index 3 and the bounds at 2
                // and 6; "F = 100" gives 3 parts. Any other shape is ignored and the editors keep
                // their current values.
                string[] split = value.Split(new char[]{' '});
                if (NumericType == Infragistics.Win.UltraWinEditors.NumericType.Integer)
                { 
                    if (split.Length == 3 && split[1] == "=")
                    {
                        // int.Parse throws on a non-numeric token, so a text that matches the
                        // shape but not the number type fails here rather than being skipped.
                        int edit = int.Parse(split[2]);
                        numFrom.Value = edit;
                        numTo.Value = edit;
                        return;
                    }
                    else
                        if (split.Length == 7 && split[3] == "AND")
                    {
                        int edit_min = int.Parse(split[2]);
                        int edit_max = int.Parse(split[6]);
                        // The lower bound is set before the upper one because each assignment
                        // fires OnDataChanged, which raises numTo up to numFrom. Setting numTo
                        // first to, say, 200 while numFrom still shows 300 would push numTo back
                        // to 300; in this order numFrom gets 100 and the saved maximum then
                        // arrives last, so numTo ends at 200.
                        numFrom.Value = edit_min;
                        numTo.Value = edit_max;
                        return;
                    }
                }
                else
                { 
                    if (split.Length == 3 && split[1] == "=")
                    {
                        double edit = double.Parse(split[2]);
                        numFrom.Value = edit;
                        numTo.Value = edit;
                        return;
                    }
                    else
                        if (split.Length == 7 && split[3] == "AND")
                    {
                        double edit_min = double.Parse(split[2]);
                        double edit_max = double.Parse(split[6]);
                        // Same order as the integer branch: the minimum goes in first so
                        // OnDataChanged never clamps the maximum against a stale lower bound.
                        numFrom.Value = edit_min;
                        numTo.Value = edit_max;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Событие загрузки элемента управления. Производится 
        /// установление названия поля
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCFilterDuration_Load(object sender, EventArgs e)
        {
            // FieldName is used as a resource key for the checkbox caption, so it must be set
            // before the control loads for the caption to appear.
            clab_check.Text = NetUIResources.ResStringLoader.LoadString(FieldName);

            // Applies the initial checkbox state to the editors, since CheckedChanged may not fire
            // for the value loaded from resources.
            EnableControls();
        }
        /// <summary>
        /// Событие изменения состояния фильтра   
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clab_check_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }
        /// <summary>
        /// При изменении введенных значений верхняя граница не должна быть меньше нижней
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (NumericType == Infragistics.Win.UltraWinEditors.NumericType.Integer)
            {
                // The cast assumes Value holds a boxed int when NumericType is Integer and a boxed
                // double otherwise; a mismatch, or a null Value, throws here on every edit of
                // either editor.
                if ((int)numFrom.Value > (int)numTo.Value)
                    numTo.Value = numFrom.Value;
            }
            else
            {
                if ((double)numFrom.Value > (double)numTo.Value)
                    numTo.Value = numFrom.Value;
            }

            // Listeners can be notified more than once per user edit, because the clamping
            // assignment above re-enters this handler.
            FireStateChanged();
        }

        /// <summary>
        /// Установление состояния элементов
        /// </summary>
        private void EnableControls()
        {
            numFrom.Enabled = clab_check.Checked;
            numTo.Enabled = clab_check.Checked;
            ultraLabel1.Enabled = clab_check.Checked;
            ultraLabel2.Enabled = clab_check.Checked;
            ultraButtonClear.Enabled = clab_check.Checked;
        }

        /// <summary>
        /// Доступность элемента управления
        /// </summary>
        public bool UCEnabled
        {
            get {return clab_check.Checked;}
            set {clab_check.Checked = value;}
        }

        /// <summary>
        /// Сброс состояния фильтра
        /// </summary>
        public void Reset()
        {
            // Both bounds are zeroed before the filter is switched off; with equal bounds the
            // query text collapses to "field = 0".
            numFrom.Value = 0;
            numTo.Value = 0;
            // Unchecking raises CheckedChanged, so listeners hear of the reset once from there and
            // again below.
            UCEnabled = false;

            FireStateChanged();
        }

        /// <summary>
        /// Выдача описания состояния элемента управления
        /// </summary>
        /// <returns></returns>
        public CallsFilterLib.FilterText GetState()
        {
            CallsFilterLib.FilterText filterText = new CallsFilterLib.FilterText();

            filterText.Enabled = UCEnabled;
            // The text is filled even when the filter is off, so SetState can restore the bounds
            // of a disabled filter; MinValue and MaxValue are filled only when it is on.
            filterText.Text = EditedText;
            if (filterText.Enabled)
            {
                filterText.MinValue = numFrom.Value;
                filterText.MaxValue = numTo.Value;
            }

            return filterText;
        }

        /// <summary>
        /// Установление состояния фильтра
        /// </summary>
        /// <param name="state"></param>
        public void SetState(CallsFilterLib.FilterText state)
        {            
            // The checkbox is restored first, which already fires its own change notification
            // through clab_check_CheckedChanged before the bounds are set.
            UCEnabled = state.Enabled;
            EditedText = state.Text;

            FireStateChanged();
        }

        /// <summary>
        /// Клик на кнопке "сброса"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraButtonClear_Click(object sender, EventArgs e)
        {
            numFrom.Value = 0;
            numTo.Value = 0;

            FireStateChanged();
        }

        /// <summary>
        /// Текстовое описание состояния фильтра
        /// </summary>
        public string TextDescription
        {
            get
            {
                string ret = "";
                // A disabled filter gives an empty description, while equal bounds use TextExact
                // followed by the single value.
                if (UCEnabled)
                {
                    object min = numFrom.Value;
                    object max = numTo.Value;
                    if (object.Equals(min, max))
                        return string.Format("{0} {1}",textExact,min);
                    else 
                        ret = string.Format("{0} {1} {2} {3}",textFrom, min, textTo,max);
                }
                return ret; 
            }
        }

        /// <summary>
        /// Клик по надписи.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraLabel1_Click(object sender, EventArgs e)
        {
            
        }
    }
}
