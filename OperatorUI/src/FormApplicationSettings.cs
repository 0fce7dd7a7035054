using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using ErrorsHandling;
using Infragistics.Win;
using NetUIResources;
using OperatorUI.Properties;
using RALMEFEN.Utils;
using UserProfile;

namespace OperatorUI {
  /// <summary>
  ///   Диалоги настроек.
  /// </summary>
  public partial class FormApplicationSettings : Form {
    #region Public constructors

    /// <summary>
    /// Order matters here. Languages must exist before the current culture is looked up, and the
    /// descriptor is assigned to comLanguage before its selection is set.
    /// </summary>
    public FormApplicationSettings() {
      InitializeComponent();

      Languages = new LanguageWrapper();
      LanguageDescriptor = InitializeDescriptor();
      // A culture missing from the index, such as en-US, maps to English.
      InitialLanguage = Languages[CultureInfo.CurrentCulture];
      SelectedLanguage = InitialLanguage;
    }

    #endregion

    #region Private instance methods

    /// <summary>
    ///   Инициализирует описатель типа.
    /// </summary>
    private EnumDescriptor<Language> InitializeDescriptor() {
      // Every Language member needs its caption, text and picture set here, otherwise it has no
      // display data in comLanguage.
      var descriptor = new EnumDescriptor<Language>();
      
      descriptor[Language.Russian].Caption = Resources.LanguageRussian;
      descriptor[Language.Russian].Text = Resources.LanguageRussianDescription;
      descriptor[Language.Russian].Picture = Resources.flag_russia;

      descriptor[Language.English].Caption = Resources.LanguageEnglish;
      descriptor[Language.English].Text = Resources.LanguageEnglishDescription;
      descriptor[Language.English].Picture = Resources.flag_united_kingdom;

      descriptor[Language.Spanish].Caption = Resources.LanguageSpanish;
      descriptor[Language.Spanish].Text = Resources.LanguageSpanishDescription;
      descriptor[Language.Spanish].Picture = Resources.flag_spain;

      return descriptor;
    }

    private void ultraButtonOK_Click(object sender, EventArgs e) {
      // If the language is unchanged, nothing is saved and no restart message appears. The dialog
      // still closes with OK.
      if (InitialLanguage == SelectedLanguage) return;

      try {
        // Saves the Description string of the chosen member, for example es-ES for Spanish.
        Localizer.SaveCulture(Languages[SelectedLanguage]);
        UserProfileConfig.Instance.IgnoreSettings = true;
        MessageBox.Show(ResStringLoader.LoadString("RestartApplication"),
          ResStringLoader.LoadString("WarningCaption"),
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      } catch (Exception ex) {
        // On failure the error is logged and shown, but the dialog still returns OK.
        Errors.LogAndShow(Errors.Modules.Form, ex);
      }
    }

    #endregion



    #region Private Fields

    /// <summary>
    ///   Идентификация языка во внутренней системе.
    /// </summary>
    /// <remarks>
    ///   Для общения с внутренней системой обязательно устанавливать системное
    ///   значение.
    ///   Внутреннее значение следует устанавливать в свойствах
    ///   <see cref="Language.Russian" /> и <see cref="Language.English" />.
    /// </remarks>
    private enum Language {
      /// <summary>
      ///   Русский язык.
      /// </summary>
      [Description("ru-RU")] Russian,

      /// <summary>
      ///   Английский язык.
      /// </summary>
      [Description("en-GB")] English,

      /// <summary>
      ///   Испанский язык.
      /// </summary>
      [Description("es-ES")] Spanish
    }

    /// <summary>
    ///   Предоставляет быстрый доступ к сопоставлениям системного
    ///   и внутреннего представления языка.
    /// </summary>
    private class LanguageWrapper {
      #region Constructors

      /// <summary>
      ///   Инициализирует экземпляр класса.
      /// </summary>
      public LanguageWrapper() {
        InitializeIndex();
      }

      #endregion

      #region Public Methods/Properties

      /// <summary>
      ///   Получает системное значение языка.
      /// </summary>
      /// <param name="_language">Внутреннее представление языка.</param>
      /// <returns>Системное значение языка.</returns>
      public string this[Language _language] {
        get { return m_index[_language]; }
      }

      /// <summary>
      ///   Получает внутренне представление языка.
      /// </summary>
      /// <param name="_info">Экземпляр класса, задающего свойства культуры.</param>
      /// <returns>Внутреннее представление языка.</returns>
      public Language this[CultureInfo _info] {
        get { return this[_info.Name]; }
      }

      /// <summary>
      ///   Получает внутренне представление языка.
      /// </summary>
      /// <param name="_name">Имя языка.</param>
      /// <returns>Внутреннее представление языка.
      /// Если такого представления нет, то возвращается язык по умолчанию
      /// (английский).</returns>
      public Language this[string _name] {
        get {
          var language = Language.English;

          foreach (var pair in m_index) {
            // The match ignores case, so ru-ru and RU-RU both give Russian.
            if (string.Compare(pair.Value, _name, true) == 0) {
              language = pair.Key;
              break;
            }
          }

          return language;
        }
      }

      #endregion

      #region Non-public Fields

      /// <summary>
      ///   Индекс, связывающий внутреннее и системное представление
      ///   языка.
      /// </summary>
      private Dictionary<Language, string> m_index = new Dictionary<Language, string>();

      #endregion

      #region Non-public Methods

      /// <summary>
      ///   Инициализирует индекс, связывающий системное
      ///   представление языка с внутренним значением.
      /// </summary>
      private void InitializeIndex() {
        Type type = typeof(Language);

        foreach (Language language in Enum.GetValues(type)) {
          FieldInfo fieldInfo = type.GetField(Enum.GetName(type, language));
          var descriptionAttribute = Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute)) as DescriptionAttribute;
          
          // Members without a Description are left out of the index, and the Language indexer
          // throws KeyNotFoundException for them.
          if (descriptionAttribute != null) {
            m_index[language] = descriptionAttribute.Description;
          }
        }
      }

      #endregion
    }

    private Language InitialLanguage { get; set; }

    private Language SelectedLanguage {
      // The cast assumes item indices equal the default enum values: Russian 0, English 1, Spanish
      // 2.
      get { return (Language)comLanguage.SelectedIndex; }
      set { comLanguage.SelectedIndex = (int)value; }
    }

    private EnumDescriptor<Language> LanguageDescriptor {
      get { return comLanguage.Descriptor as EnumDescriptor<Language>; }
      set { comLanguage.Descriptor = value; }
    }

    private LanguageWrapper Languages { get; set; }

    #endregion
  }
}
