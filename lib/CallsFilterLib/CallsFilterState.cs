/*
 * Holds every condition of the calls filter as public fields of a few condition types, so the
 * whole state can be saved to XML and read back. The request attributes are built by reflection.
 * Conditions walks the public fields and turns each enabled condition into name/value pairs by its
 * type, then adds the channels, the dictionaries and the random count. ToXmlValues escapes and
 * joins these pairs, and IsEmpty only counts them. A new field of one of these types is picked up
 * without further code, under the field's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml.Serialization;
using RALMEFEN.Utils;

namespace CallsFilterLib
{
    /// <summary>
    /// Состояние фильтра вызовов: условия всех вкладок окна фильтра, сортировка и выбранный сохраненный фильтр.
    /// Хранится в профиле пользователя (XML) и передается запросу вызовов атрибутами XML (ToXmlValues)
    /// </summary>
    [Serializable]
    public class CallsFilterState
    {
        #region Вызов
        /// <summary>
        /// The item type tells the XML serializer that the untyped list holds Guid elements, so the
        /// channels are written and read back as Guids.
        /// </summary>
        [XmlArrayItem(typeof(Guid))]
        public ArrayList SelectedChannelsID = new ArrayList();
        public SubscriberFilterState FarEnd = new SubscriberFilterState();
        public SubscriberFilterState NearEnd = new SubscriberFilterState();
        public Filter3State CallDirection = new Filter3State();
        public Filter2State IsImportant = new Filter2State();
        public Filter2State IsProcessed = new Filter2State();
        public Filter2State IsMissed = new Filter2State();
        public Filter2State IsArchived = new Filter2State();
        public Filter2State IsTrash = new Filter2State();
        public Filter2State IsFax = new Filter2State();
        public Filter2State IsFaxDecoded = new Filter2State();
        public Filter2State HasTextFile = new Filter2State();
        public Filter2State HasVideo = new Filter2State();
        public Filter2State IsReCalled = new Filter2State();
        public Filter2State IsFTRPresent = new Filter2State();
        public Filter2State IsClientVIP = new Filter2State();
        /// <summary>
        /// Not written as a flag. When enabled, it lets RandomCallsCount be written, and only if
        /// that count is above 0.
        /// </summary>
        public Filter2State IsRandom = new Filter2State();
        public FilterText Comments = new FilterText();
        public FilterText Keywords = new FilterText();
        public FilterText TextLabels = new FilterText();
        public FilterText FTRResultText = new FilterText();
        public FilterText CallID = new FilterText();
        public FilterText RandomID = new FilterText();
        public FilterText Duration = new FilterText();
        public FilterText CallLabel = new FilterText();
        public FilterText Operator = new FilterText();
        public FilterText Group = new FilterText();
        public FilterText Theme = new FilterText();
        public FilterText ClientVIPId = new FilterText();
        public FilterText QMResultTaskId = new FilterText();
        public FilterText QMTaskResultRange = new FilterText();
        public FilterText QMTaskState = new FilterText();
        /// <summary>
        /// Число случайных вызовов выборки; -1 - без случайной выборки
        /// </summary>
        public int RandomCallsCount = -1;
        /// <summary>
        /// A list matches none of the type tests in Conditions, so these parameters add no
        /// attributes and do not make the filter non-empty.
        /// </summary>
        public List<ParamFilterWrapper> ScoreCardGlobalParameters = new List<ParamFilterWrapper>();
        /// <summary>
        /// Элементы внешних справочников, к которым отнесены вызовы
        /// </summary>
        public HashSet<Guid> ExternalDictionaries = new HashSet<Guid>();
        #endregion

        #region Речь
        public FilterText ClientSpeechDuration = new FilterText();
        public FilterText OperatorSpeechDuration = new FilterText();
        public FilterText OperatorToClientSpeechRatio = new FilterText();
        public FilterText SilenceDuration = new FilterText();
        public FilterText TalkOver = new FilterText();
        public FilterText ClientInterrupted = new FilterText();
        public FilterText OperatorInterrupted = new FilterText();
        public FilterText ClientSpeechRatio = new FilterText();
        public FilterText OperatorSpeechRatio = new FilterText();
        public FilterText Silence = new FilterText();
        public FilterText MaxClientSpeechDuration = new FilterText();
        public FilterText MaxOperatorSpeechDuration = new FilterText();
        public FilterText MaxSilenceDuration = new FilterText();
        public Filter2State IsSpeechGood = new Filter2State();
        #endregion

        #region CTI
        public FilterText NativeCtiCallId = new FilterText();
        public FilterText TransferredTo = new FilterText();
        public FilterText TimeToHookOff = new FilterText();
        public FilterText HoldDuration = new FilterText();
        public FilterText MaxHoldDuration = new FilterText();
        public FilterText HoldNumber = new FilterText();
        public FilterText MuteDuration = new FilterText();
        public FilterText MaxMuteDuration = new FilterText();
        public FilterText MuteNumber = new FilterText();
        public FilterText CtiCallTransfersNumber = new FilterText();
        public Filter2State BreakOnHold = new Filter2State();
        public FilterText CallsLastDay = new FilterText();
        public FilterText CallsLastWeek = new FilterText();
        public FilterText CallsLastMonth = new FilterText();
        public FilterText ClientQueueDuration = new FilterText();
        public FilterText CallBreakInitiator = new FilterText();
        #endregion

        #region Пользовательские поля
        public FilterText UserField1 = new FilterText();
        public FilterText UserField2 = new FilterText();
        public FilterText UserField3 = new FilterText();
        public FilterText UserField4 = new FilterText();
        public FilterText UserField5 = new FilterText();
        #endregion

        /// <summary>
        /// Sorting, the SQL text, the description, the preset and the active flag match none of the
        /// condition types and are never written as attributes.
        /// </summary>
        public List<SortingOrderState> SortingOrderList = new List<SortingOrderState>();
        /// <summary>
        /// Условие SQL, построенное окном фильтра
        /// </summary>
        public string UFFilter = string.Empty;
        /// <summary>
        /// Описание фильтра для пользователя
        /// </summary>
        public string Description = string.Empty;
        public Guid SelectedFilterPresetId;
        public bool IsFilterActive;

        /// <summary>
        /// Фильтр без условий
        /// </summary>
        public static CallsFilterState CreateDefaultFilter()
        {
            return new CallsFilterState();
        }

        public static string Serizalize(CallsFilterState _state)
        {
            return XmlTools.Serialize(_state);
        }

        public static CallsFilterState Deserialize(string _xml)
        {
            return XmlTools.Deserialize<CallsFilterState>(_xml);
        }

        /// <summary>
        /// Не задано ни одно условие (сортировка условием не считается)
        /// </summary>
        public bool IsEmpty()
        {
            // Builds the full list of pairs only to count them. An enabled random flag with a
            // count of -1 or 0 still counts as empty.
            return Conditions().Count == 0;
        }

        /// <summary>
        /// Условия фильтра атрибутами строки запроса вызовов (&lt;row ... /&gt;), каждый с пробелом впереди:
        /// флаги "Имя"="1"/"0", выбор "Имя"="номер", тексты "ИмяText", границы "ИмяMin"/"ИмяMax", абоненты
        /// "FarEnd.../NearEnd...", каналы "Channels", справочники "ExternalDictionaries", "RandomCallsCount"
        /// </summary>
        public string ToXmlValues()
        {
            var sb = new StringBuilder();
            foreach (var pair in Conditions())
                sb.AppendFormat(" {0}=\"{1}\"", pair.Key, SecurityElement.Escape(pair.Value));
            return sb.ToString();
        }

        private List<KeyValuePair<string, string>> Conditions()
        {
            var result = new List<KeyValuePair<string, string>>();
            Action<string, string> add = (_name, _value) => result.Add(new KeyValuePair<string, string>(_name, _value));
            // Only public fields are seen. Each value goes through every type test below, and one
            // field can match at most one of them.
            foreach (FieldInfo field in GetType().GetFields())
            {
                object value = field.GetValue(this);
                var text = value as FilterText;
                if (text != null && text.Enabled)
                {
                    // The text is always written for an enabled field, empty if unset. The bounds
                    // and the list follow only when present.
                    add(field.Name + "Text", text.Text ?? string.Empty);
                    if (text.MinValue != null)
                        add(field.Name + "Min", Convert.ToString(text.MinValue, CultureInfo.InvariantCulture));
                    if (text.MaxValue != null)
                        add(field.Name + "Max", Convert.ToString(text.MaxValue, CultureInfo.InvariantCulture));
                    if (text.Values.Count > 0)
                        add(field.Name + "Values", string.Join(",", text.Values));
                }
                var flag = value as Filter2State;
                if (flag != null && flag.Enabled && field.Name != "IsRandom")
                    add(field.Name, flag.State ? "1" : "0");
                var choice = value as Filter3State;
                if (choice != null && choice.Enabled)
                    add(field.Name, choice.State.ToString(CultureInfo.InvariantCulture));
                var subscriber = value as SubscriberFilterState;
                // No Enabled check here: each name part is written on its own check box, for
                // example FarEndLastName for the far end's last name.
                if (subscriber != null)
                {
                    if (subscriber.SubscriberCheckBox)
                        add(field.Name + "Subscriber", subscriber.Subscriber ?? string.Empty);
                    if (subscriber.FirstNameCheckBox)
                        add(field.Name + "FirstName", subscriber.FirstName ?? string.Empty);
                    if (subscriber.MiddleNameCheckBox)
                        add(field.Name + "MiddleName", subscriber.MiddleName ?? string.Empty);
                    if (subscriber.LastNameCheckBox)
                        add(field.Name + "LastName", subscriber.LastName ?? string.Empty);
                }
            }
            if (SelectedChannelsID != null && SelectedChannelsID.Count > 0)
                add("Channels", string.Join(",", SelectedChannelsID.Cast<object>()));
            if (ExternalDictionaries != null && ExternalDictionaries.Count > 0)
                add("ExternalDictionaries", string.Join(",", ExternalDictionaries));
            // The count is tied to the IsRandom flag, which is why that flag is left out of the
            // loop above.
            if (IsRandom.Enabled && RandomCallsCount > 0)
                add("RandomCallsCount", RandomCallsCount.ToString(CultureInfo.InvariantCulture));
            return result;
        }
    }
}
