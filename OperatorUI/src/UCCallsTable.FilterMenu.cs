/*
 * Builds the filter entries of a call grid's context menu for one call row, and finds the grid
 * cell under a point. For the clicked column, AddFilterMenuItem reads the current filter in
 * m_options.Filter and adds one button that either adds the row's value as a filter criterion or
 * removes that criterion. It can also add a button that clears the whole filter and a button for
 * the row's call label. Each button's work is stored as an Action in its Tag and is not run here.
 * Captions are localized resource strings, most of them formatted with the row's value.
 * GetCellFromLocation maps a point to the UltraGridCell under it, or null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using DomainModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using NetUIResources;
using OperatorUI.Properties;
using QMCommon;
using VidRecStateInterface;
using callBase = Dalc.CallBase;

namespace OperatorUI
{
    public partial class UCCallsTable : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Adds up to three buttons to pmt: clear-filter, one column-specific add or remove button,
        /// and a label button. A null or unmatched _columnKey adds no column button. All column
        /// branches reuse the key "ButtonTool_FilterAddRemove", which is possible because only one
        /// branch runs per call. The Duration branch needs a second key so that its two buttons can
        /// both be present, and the label button has its own key so it can sit next to the column
        /// button. In each branch a criterion counts as active only when the filter exists and that
        /// criterion is enabled; otherwise the Add form is offered.
        /// </summary>
        private void AddFilterMenuItem(string _columnKey, callBase callBase, PopupMenuTool pmt)
        {
            // The clean button is offered only when a filter exists and reports itself non-empty.
            if (m_options.Filter != null && !m_options.Filter.IsEmpty())
            {
                ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterClean")
                    as ButtonTool;
                bt.SharedProps.Caption = ResStringLoader.LoadString("Filter_Clean");
                bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter;
                bt.Tag = (Action)(() =>
                {
                    // Assigning null drops every criterion at once, not just the one for this
                    // column.
                    m_options.Filter = null;
                });
            }
            if (_columnKey != null)
            {
                if (_columnKey == "ObjectName")
                {
                    // Rows with a null or empty object name get no filter button for this column.
                    if (!String.IsNullOrEmpty(callBase.ObjectName))
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                        // The ObjectName column is tested against the FarEnd subscriber criterion.
                        // The test only checks that the criterion is on and non-empty, not that it
                        // holds this row's name. So any active far-end subscriber turns this into
                        // a Remove button that passes this row's name.
                        if ((m_options.Filter == null)
                            || (m_options.Filter.FarEnd.SubscriberCheckBox == false
                            || String.IsNullOrEmpty(m_options.Filter.FarEnd.Subscriber)))
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_AddAbonent"),
                                callBase.ObjectName);
                            // The lambda captures callBase, so the value is read from that row
                            // object when the action runs, not when the menu is built.
                            bt.Tag = (Action)(() =>
                            {
                                AddObjectNameToFilter(callBase.ObjectName);
                            });
                        }
                        else
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_Remove"),
                                callBase.ObjectName);
                            bt.Tag = (Action)(() =>
                            {
                                RemoveObjectNameFromFilter(callBase.ObjectName);
                            });
                        }
                    }
                }
                else if (_columnKey == "RemotePhoneNumber")
                {
                    // Rows with no remote phone number get no button for this column.
                    if (!String.IsNullOrEmpty(callBase.RemotePhoneNumber))
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image =
                            Resources.filter_on;
                        // RemotePhoneNumber is paired with the NearEnd subscriber criterion, while
                        // ObjectName is paired with FarEnd. As with ObjectName, any active
                        // subscriber value leads to the Remove form.
                        if ((m_options.Filter == null)
                            || (m_options.Filter.NearEnd.SubscriberCheckBox == false
                            || String.IsNullOrEmpty(m_options.Filter.NearEnd.Subscriber)))
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_AddAbonent"),
                                callBase.RemotePhoneNumber);
                            bt.Tag = (Action)(() =>
                            {
                                AddRemotePhoneNumberToFilter(callBase.RemotePhoneNumber);
                            });
                        }
                        else
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_Remove"),
                                callBase.RemotePhoneNumber);
                            bt.Tag = (Action)(() =>
                            {
                                RemoveRemotePhoneNumberFromFilter(callBase.RemotePhoneNumber);
                            });
                        }
                    }
                }
                else if (_columnKey == "OperatorName")
                {
                    // The caption shows OperatorName, but the filter works on m_OperatorID.
                    if (!String.IsNullOrEmpty(callBase.OperatorName))
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image =
                            Resources.filter_on;
                        // Contains is a substring search over the criterion text. The ID's string
                        // form only has to appear somewhere in that text, not match a whole entry,
                        // for the Remove form to be chosen.
                        if ((m_options.Filter == null)
                            || (m_options.Filter.Operator.Enabled == false
                            || m_options.Filter.Operator.Text.Contains(
                            callBase.m_OperatorID.ToString()) == false))
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_AddOperator"),
                                callBase.OperatorName);
                            bt.Tag = (Action)(() =>
                            {
                                AddOperatorIdToFilter(callBase.m_OperatorID);
                            });
                        }
                        else
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_Remove"),
                                callBase.OperatorName);
                            bt.Tag = (Action)(() =>
                            {
                                RemoveOperatorIdFromFilter(callBase.m_OperatorID);
                            });
                        }
                    }
                }
                else if (_columnKey == "GroupName")
                {
                    if (!String.IsNullOrEmpty(callBase.GroupName))
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image =
                            Resources.filter_on;
                        // Same substring rule as the operator branch, applied to the group
                        // criterion text and m_GroupID.
                        if ((m_options.Filter == null)
                            || (m_options.Filter.Group.Enabled == false
                            || m_options.Filter.Group.Text.Contains(callBase.m_GroupID.ToString()) == false))
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_AddGroup"),
                                callBase.GroupName);
                            bt.Tag = (Action)(() =>
                            {
                                AddGroupIdToFilter(callBase.m_GroupID);
                            });
                        }
                        else
                        {
                            bt.SharedProps.Caption = string.Format(
                                ResStringLoader.LoadString("Filter_Remove"),
                                callBase.GroupName);
                            bt.Tag = (Action)(() =>
                            {
                                RemoveGroupIdFromFilter(callBase.m_GroupID);
                            });
                        }
                    }
                }
                else if (_columnKey == "CallDirection")
                {
                    // Calls with an Unknown direction get no direction button.
                    if (callBase.CallDirection != DL_CallDirection.Unknown)
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                        // A direction criterion that is enabled but set to Unknown is treated as
                        // inactive, so the Add form is offered.
                        if ((m_options.Filter == null)
                            || (m_options.Filter.CallDirection.Enabled == false
                            || m_options.Filter.CallDirection.State == DL_CallDirection.Unknown))
                        {
                            // Any known direction other than Incoming uses the outgoing caption.
                            bt.SharedProps.Caption = ResStringLoader.LoadString(
                                    callBase.CallDirection == DL_CallDirection.Incoming ? "Filter_AddDirectionIncoming" : "Filter_AddDirectionOutgoing");
                            bt.Tag = (Action)(() =>
                            {
                                AddCallDirectionToFilter(callBase.CallDirection);
                            });
                        }
                        else
                        {
                            // Remove takes no argument because the direction criterion holds a
                            // single state rather than a list.
                            bt.SharedProps.Caption = ResStringLoader.LoadString(
                                    "Filter_RemoveCallDirection");
                            bt.Tag = (Action)(() =>
                            {
                                RemoveCallDirectionFromFilter();
                            });
                        }
                    }
                }
                else if (_columnKey == "Duration")
                {
                    // Unlike the other columns, the Duration button is added without checking the
                    // row's value. When the criterion is inactive, two buttons are added, for
                    // longer-than and shorter-than this call. When it is enabled, only a Remove
                    // button appears, whatever bound it holds. Captions format the displayed
                    // Duration, but the actions pass the raw m_Duration.
                    if (m_options.Filter == null 
                        || m_options.Filter.Duration.Enabled == false)
                    {   //Add ">"
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                        bt.SharedProps.Caption = string.Format(ResStringLoader.LoadString(
                            "Filter_AddDurationMore"), callBase.Duration);
                        bt.Tag = (Action)(() =>
                        {
                            // true goes with the "Filter_AddDurationMore" caption, so the boolean
                            // selects the longer-than bound; the second button passes false for
                            // shorter-than.
                            AddDurationToFilter(callBase.m_Duration, true);
                        });
                        //Add "<"
                        bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove2")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                        bt.SharedProps.Caption = string.Format(ResStringLoader.LoadString(
                            "Filter_AddDurationLess"), callBase.Duration);
                        bt.Tag = (Action)(() =>
                        {
                            AddDurationToFilter(callBase.m_Duration, false);
                        });
                    }
                    else
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                        bt.SharedProps.Caption = ResStringLoader.LoadString(
                            "Filter_RemoveDuration");
                        bt.Tag = (Action)(() =>
                        {
                            RemoveDurationFromFilter();
                        });
                    }
                }
                else if (_columnKey == "IsImportant")
                {
                    // Every row gets an importance button, since a boolean always has a value to
                    // filter on.
                    ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                        as ButtonTool;
                    bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                    if ((m_options.Filter == null)
                        || (m_options.Filter.IsImportant.Enabled == false))
                    {
                        // The caption follows this row's flag, so the Add action filters for calls
                        // matching it. For example, a row marked important adds IsImportant =
                        // true.
                        bt.SharedProps.Caption = ResStringLoader.LoadString(
                            callBase.IsImportant ? "Filter_AddImportantTrue" : "Filter_AddImportantFalse");
                        bt.Tag = (Action)(() =>
                        {
                            AddImportantToFilter(callBase.IsImportant);
                        });
                    }
                    else
                    {
                        bt.SharedProps.Caption = ResStringLoader.LoadString(
                            "Filter_RemoveImportant");
                        bt.Tag = (Action)(() =>
                        {
                            RemoveImportantFromFilter();
                        });
                    }
                }
                else if (_columnKey == "Keywords")
                {
                    // For a complex call, keywords are read only from its first child call, not
                    // merged across its children.
                    callBase call = (callBase is ComplexCall)
                        ? (callBase as ComplexCall).FirstCall : callBase;
                    // The check uses the raw m_Keywords string, while the Add action passes
                    // KeywordsList from the same call object.
                    if (!string.IsNullOrEmpty(call.m_Keywords))
                    {
                        ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                            as ButtonTool;
                        bt.SharedProps.AppearancesSmall.Appearance.Image =
                            Resources.filter_on;
                        // Any enabled keyword criterion yields the Remove form, whatever keywords
                        // it contains.
                        if ((m_options.Filter == null)
                           || (m_options.Filter.Keywords.Enabled == false))
                        {
                            bt.SharedProps.Caption =
                                ResStringLoader.LoadString("Filter_AddKeywords");
                            bt.Tag = (Action)(() =>
                            {
                                AddKeywordsToFilter(call.KeywordsList);
                            });
                        }
                        else
                        {
                            bt.SharedProps.Caption =
                                ResStringLoader.LoadString("Filter_RemoveKeywords");
                            bt.Tag = (Action)(() =>
                            {
                                RemoveKeywordsFromFilter();
                            });
                        }
                    }
                }
                else if (_columnKey == "SourceName")
                {
                    Call call = null;
                    // The channel has to come from one concrete Call, because the filter stores
                    // channel IDs (m_SourceID) and the Add and Remove actions pass that ID.
                    if (callBase is Call)
                    {
                        call = (Call)callBase;
                    }
                    else //Complex call - take the call with the same channel, or the first one
                    {
                        var col = (callBase as ComplexCall);
                        if (col.Calls != null && col.Calls.Count > 0)
                        {
                            // When no child matches the channel name or the match is not a Call,
                            // the first call is taken instead.
                            call = (col.Calls.FirstOrDefault(c => c.SourceName == callBase.SourceName) as Call)
                                ?? col.FirstCall;
                        }
                        else
                        {
                            // A null or empty child list falls back to FirstCall directly.
                            call = col.FirstCall;
                        }
                    }
                    ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemove")
                        as ButtonTool;
                    bt.SharedProps.AppearancesSmall.Appearance.Image =
                        Resources.filter_on;
                    // Cast<Guid> requires every stored channel entry to be a boxed Guid. An entry
                    // of another type would throw while the menu is built.
                    if (m_options.Filter == null   //No filter - add any
                        || m_options.Filter.SelectedChannelsID == null
                        || !m_options.Filter.SelectedChannelsID.Cast<Guid>().Contains(call.m_SourceID))  //Filter is not empty and does not have this channel - add to filter
                    {
                        // The caption uses the chosen child call's SourceName, which is the name
                        // of the channel whose ID the action will add.
                        bt.SharedProps.Caption = string.Format(
                            ResStringLoader.LoadString("Filter_AddChannel"), call.SourceName);
                        bt.Tag = (Action)(() =>
                        {
                            AddSourceIdToFilter(call.m_SourceID);
                        });
                    }
                    else  //Filter is not empty - remove
                    {
                        bt.SharedProps.Caption = string.Format(
                            ResStringLoader.LoadString("Filter_Remove"), call.SourceName);
                        bt.Tag = (Action)(() =>
                        {
                            RemoveSourceIdFromFilter(call.m_SourceID);
                        });
                    }
                }
            }
            // The label button does not depend on the column, so it also appears when _columnKey
            // is null. Guid.Empty means the call has no label.
            if (callBase.LabelID != Guid.Empty)
            {
                ButtonTool bt = pmt.Tools.AddTool("ButtonTool_FilterAddRemoveLabel")
                    as ButtonTool;
                bt.SharedProps.AppearancesSmall.Appearance.Image = Resources.filter_on;
                // Guid.ToString() gives the lowercase hyphenated form, and Contains compares
                // case-sensitively. So the label criterion text must hold the ID in that same form
                // to be recognized as present.
                if ((m_options.Filter == null)
                    || (m_options.Filter.CallLabel.Enabled == false
                    || m_options.Filter.CallLabel.Text.Contains(callBase.LabelID.ToString()) == false))
                {
                    bt.SharedProps.Caption = string.Format(
                        ResStringLoader.LoadString("Filter_AddLabel"), callBase.LabelName);
                    bt.Tag = (Action)(() =>
                    {
                        AddCallLabelToFilter(callBase.LabelID);
                    });
                }
                else
                {
                    // Unlike the Add caption, the Remove caption is not formatted with the label
                    // name.
                    bt.SharedProps.Caption = ResStringLoader.LoadString("Filter_RemoveLabel");
                    bt.Tag = (Action)(() =>
                    {
                        RemoveCallLabelFromFilter(callBase.LabelID);
                    });
                }
            }
        }

        /// <summary>
        /// Returns the grid cell under _location, or null when the point is over no element or over
        /// an element with no cell context, such as a header or empty space.
        /// </summary>
        private UltraGridCell GetCellFromLocation(Point _location)
        {
            UltraGridCell cell = null;

            // ElementFromPoint takes coordinates relative to the gCalls control, so screen
            // coordinates must be converted before the call.
            UIElement pos = gCalls.DisplayLayout.UIElement.ElementFromPoint(_location);
            if (pos != null)
            {
                // Get the CellUIElement from the position's context
                cell = pos.GetContext(
                    typeof(UltraGridCell)) as UltraGridCell;
            }

            // A null result is returned as-is, so callers must handle the case where no cell was
            // hit.
            return cell;
        }
    }
}
