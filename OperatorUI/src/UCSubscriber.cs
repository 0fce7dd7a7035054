/*
 * Provides a filter panel with four fields: subscriber number, last name, first name and middle
 * name. Each field has a check box that turns its text editor and clear button on or off. Toggling
 * a box, clicking a clear button, a delayed text change, Reset and SetState all raise
 * OnControlStateChanged, so the host can re-read the filter through GetState or TextDescription.
 * TextDescription builds an indented text summary of the checked fields and stores the number of
 * lines in SelectedCount. The subscriber and first-name editors also count commas as the user
 * types and show a warning tooltip once the count reaches the limit from the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using NetUIResources;
using OperatorUI.Properties;

namespace OperatorUI
{
    public partial class UCSubscriber : UserControl, IReadableProperty,IComponentControl
    {
        #region Поля

        /// <summary>
        /// Number of value lines in the most recent TextDescription result. It is updated only when
        /// TextDescription is read, so it stays stale until then.
        /// </summary>
        private int selectedCount = 0;
        /// <summary>
        /// Header label that TextDescription writes as its first line, followed by a colon.
        /// </summary>
        private string textExtended;
        /// <summary>
        /// These four label fields name the value lines in TextDescription. Each label goes before
        /// the colon on its line.
        /// </summary>
        private string textPhoneNumber;
        private string textLastName;
        private string textFirstName;
        private string textMiddleName;

        #endregion

        #region Свойства

        public int SelectedCount
        {
            get { return selectedCount; }
            set { selectedCount = value; }
        }


        [Category("Cases"), Description("Установить/получить текст, описывающий контрол"), DefaultValue(""),SettingsBindable(true), Localizable(true)]
        public string TextExtended
        {
            get { return textExtended; }
            set { textExtended = value; }
        }

        [Category("Cases"), Description("Установить/получить текст, описывающий телефонный номер"), DefaultValue(""), SettingsBindable(true), Localizable(true)]
        public string TextPhoneNumber
        {
            get { return textPhoneNumber; }
            set { textPhoneNumber = value; }
        }

        [Category("Cases"), Description("Установить/получить текст, описывающий фамилию"), DefaultValue(""), SettingsBindable(true), Localizable(true)]
        public string TextLastName
        {
            get { return textLastName; }
            set { textLastName = value; }
        }

        [Category("Cases"), Description("Установить/получить текст, описывающий имя"), DefaultValue(""), SettingsBindable(true), Localizable(true)]
        public string TextFirstName
        {
            get { return textFirstName; }
            set { textFirstName = value; }
        }

        [Category("Cases"), Description("Установить/получить текст, описывающий отчество"), DefaultValue(""), SettingsBindable(true), Localizable(true)]
        public string TextMiddleName
        {
            get { return textMiddleName; }
            set { textMiddleName = value; }
        }

        /// <summary>
        /// Number of spaces placed before each value line in TextDescription. Multi-line values get
        /// one extra level, because tabCount + 1 is passed to FormatTabbedString.
        /// </summary>
        private int tabCount = 2;
        /// <summary>
        /// Сколько табуляций будет стоять перед каждой строкой набора данных
        /// </summary>
        [Category("Cases"), Description("Сколько табуляций будет стоять перед каждой строкой набора данных"), DefaultValue(2), SettingsBindable(true)]
        public int TabCount
        {
            get { return tabCount; }
            set { tabCount = value; }
        }

        #endregion

        #region Делегаты
        /// <summary>
        /// Carries no data, so listeners must pull the current filter themselves through GetState
        /// or TextDescription.
        /// </summary>
        public delegate void UpdateInfoString();
        #endregion

        #region События
        /// <summary>
        ///  Событие для того что бы вызвать событие обновления колекции в главной форме, которая в свою очередь передаст событие дальше.
        /// </summary>
        public event UpdateInfoString OnControlStateChanged;

        /// <summary>
        /// Вызвать событие события для того что бы вызвать событие обновления колекции в главной форме.
        /// </summary>        
        private void FireStateChanged()
        {
            // With no subscribers attached, firing does nothing.
            if (OnControlStateChanged!=null)
                OnControlStateChanged();
        }
        #endregion

        #region Конструктор
        public UCSubscriber()
        {
            // Инициализация компонентов
            InitializeComponent();
        }

        #endregion

        #region Обработчики событий

         /// <summary>
         /// Load runs after InitializeComponent, so the check states applied from resources are
         /// already set when the editors and buttons are matched to them. The tooltip is built here
         /// as well.
         /// </summary>
         private void UCSubscriber_Load(object sender, EventArgs e)
        {
            EnableControls();
            InitializeToolTip();
        }

        /// <summary>
        /// Keeps one rule: each text editor and its clear button are enabled exactly when that
        /// field's check box is checked.
        /// </summary>
        private void EnableControls()
        {
            ultraTextEditorSubscriber.Enabled = ultraCheckEditorSubscriber.Checked;
            ultraTextEditorFirstName.Enabled = ultraCheckEditorFirstName.Checked;
            ultraTextEditorLastName.Enabled = ultraCheckEditorLastName.Checked;
            ultraTextEditorMiddleName.Enabled = ultraCheckEditorMiddleName.Checked;
            
            ultraButtonClearSubscriber.Enabled = ultraCheckEditorSubscriber.Checked;
            ultraButtonClearFirstName.Enabled = ultraCheckEditorFirstName.Checked;
            ultraButtonClearLastName.Enabled = ultraCheckEditorLastName.Checked;
            ultraButtonClearMiddleName.Enabled = ultraCheckEditorMiddleName.Checked;
        }

        /// <summary>
        /// The enabled state is updated before listeners are notified, so a listener reacting to
        /// the event sees the controls already matching the box. The other three check-box handlers
        /// follow the same pattern.
        /// </summary>
        private void ultraCheckEditorSubscriber_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        private void ultraCheckEditorLastName_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        private void ultraCheckEditorFirstName_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        private void ultraCheckEditorMiddleName_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            FireStateChanged();
        }

        #endregion

        #region Реализация свойств и функций для тестирования

        /// <summary>
        /// Возвращает номер
        /// </summary>
        public string Subscriber
        {
            // Reads and writes the editor's text directly, so no separate copy of the value is
            // kept. The three name properties below work the same way.
            get { return ultraTextEditorSubscriber.Text; }
            set { ultraTextEditorSubscriber.Text = value; }
        }

        public string FirstName
        {
            get { return ultraTextEditorFirstName.Text; }
            set { ultraTextEditorFirstName.Text = value; }
        }

        public string MiddleName
        {
            get { return ultraTextEditorMiddleName.Text; }
            set { ultraTextEditorMiddleName.Text = value; }
        }

        public string LastName
        {
            get { return ultraTextEditorLastName.Text; }
            set { ultraTextEditorLastName.Text = value; }
        }

        /// <summary>
        /// Assigning this property changes the check box, and a changed value runs its
        /// CheckedChanged handler, which re-enables controls and fires the event.
        /// </summary>
        public bool UCSubscriberEnabled
        {
            get { return ultraCheckEditorSubscriber.Checked; }
            set { ultraCheckEditorSubscriber.Checked = value; }
        }

        public bool UCFirstNameEnabled
        {
            get { return ultraCheckEditorFirstName.Checked; }
            set { ultraCheckEditorFirstName.Checked = value; }
        }

        public bool UCLastNameEnabled
        {
            get { return ultraCheckEditorLastName.Checked; }
            set { ultraCheckEditorLastName.Checked = value; }
        }

        public bool UCMiddleNameEnabled
        {
            get { return ultraCheckEditorMiddleName.Checked; }
            set { ultraCheckEditorMiddleName.Checked = value; }
        }

        #region Члены IReadableProperty

        /// <summary>
        /// Сбросить состояние
        /// </summary>
        public void Reset()
        {
            // Texts are cleared before the boxes are unchecked. Each box that was checked fires
            // through its own handler when it changes, so listeners may be called several times.
            // The final call guarantees at least one notification even when nothing changed.
            FirstName = string.Empty;
            MiddleName = string.Empty;
            LastName = string.Empty;
            Subscriber = string.Empty;
            UCFirstNameEnabled = 
            UCSubscriberEnabled =
            UCLastNameEnabled =
            UCMiddleNameEnabled = false;
            FireStateChanged();
        }

        public SubscriberFilterState GetState()
        {
            // Takes a snapshot of all four texts and all four check states, regardless of whether
            // each field is enabled.
            SubscriberFilterState state = new SubscriberFilterState();

            state.FirstName = ultraTextEditorFirstName.Text;
            state.MiddleName = ultraTextEditorMiddleName.Text;
            state.LastName = ultraTextEditorLastName.Text;
            state.Subscriber = ultraTextEditorSubscriber.Text;

            state.FirstNameCheckBox = ultraCheckEditorFirstName.Checked;
            state.MiddleNameCheckBox = ultraCheckEditorMiddleName.Checked;
            state.LastNameCheckBox = ultraCheckEditorLastName.Checked;
            state.SubscriberCheckBox = ultraCheckEditorSubscriber.Checked;

            return state;
        }

        public void SetState(SubscriberFilterState state)
        {
            // Texts are applied before check states. The state argument is dereferenced
            // immediately, so it must not be null. Changed check boxes fire through their
            // handlers, and the final call notifies listeners in any case.
            ultraTextEditorFirstName.Text = state.FirstName;
            ultraTextEditorMiddleName.Text = state.MiddleName;
            ultraTextEditorLastName.Text = state.LastName;
            ultraTextEditorSubscriber.Text = state.Subscriber;

            ultraCheckEditorFirstName.Checked = state.FirstNameCheckBox;
            ultraCheckEditorMiddleName.Checked = state.MiddleNameCheckBox;
            ultraCheckEditorLastName.Checked = state.LastNameCheckBox;
            ultraCheckEditorSubscriber.Checked = state.SubscriberCheckBox;

            FireStateChanged();
        }
        #endregion

        #endregion

        #region методы

        /// <summary>
        /// Сброс субьектов
        /// </summary>
        private void ultraButtonClearSubscriber_Click(object sender, EventArgs e)
        {
            // сброс текста в текстовом поле
            ultraTextEditorSubscriber.Text = string.Empty;
            // The button is clickable only while its field is checked. It leaves the check box as
            // it is and notifies listeners straight away.
            FireStateChanged();
        }

        private void ultraButtonClearLastName_Click(object sender, EventArgs e)
        {
            // сброс текста в текстовом поле
            ultraTextEditorLastName.Text = string.Empty;
            FireStateChanged();
        }

        private void ultraButtonClearFirstName_Click(object sender, EventArgs e)
        {
            // сброс текста в текстовом поле
            ultraTextEditorFirstName.Text = string.Empty;
            FireStateChanged();
        }

        private void ultraButtonClearMiddleName_Click(object sender, EventArgs e)
        {
            // сброс текста в текстовом поле
            ultraTextEditorMiddleName.Text = string.Empty;
            FireStateChanged();
        }


        #endregion

        #region Члены IComponentControl

        public string TextDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> values = new List<string>();

                // Holds tabCount spaces. For example, the default tabCount of 2 gives a prefix of
                // two spaces for every value line.
                string tabString = "";
                for (int tab = 0; tab < tabCount; tab++)
                {
                    tabString += " ";
                }

                // Sections are always emitted in a fixed order, independent of screen layout:
                // subscriber number, last name, first name, middle name. Only checked fields
                // contribute a line.
                if (ultraCheckEditorSubscriber.Checked)
                {
                    if (String.IsNullOrEmpty(Subscriber))
                    {
                        // A checked field with null or empty text still gets a line, but its value
                        // is the localized resource string for "none" rather than blank.
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextPhoneNumber, ResStringLoader.LoadString("FormCallsFilterTabbed_TextDescription_None")));
                    }
                    else
                    {
                        // A non-empty value is formatted one indentation level deeper, so
                        // multi-line input lines up under the label.
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextPhoneNumber, UCFilterTextField.FormatTabbedString(tabCount + 1, Subscriber)));
                    }
                }
                if (ultraCheckEditorLastName.Checked)
                {
                    if (String.IsNullOrEmpty(LastName))
                    {
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextLastName, ResStringLoader.LoadString("FormCallsFilterTabbed_TextDescription_None")));
                    }
                    else
                    {
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextLastName, UCFilterTextField.FormatTabbedString(tabCount + 1, LastName)));
                    }
                }
                if (ultraCheckEditorFirstName.Checked)
                {
                    if (String.IsNullOrEmpty(FirstName))
                    {
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextFirstName, ResStringLoader.LoadString("FormCallsFilterTabbed_TextDescription_None")));
                    }
                    else
                    {
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextFirstName, UCFilterTextField.FormatTabbedString(tabCount + 1, FirstName)));
                    }
                }
                if (ultraCheckEditorMiddleName.Checked)
                {
                    if (String.IsNullOrEmpty(MiddleName))
                    {
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextMiddleName, ResStringLoader.LoadString("FormCallsFilterTabbed_TextDescription_None")));
                    }
                    else
                    {
                        values.Add(String.Format("{0}{1}: {2}", tabString, TextMiddleName, UCFilterTextField.FormatTabbedString(tabCount + 1, MiddleName)));
                    }
                }

                // With nothing checked, the result is an empty string and no header. For example,
                // with the subscriber field checked as "123" and the last name checked but empty,
                // the result is the header line, then the two-space-indented subscriber line, then
                // the last-name line with the "none" string.
                if (values.Count > 0)
                {
                    sb.AppendLine(String.Format("{0}:", TextExtended));
                    for (int i = 0; i < values.Count; i++)
                    {
                        // Every line except the last ends with a newline, so the host can join
                        // several panels' descriptions without getting blank lines between them.
                        if (i != values.Count - 1)
                        {
                            sb.AppendLine(values[i]);
                        }
                        else
                        {
                            sb.Append(values[i]);
                        }
                    }
                }

                // Reading this property changes state: SelectedCount becomes the number of value
                // lines just built, 0 when nothing is checked.
                SelectedCount = values.Count;

                return sb.ToString();
            }
        }
        #endregion

        #region события таймера
        /// <summary>
        /// The designer wires these four handlers to the editors' TextDataChanged event with
        /// TextDataChangedDelay set to 1000. Each of them only forwards the change to listeners.
        /// </summary>
        private void ultraTextEditorSubscriber_TextDataChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        private void ultraTextEditorLastName_TextDataChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        private void ultraTextEditorFirstName_TextDataChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        private void ultraTextEditorMiddleName_TextDataChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }
        #endregion

        #region ToolTips

        /// <summary>
        /// Replaced in InitializeToolTip. The instance that exists at that time is the one
        /// registered with the two editors.
        /// </summary>
        private UltraToolTipInfo m_tooltipMaxWordCount = new UltraToolTipInfo();

        /// <summary>
        /// Wired in the designer only to the subscriber and first-name editors. Null, empty or
        /// whitespace-only text is skipped.
        /// </summary>
        private void ultraTextEditor_ValueChanged(object sender, System.EventArgs e)
        {
            UCEditorWithDelay editor = sender as UCEditorWithDelay;
            if (editor != null && !string.IsNullOrWhiteSpace(editor.Text))
            {
                // The comma count is checked after each character, and the loop stops at the first
                // point where the limit is reached. For example, with a limit of 3, the text
                // "a,b,c,d" triggers the warning at the third comma. A limit of 0 or less triggers
                // it on the first character.
                int comaCount = 0;
                for (int i = 0; i < editor.Text.Length; i++)
                {
                    var letter = editor.Text[i];
                    if (letter.Equals(','))
                        comaCount++;
                    if (comaCount >= Settings.Default.FilterMaxWordWildCardCount)
                    {
                        // The tooltip is enabled only for the explicit show call and disabled
                        // right after it, so it does not also appear on ordinary mouse hover.
                        m_tooltipMaxWordCount.Enabled = DefaultableBoolean.True;
                        ultraToolTipManager1.ShowToolTip(editor, editor.PointToScreen(new Point(5, 0)));
                        m_tooltipMaxWordCount.Enabled = DefaultableBoolean.False;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a warning tooltip with a localized text and caption, created disabled. It uses
        /// the system menu font, and the same instance is attached to the subscriber and first-name
        /// editors.
        /// </summary>
        public void InitializeToolTip()
        {
            m_tooltipMaxWordCount = new UltraToolTipInfo
                (
                    NetUIResources.ResStringLoader.LoadString("FormCallsFilterTabbedMaxWildcardWordCountToolTipText"),
                    ToolTipImage.Warning,
                    NetUIResources.ResStringLoader.LoadString("WarningCaption"),
                    DefaultableBoolean.False
                );

            m_tooltipMaxWordCount.Appearance.FontData.Name = SystemFonts.MenuFont.Name;
            m_tooltipMaxWordCount.Appearance.FontData.SizeInPoints = SystemFonts.MenuFont.SizeInPoints;
            ultraToolTipManager1.SetUltraToolTip(ultraTextEditorSubscriber, m_tooltipMaxWordCount);
            ultraToolTipManager1.SetUltraToolTip(ultraTextEditorFirstName, m_tooltipMaxWordCount);
        }
        #endregion
    }
}
