/*
 * Builds a two-level WinForms context menu for video display settings: an auto-scaling toggle and
 * a zoom submenu with four preset percentages. Clicks only raise OnAutoScale or OnZoom with the
 * requested value. Check marks, enabled state and caption change only through the AutoScale and
 * VideoZoom setters. Init runs in the constructor and must come before those setters, since they
 * dereference the menu items.
 */
using System;
using System.Windows.Forms;
using NetUIResources;

namespace VideoPlayerGUI
{
    public class VideoSettingsMenu
    {
        /// <summary>
        /// Root menu returned by the ContextMenu property; it holds the auto-scale item and the
        /// zoom parent item.
        /// </summary>
        private ContextMenu m_ContextMenu;
        private MenuItem m_AutoScaleMenuItem;
        /// <summary>
        /// Parent of the four preset items; its caption also shows any zoom value that is not a
        /// preset.
        /// </summary>
        private MenuItem m_ZoomMenuItem;
        private MenuItem m_Zoom25MenuItem;
        private MenuItem m_Zoom50MenuItem;
        private MenuItem m_Zoom75MenuItem;
        private MenuItem m_Zoom100MenuItem;
        /// <summary>
        /// Receives the requested new auto-scale state, the inverse of the current check mark.
        /// </summary>
        public delegate void delegateOnAutoScale(bool enable);
        public event delegateOnAutoScale OnAutoScale;
        /// <summary>
        /// size is a percentage; clicks only ever pass 25, 50, 75 or 100.
        /// </summary>
        public delegate void delegateOnZoom(int size);
        public event delegateOnZoom OnZoom;

        public ContextMenu ContextMenu
        {
            get
            {
                return m_ContextMenu;
            }
        }

        /// <summary>
        /// Checking auto-scale disables the whole zoom submenu, so presets cannot be picked while
        /// it is on.
        /// </summary>
        public bool AutoScale
        {
            set
            {
                m_AutoScaleMenuItem.Checked = value;
                m_ZoomMenuItem.Enabled = !value;
            }
        }
        /// <summary>
        /// For 25, 50, 75 or 100, exactly one preset ends up checked. Any other value, e.g. 60,
        /// leaves none checked and appends " (60%)" to the caption.
        /// </summary>
        public int VideoZoom
        {
            set
            {
                m_ZoomMenuItem.Text = ResStringLoader.LoadString("PlayerSettingsObjectVideoSize");
                // Clearing first stops an earlier preset staying checked next to the new one.
                UncheckAll();

                switch (value)
                {
                    case 25:
                        m_Zoom25MenuItem.Checked = true;
                        break;
                    case 50:
                        m_Zoom50MenuItem.Checked = true;
                        break;
                    case 75:
                        m_Zoom75MenuItem.Checked = true;
                        break;
                    case 100:
                        m_Zoom100MenuItem.Checked = true;
                        break;
                    default:
                        m_ZoomMenuItem.Text = ResStringLoader.LoadString("PlayerSettingsObjectVideoSize") + " (" + value + "%)";
                        break;
                }
            }

        }

        private void UncheckAll()
        {
            m_Zoom25MenuItem.Checked = false;
            m_Zoom50MenuItem.Checked = false;
            m_Zoom75MenuItem.Checked = false;
            m_Zoom100MenuItem.Checked = false;
        }


        public VideoSettingsMenu()
        {
            Init();
        }

        private void Init()
        {
            m_ContextMenu = new ContextMenu();
            m_AutoScaleMenuItem = new MenuItem();
            m_ZoomMenuItem = new MenuItem();
            m_Zoom25MenuItem = new MenuItem();
            m_Zoom50MenuItem = new MenuItem();
            m_Zoom75MenuItem = new MenuItem();
            m_Zoom100MenuItem = new MenuItem();

            m_ContextMenu.MenuItems.AddRange(new MenuItem[] { m_AutoScaleMenuItem, m_ZoomMenuItem });
            m_ZoomMenuItem.MenuItems.AddRange(new MenuItem[] { m_Zoom25MenuItem, m_Zoom50MenuItem, m_Zoom75MenuItem, m_Zoom100MenuItem });


            // Index values fix the order: auto-scale first, zoom second; the presets below ascend.
            m_AutoScaleMenuItem.Index = 0;
            m_AutoScaleMenuItem.Text = ResStringLoader.LoadString("PlayerSettingsObjectVideoAutoScaling");
            m_AutoScaleMenuItem.Click += new EventHandler(AutoScaleMenuItemOnClick);
            m_ZoomMenuItem.Index = 1;
            m_ZoomMenuItem.Text = ResStringLoader.LoadString("PlayerSettingsObjectVideoSize");

            m_Zoom25MenuItem.Index = 0;
            m_Zoom25MenuItem.Text = "25%";
            m_Zoom25MenuItem.Click += new EventHandler(Zoom25MenuItemOnClick);
            m_Zoom50MenuItem.Index = 1;
            m_Zoom50MenuItem.Text = "50%";
            m_Zoom50MenuItem.Click += new EventHandler(Zoom50MenuItemOnClick);
            m_Zoom75MenuItem.Index = 2;
            m_Zoom75MenuItem.Text = "75%";
            m_Zoom75MenuItem.Click += new EventHandler(Zoom75MenuItemOnClick);
            m_Zoom100MenuItem.Index = 3;
            m_Zoom100MenuItem.Text = "100%";
            m_Zoom100MenuItem.Click += new EventHandler(Zoom100MenuItemOnClick);
        }

        /// <summary>
        /// Sends the opposite of the current check state as a toggle request. The check mark
        /// changes only when AutoScale is set. With no subscriber the click does nothing.
        /// </summary>
        private void AutoScaleMenuItemOnClick(object o, EventArgs e)
        {
            if (OnAutoScale != null)
            {
                OnAutoScale(!m_AutoScaleMenuItem.Checked);
            }
        }

        /// <summary>
        /// Each zoom handler raises OnZoom with its fixed percentage and leaves the check marks for
        /// VideoZoom to update.
        /// </summary>
        private void Zoom25MenuItemOnClick(object o, EventArgs e)
        {
            if (OnZoom != null)
            {
                OnZoom(25);
            }
        }

        private void Zoom50MenuItemOnClick(object o, EventArgs e)
        {
            if (OnZoom != null)
            {
                OnZoom(50);
            }
        }

        private void Zoom75MenuItemOnClick(object o, EventArgs e)
        {
            if (OnZoom != null)
            {
                OnZoom(75);
            }
        }

        private void Zoom100MenuItemOnClick(object o, EventArgs e)
        {
            if (OnZoom != null)
            {
                OnZoom(100);
            }
        }
    }
}
