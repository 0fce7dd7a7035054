/*
 * Keeps an in-memory cache of filter presets, loaded from the user-data store through UDDalc and
 * written back on save or remove. Each preset is keyed by FilterPrefix plus its ID. Presets are
 * stored as XML with an extra element holding the filter state's value text. Using a preset marks
 * its filter state active, may record it as recent, and raises OnFilterSelectionChanged with a
 * copy of the state. UpdateList reloads the cache at most every 30 seconds unless forced.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using Dalc.UserData;
using RALMEFEN.Utils;
using CallsFilterLib;

namespace OperatorUI
{
    /// <summary>
    /// Sorts public presets before private ones. Presets with equal visibility compare as 0, so
    /// their relative order is left to the sort algorithm.
    /// </summary>
    public class FilterPresetManager : IComparer<FilterPreset>
    {
        public delegate void FilterSelectionChangedDelegete(CallsFilterState _callsFilterState);

        /// <summary>
        /// Starts with an empty handler so it can be raised with no subscribers.
        /// </summary>
        public event FilterSelectionChangedDelegete OnFilterSelectionChanged = delegate { };

        public const string FilterPrefix = "filterPreset";
        private const string ToXmlNodeName = "CallsListFilteredXML";
        /// <summary>
        /// Keys come from MakeFilterPresetKey, so one entry exists per preset ID.
        /// </summary>
        private Dictionary<string, FilterPreset> m_filterPresets;
        private FilterPreset m_emptyFilterPreset;
        /// <summary>
        /// Time of the last completed load from the store, read by UpdateList's 30 second check.
        /// </summary>
        private DateTime m_lastChange;

        public FilterPresetManager()
        {
            m_emptyFilterPreset = new FilterPreset
                                      {
                                          ID = Guid.Empty,
                                          CallsFilterState = CallsFilterState.CreateDefaultFilter()
                                      };
            // Set a day back so the first unforced UpdateList call passes the 30 second check and
            // loads.
            m_lastChange = DateTime.Now.AddDays(-1);
            m_filterPresets = new Dictionary<string, FilterPreset>();
        }

        public void ClearSelected()
        {
            // Raises the event with null, telling listeners that no filter state is selected.
            OnSelectionChanged(null);
        }

        public int Compare(FilterPreset x, FilterPreset y)
        {
            if (x.IsPublic && y.IsPublic || !x.IsPublic && !y.IsPublic)
            {
                return 0;
            }
            else
                if (x.IsPublic && !y.IsPublic)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
        }

        public bool FilterPresetNameExists(string _name)
        {
            // Checks only the cached presets, ignoring case, so "Daily" matches an existing
            // "DAILY".
            return m_filterPresets.Values.Any(fp => string.Equals(_name, fp.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        public FilterPreset GetFilterPreset(string _key)
        {
            if (m_filterPresets.ContainsKey(_key))
            {
                return m_filterPresets[_key];
            }
            return null;
        }

        public List<FilterPreset> GetFilterPresets()
        {
            // Returns a new list, so callers can sort it, for example with this class as the
            // comparer, without touching the cache.
            return m_filterPresets.Values.ToList();
        }

        public void RemoveFilterPreset(string _key)
        {
            // The indexer throws for a key that is not cached, before anything is deleted. The
            // store record is deleted first and the cache entry second.
            UDDalc.Instance.DeleteUserData(m_filterPresets[_key].ID);
            m_filterPresets.Remove(_key);
        }

        public void RemoveFilterPreset(FilterPreset _filterPreset)
        {
            // The key is derived from the ID alone, so any object carrying the same ID removes the
            // cached preset.
            RemoveFilterPreset(MakeFilterPresetKey(_filterPreset));
        }

        /// <summary>
        /// Saves provided filter preset
        /// </summary>
        /// <param name="_filterPreset">Filter preset to save</param>
        public void SaveFilterPreset(FilterPreset _filterPreset)
        {
            if (_filterPreset == null)
            {
                throw new ArgumentNullException("_filterPreset");
            }
            // A signed-in user is required because the stored record carries the user's ID.
            if (ArGui.ArManager.Instance.User == null)
            {
                throw new ApplicationException("Access restriction must me enabled!");
            }
            // A preset with an existing ID replaces the cached entry. The cache is updated before
            // the store write, so if SetUserData throws, the cache still holds the new preset.
            string preserKey = MakeFilterPresetKey(_filterPreset);
            if (m_filterPresets.ContainsKey(preserKey))
            {
                m_filterPresets[preserKey] = _filterPreset;
            }
            else
            {
                m_filterPresets.Add(preserKey, _filterPreset);
            }            
            // Every preset is stored under the shared FilterPrefix key with its own ID as the
            // record ID, which is the key UpdateListFromDb queries by.
            UserData userData = new UserData
            {
                Id = _filterPreset.ID,
                IsPublic = _filterPreset.IsPublic,
                Key = FilterPrefix,
                UserId = ArGui.ArManager.Instance.User.ID,
                Value = Serizalize(_filterPreset)
            };
            UDDalc.Instance.SetUserData(userData);
        }

        /// <summary>
        /// Updates collection of FilterPresets
        /// </summary>
        /// <param name="_forceUpdateFromDb">
        /// If true, Updates list from DB immediately. 
        /// Otherwise update method executed only if the difference between current time and last change exceeds 30 seconds.
        /// </param>
        public void UpdateList(bool _forceUpdateFromDb)
        {
            // An unforced call reloads only after more than 30 seconds: 20 seconds after the last
            // load it does nothing, and at 31 seconds it reloads.
            if (!_forceUpdateFromDb && DateTime.Now - m_lastChange > TimeSpan.FromSeconds(30))
            {
                UpdateListFromDb();
            }
            else
                if (_forceUpdateFromDb)
                {
                    UpdateListFromDb();
                }
        }

        /// <summary>
        /// Uses specific filter preset
        /// </summary>
        /// <param name="_filterPreset">Filter Preset to use</param>
        public void UseFilterPreset(FilterPreset _filterPreset)
        {
            UseFilterPreset(_filterPreset, false);
        }

        public void UseFilterPreset(FilterPreset _filterPreset, bool _suppressSelectionChangedEvent)
        {
            // Only a preset found in the cache, by FilterPreset's equality, is accepted.
            if (m_filterPresets.ContainsValue(_filterPreset))
            {
                // Sets the flag on the cached preset's own state, even when the event is
                // suppressed.
                _filterPreset.CallsFilterState.IsFilterActive = true;
                if (!_suppressSelectionChangedEvent)
                {
                    // The preset is recorded in the recent list by ID and name only when the event
                    // is raised.
                    RecentFilterManager rm = new RecentFilterManager();
                    rm.Add(_filterPreset.ID, _filterPreset.Name);
                    OnSelectionChanged(_filterPreset.CallsFilterState);
                }
            }
            else
            {
                throw new Exception("Cannot use undefined filter, save it first");
            }   
        }

        public void UseFilterPreset(CallsFilterState _callsFilterState, bool _suppressSelectionChangedEvent)
        {
            if (_callsFilterState == null)
            {
                throw new ArgumentNullException("_callsFilterState");
            }
            // Changes the caller's object. No cache lookup is made, so any state can be applied.
            _callsFilterState.IsFilterActive = true;
            if (!_suppressSelectionChangedEvent)
            {
                OnSelectionChanged(_callsFilterState);
            }            
        }

        public void UseFilterPreset(CallsFilterState _callsFilterState)
        {
            if (_callsFilterState == null)
            {
                throw new ArgumentNullException("_callsFilterState");
            }
            UseFilterPreset(_callsFilterState, false);
        }

        /// <summary>
        /// Serializes FilterPreset to XML
        /// </summary>
        /// <param name="_filterPreset">FilterPreset to serilaize to XML</param>
        /// <returns>Serialized filter preset</returns>
        private string Serizalize(FilterPreset _filterPreset)
        {
            if (_filterPreset == null)
            {
                throw new ArgumentNullException("_filterPreset");
            }
            string result;
            // Uses the preset's runtime type, so a derived type's members are written too.
            var reader = new XmlSerializer(_filterPreset.GetType());
            using (StringWriter writer = new StringWriter())
            {
                reader.Serialize(writer, _filterPreset);
                result = writer.ToString();
            }
            // The output is parsed again so an extra element can be appended under the root.
            XmlDocument serializeDocument = new XmlDocument();
            serializeDocument.LoadXml(result);
            XmlNodeList nodes = serializeDocument.ChildNodes;
            // Only document-level nodes are checked. The element is appended and the text rebuilt
            // only when the root is named FilterPreset, otherwise the plain serializer output is
            // returned.
            foreach (var node in nodes)
            {
                if ((node as XmlNode).Name == "FilterPreset")
                {
                    var newNode = serializeDocument.CreateNode(XmlNodeType.Element, ToXmlNodeName, null);
                    // Holds the filter state's ToXmlValues text as element content, so the
                    // serializer escapes any markup in it.
                    newNode.InnerText = _filterPreset.CallsFilterState.ToXmlValues();
                    (node as XmlNode).AppendChild(newNode);
                    result = AsString(serializeDocument);
                }
            }

            return result;            
        }

        /// <summary>
        /// Deserializes FilterPreset from XML
        /// </summary>
        /// <param name="_xml">FilterPreset to deserilaize from XML</param>
        /// <returns>Deserialized filter preset</returns>
        private FilterPreset Deserialize(string _xml)
        {
            if (_xml == null)
            {
                throw new ArgumentNullException("_xml");
            }
            // Text from the last "<XmlNode>" marker onward is cut off before parsing. Without the
            // marker, the whole string is parsed.
            int indexOfSpecialNode = _xml.LastIndexOf("<XmlNode>");
            _xml = indexOfSpecialNode == -1 ? _xml : _xml.Substring(0, indexOfSpecialNode);
            XmlSerializer reader = new XmlSerializer(typeof(FilterPreset));
            // With DTD processing prohibited, input containing a DTD throws rather than being
            // processed, and no resolver is available to fetch external resources.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (StringReader sr = new StringReader(_xml))
            using (XmlReader xr = XmlReader.Create(sr, settings))
            {
                var res = reader.Deserialize(xr);
                // Any result that is not a FilterPreset yields null.
                if (res is FilterPreset)
                {
                    return (FilterPreset)res;
                }
                return null;
            }
        }

        private static string AsString(XmlDocument xmlDoc)
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    // Writes the whole document, including any declaration node, into the string
                    // writer.
                    xmlDoc.Save(xw);
                    // Return the XML
                    return sw.ToString();
                }
            }
        }

        private void OnSelectionChanged(CallsFilterState _callsFilterState)
        {
            if (OnFilterSelectionChanged != null)
            {
                if (_callsFilterState != null)
                {
                    // Listeners get a copy made by a serialize and deserialize round trip, so
                    // changes they make do not reach the cached preset's state.
                    OnFilterSelectionChanged(RALMEFEN.Utils.XmlTools.Deserialize<CallsFilterState>(RALMEFEN.Utils.XmlTools.Serialize(_callsFilterState)));
                }
                else
                {
                    OnFilterSelectionChanged(null);
                }
            }
        }

        private string MakeFilterPresetKey(FilterPreset _filterPreset)
        {
            if(_filterPreset == null)
            {
                throw new ArgumentNullException("_filterPreset");
            }
            // For example, the key is "filterPreset" followed by the GUID in its default text
            // form.
            return FilterPrefix + _filterPreset.ID;
        }

        private void UpdateListFromDb()
        {
            m_filterPresets.Clear();
            // With no signed-in user, Guid.Empty is passed as the user ID.
            Guid userId = ArGui.ArManager.Instance.User == null ? Guid.Empty : ArGui.ArManager.Instance.User.ID;
            List<UserData> udList = UDDalc.Instance.GetUserData(userId, FilterPrefix);
            // A record that deserializes to null makes MakeFilterPresetKey throw. The load then
            // ends with the cache partly filled and m_lastChange not updated.
            List<FilterPreset> filterPresets = udList.Select(userData => Deserialize(userData.Value)).ToList();
            foreach (FilterPreset filterPreset in filterPresets)
            {
                string key = MakeFilterPresetKey(filterPreset);
                //For old presets without app wide filter id filter we connect current state and the preset without saving in DataBase!!!!
                if (filterPreset.CallsFilterState != null && filterPreset.CallsFilterState.SelectedFilterPresetId == Guid.Empty)
                {
                    filterPreset.CallsFilterState.SelectedFilterPresetId = filterPreset.ID;
                }
                // When two records share an ID, the first one read is kept.
                if (!m_filterPresets.ContainsKey(key))
                {
                    m_filterPresets.Add(key, filterPreset);
                }

            }
            // The timestamp is set only after a completed load, so a failed load is retried on the
            // next unforced call.
            m_lastChange = DateTime.Now;
        }
    }
}
