/*
 * Fills grid row cells from a call's external guide entries, picks each row's appearance from its
 * label and call state, and edits the shared filter state held in m_options.Filter. The Add*
 * methods create a default filter when none exists, then set one filter section's value and enable
 * it. The Remove* methods only clear or disable a section when a filter already exists, and never
 * create one. Operator, group and label ids are kept as comma-separated, quoted GUID strings:
 * GuidStringAddValue builds them and GuidStringRemoveValue parses and rebuilds them.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;
using CallsFilterLib.ExtGuide;
using ChannelManager;
using Dalc;
using Dalc.ExternalGuide;
using DomainModel;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using NetUIResources;
using QMCommon;
using UserProfile;
using VIPCommon;

#endregion

namespace OperatorUI
{
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Adds every ancestor of each non-TXT guide entry to the call's ids. It then joins TXT
        /// values into the Classification cell and writes other values into one extra column per
        /// Meta. Nothing changes when ExternalDictionariesSet is null.
        /// </summary>
        private void SetExternalDictionaries(UltraGridRow row, CallBase call)
        {
            var extGuids = call.ExternalDictionariesSet;
            if (extGuids != null)
            {
                // The ids go into a separate set so parents can be added without changing the
                // collection being enumerated, and so a parent shared by several entries is kept
                // once.
                var extGuidsWithGroups = new HashSet<Guid>(extGuids);
                foreach (Guid extGuid in extGuids)
                {
                    var data = ExtGuideCache.Instance.GetGuideData(extGuid);
                    if (data != null)
                    {
                        if (data.Guide.EGType != (int)ExternalGuideTypesEnum.TXT)
                        {
                            // dodaj grupe
                            ExternalGuideData parent = data.Parent;
                            // Walks up to the root: for entry C with parent B whose parent is A,
                            // both B and A are added.
                            while (parent != null)
                            {
                                extGuidsWithGroups.Add(parent.ExtGuideDataId);
                                parent = parent.Parent;
                            }
                        }
                    }
                }
                // Records which meta columns have already been reset during this call of the
                // method.
                var classificationSet = new HashSet<string>();
                string classification = "";
				foreach (Guid extGuid in extGuidsWithGroups)
				{
					var data = ExtGuideCache.Instance.GetGuideData(extGuid);
					if (data != null)
					{
						if (data.Guide.EGType == (int)ExternalGuideTypesEnum.TXT)
						{
                            // The first non-blank value is stored bare and later ones get ", " in
                            // front, e.g. "X" then "Y" gives "X, Y". The order follows the set's
                            // enumeration order.
                            if (!String.IsNullOrWhiteSpace(classification))
                            {
                                classification += ", " + data.Value;
                            }
                            else
                            {
                                classification = data.Value;
                            }
						}
						else
						{
							if (data.Meta != null)
							{
								String metaKey = EXT_COLUMN_KEY_PREFIX + data.Meta.Name;
								CheckAndCreateExtraColumn(data.Meta, metaKey);
								// The first time a meta column appears for this row, its cell is
								// cleared, so values from an earlier run are not appended to
								// again.
								if (classificationSet.Add(metaKey))
								{
									row.Cells[metaKey].Value = null;
								}
								// A second value under the same Meta is appended to the cell, e.g.
								// "A" followed by "B" becomes "A, B".
								if (row.Cells[metaKey].Value != null && row.Cells[metaKey].Value.ToString().Length > 0)
								{
									row.Cells[metaKey].Value = row.Cells[metaKey].Value + ", " + data.Value;
								}
								else
								{
									row.Cells[metaKey].Value = data.Value;
								}
							}
						}
					}
				}
                // Stored on the call and shown in the grid. It stays an empty string when the set
                // holds no TXT entries.
                call.m_Classification = classification;
                row.Cells["Classification"].Value = call.m_Classification;
            }
        }

        /// <summary>
        /// Only rows currently visible are restyled; other rows keep whatever appearance they had.
        /// </summary>
        private void SetRowColorForVisibleRows()
        {
            for (int i = 0; i < gCalls.Rows.VisibleRowCount; i++)
            {
                var row = gCalls.Rows.GetRowAtVisibleIndex(i);
                SetRowColorLabel(row);
            }
        }

        /// <summary>
        /// Style order: a labelled call uses its label's style if m_labelRowStyles has one,
        /// otherwise the normal style. An unlabelled call is dimmed unless it is Redirected, which
        /// keeps the normal style. Nothing is done until all three style fields are set.
        /// </summary>
        private void SetRowColorLabel(UltraGridRow _row)
        {
            if (_row != null)
            {
                var call = _row.ListObject as CallBase;
                if (call != null && m_normalRowStyle != null && m_dimmedRowStyle != null && m_labelRowStyles != null)
                {
                    GridRowStyle gridRowStyle = m_normalRowStyle;
                    
                    if (call.LabelID != Guid.Empty)
                    {
                        GridRowStyle style;
                        if (m_labelRowStyles.TryGetValue(call.LabelID, out style))
                        {
                            gridRowStyle = style;
                        }
                    }
                    else if (call.CallState != CallBase.CallStateValues.Redirected)
                    {
                        gridRowStyle = m_dimmedRowStyle;
                    }
                    if (_row.Appearance == null)
                    {
                        _row.Appearance = new Infragistics.Win.Appearance();
                    }

                    // Alternation follows the row's Index, not its visible position: Index 0 gets
                    // Regular and Index 1 gets Alternate.
                    if (_row.Index % 2 == 0)
                    {
                        _row.Appearance = gridRowStyle.Regular;
                    }
                    else
                    {
                        _row.Appearance = gridRowStyle.Alternate;
                    }
                }
            }
        }

        /// <summary>
        /// The current cursor is saved only when the wait cursor is not already on, so a second
        /// call does not overwrite the saved cursor with the wait cursor.
        /// </summary>
        private void SetWaitCursor()
        {
            if (!WaitCursor)
            {
                m_savedCursor = Cursor;
                this.Cursor = Cursors.WaitCursor;
                WaitCursor = true;
            }

        }

        /// <summary>
        /// The form is shown only if loading the call into the label control succeeds. If the form
        /// is already visible, only its content is reloaded.
        /// </summary>
        private void ShowRecordLabel()
        {
            if (LoadCall2RecordLabel(m_FormRecordLabel.UCRecordLabel))
            {
                if (!m_FormRecordLabel.Visible)
                    m_FormRecordLabel.Show();
            }
        }

        /// <summary>
        /// Replaces any previous FarEnd subscriber value instead of adding to it.
        /// </summary>
        private void AddObjectNameToFilter(string _objectName)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.FarEnd.SubscriberCheckBox = true;
            filter.FarEnd.Subscriber = VerifyFilterPhoneNumber(_objectName);
        }

        private void RemoveObjectNameFromFilter(string _objectName)
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.FarEnd.Subscriber = "";
                filter.FarEnd.SubscriberCheckBox = false;
            }
        }

        /// <summary>
        /// The remote number goes into the NearEnd section, and replaces any earlier value.
        /// </summary>
        private void AddRemotePhoneNumberToFilter(string RemotePhoneNumber)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.NearEnd.SubscriberCheckBox = true;
            filter.NearEnd.Subscriber = VerifyFilterPhoneNumber(RemotePhoneNumber);
        }

        private void RemoveRemotePhoneNumberFromFilter(string RemotePhoneNumber)
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.NearEnd.Subscriber = "";
                filter.NearEnd.SubscriberCheckBox = false;
            }
        }

        /// <summary>
        /// Every comma becomes '?', e.g. "12,34" becomes "12?34".
        /// </summary>
        private string VerifyFilterPhoneNumber(string _phoneNumber)
        {
            return _phoneNumber.Replace(',', '?');
        }

        /// <summary>
        /// Appends without checking for duplicates: "" plus g gives "'g'", and "'a'" plus b gives
        /// "'a','b'".
        /// </summary>
        private string GuidStringAddValue(string str, Guid _value)
        {
            if (String.IsNullOrEmpty(str))
            {
                return "'" + _value.ToString() + "'";
            }
            return str + ",'" + _value.ToString() + "'";
        }

        /// <summary>
        /// Splits on both commas and quotes, skips blank pieces, drops the value, and rejoins with
        /// ", ". For example, "'a','b'" without a gives "'b'". Duplicate ids collapse into one, and
        /// a piece that is not a GUID makes Guid.Parse throw FormatException. Removing the last id
        /// returns "", which the callers check for.
        /// </summary>
        private string GuidStringRemoveValue(string str, Guid _value)
        {
            if (String.IsNullOrEmpty(str))
            {
                return str;
            }
            HashSet<Guid> ids = new HashSet<Guid>();
            string[] items = str.Split(new char[] { ',', '\'' });
            foreach (String item in items)
            {
                string itemTrimed = item.Trim();
                if (itemTrimed != "")
                {
                    ids.Add(Guid.Parse(itemTrimed));
                }
            }
            ids.Remove(_value);
            StringBuilder sb = new StringBuilder();
            int n = 0;
            foreach (Guid g in ids)
            {
                sb.Append(String.Format("'{0}'", g.ToString()));
                if (n < ids.Count - 1)
                {
                    sb.Append(", ");
                }
                n++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds the operator to any ids already listed and always turns the Operator section on.
        /// </summary>
        private void AddOperatorIdToFilter(Guid _operatorID)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.Operator.Text = GuidStringAddValue(filter.Operator.Text, _operatorID);
            filter.Operator.Enabled = true;
        }

        /// <summary>
        /// The Operator section is switched off only when its list becomes empty.
        /// </summary>
        private void RemoveOperatorIdFromFilter(Guid _operatorID)
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.Operator.Text = GuidStringRemoveValue(filter.Operator.Text, _operatorID);
                if (filter.Operator.Text == "")
                {
                    filter.Operator.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same pattern as the operator filter, using the Group section.
        /// </summary>
        private void AddGroupIdToFilter(Guid _groupID)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.Group.Text = GuidStringAddValue(filter.Group.Text, _groupID);
            filter.Group.Enabled = true;
        }

        private void RemoveGroupIdFromFilter(Guid _groupID)
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.Group.Text = GuidStringRemoveValue(filter.Group.Text, _groupID);
                if (filter.Group.Text == "")
                {
                    filter.Group.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Overwrites any previous direction; removing it resets State to 0.
        /// </summary>
        private void AddCallDirectionToFilter(int _direction)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.CallDirection.State = _direction;
            filter.CallDirection.Enabled = true;
        }

        private void RemoveCallDirectionFromFilter()
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.CallDirection.State = 0;
                filter.CallDirection.Enabled = false;
            }
        }

        /// <summary>
        /// The other bound is fixed. For example, 30 with _moreThan true sets Min 30, Max 86399 and
        /// the text "Duration &gt;= 30 AND Duration &lt;= 86399". With _moreThan false it sets Min
        /// 0 and Max 30.
        /// </summary>
        private void AddDurationToFilter(int _duration, bool _moreThan)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.Duration.Enabled = true;
            if (_moreThan)
            {
                filter.Duration.MinValue = _duration;
                filter.Duration.MaxValue = 86399;
                filter.Duration.Text = String.Format("Duration >= {0} AND Duration <= 86399", _duration);
            }
            else
            {
                filter.Duration.MinValue = 0;
                filter.Duration.MaxValue = _duration;
                filter.Duration.Text = String.Format("Duration >= 0 AND Duration <= {0}", _duration);
            }
        }

        /// <summary>
        /// Only disables the section; the min, max and text stay as they were until the next Add
        /// overwrites them.
        /// </summary>
        private void RemoveDurationFromFilter()
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.Duration.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the wanted flag value and enables the section; removing it only disables the
        /// section and leaves State as it is.
        /// </summary>
        private void AddImportantToFilter(bool _important)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.IsImportant.Enabled = true;
            filter.IsImportant.State = _important;
        }

        private void RemoveImportantFromFilter()
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.IsImportant.Enabled = false;
            }
        }

        /// <summary>
        /// Each keyword name is matched against the table's values, and the first key found is
        /// used. Names with no match are dropped. Every element must be a string or Cast throws.
        /// The Text is replaced rather than merged, and the section is enabled even when no names
        /// matched.
        /// </summary>
        private void AddKeywordsToFilter(IEnumerable _keywords)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            // Fetches the full keyword table on every call.
            Dictionary<Guid, string> keywordsDict = Dalc.QM.QMDalc.Instance.GetKeywordsTable();
            StringBuilder sb = new StringBuilder();
            IEnumerable<String> kl = _keywords.Cast<string>();
            foreach (var keyword in kl)
            {
                Guid keyGuid = keywordsDict.Where(kvp => kvp.Value == keyword).Select(kvp => kvp.Key).FirstOrDefault();
                if (keyGuid != Guid.Empty)
                {
                    sb.Append("'").Append(keyGuid.ToString()).Append("',");
                }
            }
            if (sb.Length > 0)
            {   // remove last comma
                sb.Remove(sb.Length - 1, 1);
            }
            var filter = m_options.Filter;
            filter.Keywords.Text = sb.ToString();
            filter.Keywords.Enabled = true;
        }

        /// <summary>
        /// Only disables the section; the Text stays until the next Add replaces it.
        /// </summary>
        private void RemoveKeywordsFromFilter()
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.Keywords.Enabled = false;
            }
        }

        /// <summary>
        /// Adds to the ArrayList without a duplicate check, so the same id can appear more than
        /// once.
        /// </summary>
        private void AddSourceIdToFilter(Guid _sourceId)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            if (m_options.Filter.SelectedChannelsID == null)
            {
                m_options.Filter.SelectedChannelsID = new ArrayList();
            }
            m_options.Filter.SelectedChannelsID.Add(_sourceId);
        }

        /// <summary>
        /// Removes only the first match. The unboxing cast expects every item in the list to be a
        /// Guid.
        /// </summary>
        private void RemoveSourceIdFromFilter(Guid _sourceId)
        {
            if (m_options.Filter != null && m_options.Filter.SelectedChannelsID != null)
            {
                for (int i = 0; i < m_options.Filter.SelectedChannelsID.Count; i++)
                {
                    if ((Guid)m_options.Filter.SelectedChannelsID[i] == _sourceId)
                    {
                        m_options.Filter.SelectedChannelsID.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same quoted-GUID list handling as operators and groups, using the CallLabel section.
        /// </summary>
        private void AddCallLabelToFilter(Guid _labelId)
        {
            if (m_options.Filter == null)
            {
                m_options.Filter = CallsFilterState.CreateDefaultFilter();
            }
            var filter = m_options.Filter;
            filter.CallLabel.Text = GuidStringAddValue(filter.CallLabel.Text, _labelId);
            filter.CallLabel.Enabled = true;
        }

        /// <summary>
        /// The label section is disabled once its last id has been removed.
        /// </summary>
        private void RemoveCallLabelFromFilter(Guid _labelId)
        {
            if (m_options.Filter != null)
            {
                var filter = m_options.Filter;
                filter.CallLabel.Text = GuidStringRemoveValue(filter.CallLabel.Text, _labelId);
                if (filter.CallLabel.Text == "")
                {
                    filter.CallLabel.Enabled = false;
                }
            }
        }
    }
}
