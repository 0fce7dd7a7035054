/*
 * Rebuilds the filter dropdown each time it is about to open, from the current list of saved
 * filter presets, and hides the customize item in the toolbar list dropdown. The rebuild runs only
 * for the "FilterListMenu" tool and only when the active control is a UCCallsTable. The rebuild
 * refreshes and sorts the presets, clears the old entries, then adds a turn-off button and one
 * checkable button per preset. m_IsBuildingFilterMenu is true for the whole rebuild and is reset
 * in finally, even if a step throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using System.Drawing.Printing;
using NetUIResources;
using CallsFilterLib;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;

namespace OperatorUI 
{
    public partial class NetUIForm : System.Windows.Forms.Form
    {
        private void ultraToolbarsManager1_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            try
            {
                // Raised before any tool is touched, so it covers the entire rebuild below.
                m_IsBuildingFilterMenu = true;
                if (e.Tool.Key == "FilterListMenu")
                {
                    // The list is refreshed first, then sorted with the manager itself as the
                    // comparer, so menu order follows the manager's ordering.
                    m_filterPresetManager.UpdateList(false);
                    List<FilterPreset> filterPresets = m_filterPresetManager.GetFilterPresets();
                    filterPresets.Sort(m_filterPresetManager);

                    bool bMakeFirstInGroup = true;
                    bool bMakeGroupAbovePublicFirstInGroup = true;
                    // Runs before any tool is added, so the menu is rebuilt from scratch on each
                    // opening.
                    ClearFilterPresetToolbar();
                    UCCallsTable table = GetActiveControl() as UCCallsTable;
                    if (table != null)
                    {
                        CallsFilterState currentFilter = table.Options.Filter;
                        // Guid.Empty when no filter is applied, which the check below treats as
                        // "no preset selected".
                        Guid currentFilterPresetId = (currentFilter != null) ? currentFilter.SelectedFilterPresetId : Guid.Empty;
                        // The turn-off entry appears only while the table has a filter.
                        if (currentFilter != null)
                        {
                            ButtonTool filterTurnOffButton = new ButtonTool("ClearFilter");
                            filterTurnOffButton.InstanceProps.IsFirstInGroup = true;
                            filterTurnOffButton.SharedProps.Caption = ResStringLoader.LoadString("FilterTurnOff");
                            ultraToolbarsManager1.Tools.Add(filterTurnOffButton);
                            ((PopupMenuTool)ultraToolbarsManager1.Tools["FilterListMenu"]).Tools.AddTool(filterTurnOffButton.Key);
                        }

                        foreach (FilterPreset preset in filterPresets)
                        {
                            // The key is derived from the preset ID, giving each preset its own
                            // tool key.
                            StateButtonTool filterPresetButton = new StateButtonTool("filterPreset" + preset.ID);
                            filterPresetButton.SharedProps.Caption = preset.Name;
                            filterPresetButton.Tag = preset;
                            filterPresetButton.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                            filterPresetButton.InstanceProps.IsFirstInGroup = true;
                            ultraToolbarsManager1.Tools.Add(filterPresetButton);
                            ((PopupMenuTool)ultraToolbarsManager1.Tools["FilterListMenu"]).Tools.AddTool(filterPresetButton.Key);

                            // The first non-public preset in sorted order gets a separator in the
                            // menu. With presets [public A, public B, private C], C gets one here.
                            if (bMakeFirstInGroup && !preset.IsPublic)
                            {
                                ((PopupMenuTool)ultraToolbarsManager1.Tools["FilterListMenu"]).Tools[filterPresetButton.Key].InstanceProps.IsFirstInGroup = true;
                                bMakeFirstInGroup = false;
                            }

                            // The first preset of all gets a separator from the turn-off entry. In
                            // the example above, that is A.
                            if (bMakeGroupAbovePublicFirstInGroup)
                            {
                                ((PopupMenuTool)ultraToolbarsManager1.Tools["FilterListMenu"]).Tools[filterPresetButton.Key].InstanceProps.IsFirstInGroup = true;
                                bMakeGroupAbovePublicFirstInGroup = false;
                            }

                            PopupMenuTool menu = ((PopupMenuTool)ultraToolbarsManager1.Tools["FilterListMenu"]);

                            // Only the preset matching the table's selected preset ID is checked.
                            // All others are explicitly unchecked.
                            if (currentFilterPresetId != Guid.Empty && preset.ID == currentFilterPresetId)
                            {
                                ((StateButtonTool)menu.Tools[filterPresetButton.Key]).Checked = true;
                            }
                            else
                            {
                                ((StateButtonTool)menu.Tools[filterPresetButton.Key]).Checked = false;
                            }
                        }
                    }
                }
            }
            finally
            {
                m_IsBuildingFilterMenu = false;
            }
        }


        private void ultraToolbarsManager1_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            // Hides the customize item whenever the toolbar list dropdown opens.
            e.ShowCustomizeMenuItem = false;
        }

    }
}
