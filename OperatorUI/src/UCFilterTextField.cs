/*
 * A WinForms user control for one text filter item, in which a check box switches a text editor
 * and a clear button on or off. The enabled flag and the text leave through GetState as a
 * FilterText and come back through SetState. Text edits restart a timer, so ControlStateChanged is
 * raised only after typing pauses. Check changes, clearing, losing focus, Reset and SetState raise
 * it at once. TextDescription builds a readable summary from a resource-loaded caption and the
 * text, and the static FormatTabbedString splits a separator-joined string into indented lines.
 */
namespace OperatorUI
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Data;
	using System.Resources;
 
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.Misc;

	using CallsFilterLib;
	using NetUIResources;
	using System.Text.RegularExpressions;
	using System.Linq;

	/// <summary>
	/// Summary description for UCFilterTextField.
	/// </summary>
	public class UCFilterTextField : UserControl, IReadableProperty
	{
        /// <summary>
        /// Разделитель значаний для мультивалуйных полей
        /// </summary>
        public static string MultivalueFieldsSeparator = ",";

        /// <summary>
        /// Тэг для Name
        /// </summary>
        protected string UCName = "";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Resource key, not display text: TextDescription passes it to ResStringLoader.LoadString
        /// to get the caption.
        /// </summary>
        private string textExtended;
        /// <summary>
        /// Backing value for TextDataChangedDelay. The timer keeps the interval set in
        /// InitializeComponent until the TextDataChangedDelay setter is called.
        /// </summary>
        private int m_textDataChangedDelay = 1000;

        protected Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorEnabled;
        protected Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorText;
        protected System.Windows.Forms.ToolTip toolTip1;
        protected Infragistics.Win.Misc.UltraButton ultraButtonClear;
        /// <summary>
        /// Debounce timer: each text change stops and restarts it, and its tick stops it before
        /// raising ControlStateChanged.
        /// </summary>
        protected System.Windows.Forms.Timer tmrChanges;
        protected System.Windows.Forms.ErrorProvider ctrlErrorProvider;

        /// <summary>
        /// Событие возникает при смене состоящия любого елемента управления 
        /// текушего UserControl (смена значения, доступности)
        /// </summary>
        public event System.Windows.Forms.MethodInvoker ControlStateChanged = delegate { };

        /// <summary>
        /// Конструктор класса <see cref="UCFilterTextField"/>
        /// </summary>
        public UCFilterTextField()
		{
			// Must run before any property is used, because the accessors read and write the child
			// editors that it creates.
			InitializeComponent();
		}
 
		#region UCFilterTextField Members
        /// <summary>
        /// Событие возникает при изменении пользовательского текста
        /// </summary>
		public event EventHandler TextValueChanged;

        /// <summary>
        /// Пользовательский текст
        /// </summary>
        public string EditedText
        {
            get
            {
                // A null editor text comes back as empty, so callers such as TextDescription can
                // call Trim without a null check.
                return this.ultraTextEditorText.Text ?? String.Empty;
            }
            set
            {
                this.ultraTextEditorText.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Имя элемента фильтрации
        /// </summary>
        public string FieldName
        {
            get
            {
                return UCName;
            }
            set
            {
                // The same value is the resource key for the check box caption on Load, so it has
                // to be set before the control loads.
                UCName = value;
            }
        }

        /// <summary>
        /// Проверка на наличие определенного ввода в элемент фильтрации
        /// </summary>
        public virtual Regex InputMask { get; protected set; }
        /// <summary>
        /// Установить/получить массив символов, по которому разбиваются слова. Если массив пустой, то разбивки нет
        /// </summary>
        [DefaultValue(new char[] { }), Category("Cases"), Description("Установить/получить массив символов, по которому разбиваются слова. Если массив пустой, то разбивки нет")]
        [SettingsBindable(true)]
        public char[] SplitByChars { get; set; }
        /// <summary>
        /// Сколько табуляций будет стоять перед каждой строкой набора данных
        /// </summary>
        [DefaultValue(1), Category("Cases"), Description("Сколько табуляций будет стоять перед каждой строкой набора данных")]
        [SettingsBindable(true)]
        public int TabCount { get; set; }
        /// <summary>
        /// Установить/получить значение задержки, после которого происходит событие ControlStateChanged
        /// </summary>
        [DefaultValue(3000), Category("Cases"), Description("Установить/получить значение задержки, после которого происходит событие ControlStateChanged")]
        [SettingsBindable(true)]
        public int TextDataChangedDelay
        {
            get
            {
                return m_textDataChangedDelay;
            }
            set
            {
                m_textDataChangedDelay = value;
                // Pushed into the timer at once. A running countdown uses the new interval on its
                // next restart.
                this.tmrChanges.Interval = m_textDataChangedDelay;
            }
        }
        /// <summary>
        /// Текст описания всего набора пользовательского выбора
        /// </summary>
        public string TextDescription
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                // A disabled item describes itself as an empty string.
                if (UCEnabled)
                {
                    if (EditedText.Trim() == "")
                    {
                        // Blank text without split characters gives "Caption: " plus the localized
                        // none text. With split characters, the none text goes on its own indented
                        // line under "Caption:".
                        if (SplitByChars == null || (SplitByChars != null && SplitByChars.Length == 0))
                        {
                            stringBuilder.Append(String.Format("{0}: {1}", ResStringLoader.LoadString(textExtended), ResStringLoader.LoadString("FormCallsFilterTabbed_TextDescription_None")));
                        }
                        else
                        {
                            string tabString = "";
                            // The indent is TabCount spaces, not tab characters. Zero or a
                            // negative count gives no indent.
                            for (int i = 0; i < TabCount; i++)
                            {
                                tabString += " ";
                            }

                            stringBuilder.Append(String.Format("{0}:\r\n{1}{2}", ResStringLoader.LoadString(textExtended), tabString, ResStringLoader.LoadString("FormCallsFilterTabbed_TextDescription_None")));
                        }
                    }
                    else
                    {
                        if (SplitByChars == null || SplitByChars.Length == 0)
                        {
                            stringBuilder.Append(String.Format("{0}: {1}", ResStringLoader.LoadString(textExtended), EditedText));
                        }
                        else
                        {
                            string tabString = "";
                            for (int i = 0; i < TabCount; i++)
                            {
                                tabString += " ";
                            }

                            // Example: SplitByChars {','}, TabCount 2 and text "a, b,,c" split
                            // into "a", " b", "", "c". The empty piece is skipped, so the result
                            // is "Caption:\r\n  a\r\n  b\r\n  c".
                            string[] strings = EditedText.Split(SplitByChars);
                            stringBuilder.AppendLine(String.Format("{0}:", ResStringLoader.LoadString(textExtended)));
                            for (int i = 0; i < strings.Length; i++)
                            {
                                // Only exactly empty pieces are dropped. A whitespace-only piece
                                // trims to nothing but still adds an indent-only line. If the last
                                // piece is empty, the output ends with the previous line's line
                                // break.
                                if (strings[i] != "")
                                {
                                    if (i != strings.Length - 1)
                                    {
                                        stringBuilder.AppendLine(String.Format("{0}{1}", tabString, strings[i].Trim()));
                                    }
                                    else
                                    {
                                        stringBuilder.Append(String.Format("{0}{1}", tabString, strings[i].Trim()));
                                    }
                                }
                            }
                        }
                    }
                }

                return stringBuilder.ToString();
            }
        }
        /// <summary>
        /// Установить/получить текст, описывающий поле
        /// </summary>
        [Description("Установить/получить текст, описывающий поле")]
        [SettingsBindable(true), Localizable(true), DefaultValue(""), Category("Cases")]
        public string TextExtended
        {
            get
            {
                return textExtended;
            }
            set
            {
                textExtended = value;
            }
        }
        /// <summary>
        /// Выбраность объекта
        /// </summary>
        public bool UCEnabled
        {
            get
            {
                return this.ultraCheckEditorEnabled.Checked;
            }
            set
            {
                this.ultraCheckEditorEnabled.Checked = value;
            }
        }

        /// <summary>
        /// Формирует из строки отступов и строки значений отформатированного текста для вывода (считывания) на (с) экран пользователю
        /// </summary>
        /// <param name="_tabsCount">Количество отступов</param>
        /// <param name="_inputString">Строка входных данных (как правило, полученая из <see cref="ITransportReadableProperty"/>)</param>
        /// <returns>Строковый буфер телефонных номеров, разделённых отступами для удобства пользовательского считывания-записи</returns>
        public static string FormatTabbedString(int _tabsCount, string _inputString)
        {
            // Throws on null input or a negative count; every other string gets a result.
            if (_inputString == null)
                throw new ArgumentNullException("_inputString");
            if (_tabsCount < 0)
                throw new ArgumentOutOfRangeException("_tabsCount", "Tabs count must be >= 0");

            // Example: "1, 2 ,3" with 2 tabs gives "\r\n  1\r\n  2\r\n  3". " 5 " gives "5". Input
            // made only of separators, or empty input, has no entries and is returned unchanged.
            var splitStrings = _inputString.Split(new[] { MultivalueFieldsSeparator }, StringSplitOptions.RemoveEmptyEntries);
            var trimmedStrings = splitStrings.Select(x => x.Trim()).ToArray();

            string text;
            if (trimmedStrings.Count() > 1)
            {
                // The leading line break puts the first value on its own line below whatever
                // caption precedes it.
                var tabs = new string(' ', _tabsCount);
                text = "\r\n" + tabs + string.Join("\r\n" + tabs, trimmedStrings);
            }
            else if (trimmedStrings.Count() == 1)
            {
                return trimmedStrings.First();
            }
            else
            {
                text = _inputString;
            }

            return text;
        }
        #endregion
 
		#region IUCFilterTextField Members
        /// <summary>
        /// Получить из системного пространства фильтров текстовый фильтр
        /// </summary>
        /// <returns>Текстовый фильтр из системного пространства фильтров</returns>
        public virtual FilterText GetState()
		{
			FilterText retVal = new FilterText();
			retVal.Enabled = UCEnabled;
			retVal.Text = EditedText;
            // Enabled with blank text is not passed on. The user sees a warning that uses the
            // check box caption, and the item is turned off both in the returned state and in the
            // UI.
            if (retVal.Enabled == true && string.IsNullOrWhiteSpace(retVal.Text))
            {
                MessageBox.Show(
                    this,
                    string.Format(
                        ResStringLoader.LoadString("CallFilter_EmptyItemValue"),
                        ultraCheckEditorEnabled.Text),
                    ultraCheckEditorEnabled.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                retVal.Enabled = false;
                // Changing Checked runs the CheckedChanged handler, which disables the editor and
                // raises ControlStateChanged.
                ultraCheckEditorEnabled.Checked = false;
            }

			return retVal;
		}

        /// <summary>
        /// Очистить набор всех фильтров
        /// </summary>
        public void Reset()
		{
			// The text is cleared before the box is unchecked. ControlStateChanged is raised here,
			// after both changes, whether or not the setters also triggered handlers.
			this.EditedText = "";
			this.UCEnabled = false;
			ControlStateChanged();
        }

        /// <summary>
        /// Установить в системное пространство фильтров набор выбранного значения
        /// </summary>
        /// <param name="state">Набор выбранного значения</param>
        public void SetState(FilterText state)
		{
			// A null state throws here. A null state.Text becomes empty through the EditedText
			// setter.
			this.UCEnabled = state.Enabled;
			this.EditedText = state.Text;
			ControlStateChanged();
		}

		#endregion
 
		#region Implementation
 
		/// <summary>
		/// This method is intended for internal use and is called when something changed.
		/// </summary>
		private void EnableControls()
		{
			// The text editor and the clear button always follow the check box, so a disabled item
			// cannot be edited or cleared.
			this.ultraTextEditorText.Enabled = this.ultraCheckEditorEnabled.Checked;
			this.ultraButtonClear.Enabled = this.ultraCheckEditorEnabled.Checked;
        }
        #endregion
 
		#region UCFilterTextField Events Handlers
 
		private void TmrChangesTick(object sender, System.EventArgs e)
		{
			// Stopping first makes the timer fire once per pause in typing instead of repeating
			// every interval.
			this.tmrChanges.Stop();
			this.ControlStateChanged();
		}

        private void UCFilterTextFieldLoad(object sender, EventArgs e)
        {
            // The caption is set only on Load, so a FieldName changed later does not update it.
            this.ultraCheckEditorEnabled.Text = ResStringLoader.LoadString(FieldName);
            EnableControls();
        }

		private void UltraButtonClearClick(object sender, System.EventArgs e)
		{
            EditedText = "";
			ControlStateChanged();
		}

		private void UltraCheckEditorEnabledCheckedChanged(object sender, System.EventArgs e)
		{
			this.EnableControls();
			this.ControlStateChanged();
		}
		#endregion

        private void ultraTextEditorText_KeyDown(object sender, KeyEventArgs _e)
        {
            // && binds tighter than ||, so this matches either Ctrl+V or Shift+Insert. Both key
            // combinations are marked handled.
            if (_e.Control && _e.KeyCode == Keys.V || _e.Shift && _e.KeyCode == Keys.Insert)
                    _e.Handled = true;
        }

        private void ultraTextEditorText_KeyPress(object sender, KeyPressEventArgs _e)
        {
            // Control characters such as Backspace always pass. Each other typed character is
            // tested alone against InputMask, and a non-match is discarded by setting Handled.
            if (InputMask != null && !char.IsControl(_e.KeyChar))
                _e.Handled = !InputMask.IsMatch(_e.KeyChar.ToString());
        }

		private void ultraTextEditorText_LostFocus(object sender, EventArgs e)
		{
			ControlStateChanged();
		}

        private void ultraTextEditorText_ValueChanged(object sender, EventArgs e)
        {
            // Stopping and then starting resets the countdown, so ControlStateChanged fires one
            // interval after the last edit. TextValueChanged fires on every change without delay.
            tmrChanges.Stop();
            tmrChanges.Start();

            if (TextValueChanged != null)
                TextValueChanged(sender, e);
        }

		#region Component Designer generated code

		/// <summary>
		/// Designer setup that creates the children, applies localized resources, wires every
		/// handler above and sets the timer interval to 3000.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFilterTextField));
			this.ultraCheckEditorEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraTextEditorText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ultraButtonClear = new Infragistics.Win.Misc.UltraButton();
			this.tmrChanges = new System.Windows.Forms.Timer(this.components);
			this.ctrlErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ctrlErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraCheckEditorEnabled
			// 
			resources.ApplyResources(this.ultraCheckEditorEnabled, "ultraCheckEditorEnabled");
			this.ultraCheckEditorEnabled.Name = "ultraCheckEditorEnabled";
			this.toolTip1.SetToolTip(this.ultraCheckEditorEnabled, resources.GetString("ultraCheckEditorEnabled.ToolTip"));
			this.ultraCheckEditorEnabled.CheckedChanged += new System.EventHandler(this.UltraCheckEditorEnabledCheckedChanged);
			// 
			// ultraTextEditorText
			// 
			resources.ApplyResources(this.ultraTextEditorText, "ultraTextEditorText");
			this.ctrlErrorProvider.SetIconPadding(this.ultraTextEditorText, ((int)(resources.GetObject("ultraTextEditorText.IconPadding"))));
			this.ultraTextEditorText.Name = "ultraTextEditorText";
			this.ultraTextEditorText.ValueChanged += new System.EventHandler(this.ultraTextEditorText_ValueChanged);
			this.ultraTextEditorText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ultraTextEditorText_KeyDown);
			this.ultraTextEditorText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraTextEditorText_KeyPress);
			this.ultraTextEditorText.LostFocus += new System.EventHandler(this.ultraTextEditorText_LostFocus);
			// 
			// ultraButtonClear
			// 
			resources.ApplyResources(this.ultraButtonClear, "ultraButtonClear");
			this.ultraButtonClear.Name = "ultraButtonClear";
			this.ultraButtonClear.Click += new System.EventHandler(this.UltraButtonClearClick);
			// 
			// tmrChanges
			// 
			this.tmrChanges.Interval = 3000;
			this.tmrChanges.Tick += new System.EventHandler(this.TmrChangesTick);
			// 
			// ctrlErrorProvider
			// 
			this.ctrlErrorProvider.ContainerControl = this;
			// 
			// UCFilterTextField
			// 
			this.Controls.Add(this.ultraButtonClear);
			this.Controls.Add(this.ultraTextEditorText);
			this.Controls.Add(this.ultraCheckEditorEnabled);
			this.Name = "UCFilterTextField";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.UCFilterTextFieldLoad);
			((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ctrlErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the tooltip, the timer and the error provider; the child controls
			// in Controls are disposed by the base class.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
