/*
 * Runs one remote-screen video window. ShowRemoteScr stores the connection parameters, builds a
 * ClippingForm hosting a UCRemoteScreen when no visible form exists, then reconnects, shows the
 * form and reloads saved placement. Zoom and auto-scaling changes come either from the public
 * setters or from the form's OnZoom and OnAutoScale events, and all of them go through m_Setting.
 * The stored parameters let SetVideoEnabled reopen the window later, while m_VideoShow records
 * whether the window counts as shown. When auto-scaling is off, the form's maximum size is capped
 * at the screen size plus the window frame.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using NetUIResources;
using RemoteView;
using RALMEFEN.Utils;
using UserProfile;
using UVUControl;

namespace VideoPlayerGUI
{
    public class ThreadVideoWrapper
    {
        public ThreadVideoWrapper()
        {
            // Video starts enabled. An empty address means no connection is stored, which
            // SetVideoEnabled checks before reopening the window.
            m_VideoEnable = true;
            m_IPaddress = "";
        }

        /// <summary>
        /// A user-initiated close goes through the public OnClosing, which saves config and clears
        /// m_VideoShow but keeps the form reference. The next ShowRemoteScr finds that form not
        /// Visible and builds a new one.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            OnClosing();
        }

        private void SaveConfig()
        {
            try
            {
                m_Setting.SaveConfig(m_RemoteScreenForm);
                Trace.WriteLine(String.Format("ThreadVideoWrapper.SaveConfig Location=[{0},{1}]",
                    m_RemoteScreenForm.Location.X, m_RemoteScreenForm.Location.Y));
            }
            catch (Exception exc)
            {
                // Failures are logged and not rethrown, so the close path that called this still
                // runs to completion.
                Log.Exception(exc).Error("ThreadVideoWrapper.SafeConfig exception", new object[] { exc });
            }
        }

        private void LoadConfig()
        {
            try
            {
                m_Setting.LoadConfig(m_RemoteScreenForm);
            }
            catch (Exception exc)
            {
                Log.Exception(exc).Error("ThreadVideoWrapper.LoadConfig exception", new object[] { exc });
            }
        }

        private void SetFormMaximumSize(Size _size)
        {
            // A zero dimension is ignored, so the form is never capped to just its frame size.
            if (_size.Width == 0 || _size.Height == 0)
            {
                return;
            }
            // Frame thickness is the outer size minus the client size. For example, a 816x639 form
            // with an 800x600 client gives 16 and 39, so a 1024x768 screen caps the form at
            // 1040x807.
            int dWidth = m_RemoteScreenForm.Width - m_RemoteScreenForm.ClientSize.Width;
            int dHeight = m_RemoteScreenForm.Height - m_RemoteScreenForm.ClientSize.Height;
            m_RemoteScreenForm.MaximumSize = new Size(_size.Width + dWidth, _size.Height + dHeight);
        }

        private void OnUCSizeChanged(Size _size)
        {
            // In auto-scaling mode the form may grow freely, so screen size changes only set a cap
            // when scaling is fixed.
            if (m_Setting.AutoScaling)
            {
                return;
            }
            SetFormMaximumSize(_size);
        }

        private void CloseForm()
        {
            if (m_RemoteScreenForm != null)
            {
                if (m_RemoteScreenForm.Visible)
                {
                    SaveConfig();
                    m_RemoteScreenForm.Close();
                }
            }
            // The reference is dropped even when the form was already hidden, so the next
            // ShowRemoteScr always builds a fresh form.
            m_RemoteScreenForm = null;
            m_VideoShow = false;
        }

        private void SetAutoScaling(bool _enable)
        {
            // Before the control exists there is nothing to change. ShowRemoteScr applies the
            // stored flag once it creates the control.
            if (m_RemoteScreen == null)
            {
                return;
            }
            if (m_RemoteScreen.Inscribe != _enable)
            {
                if (m_RemoteScreenForm != null)
                {
                    if (_enable)
                    {
                        // An empty Size removes the WinForms maximum-size limit, letting the
                        // window grow with auto-scaling.
                        m_RemoteScreenForm.MaximumSize = new Size();
                    }
                    else
                    {
                        // Leaving auto-scaling caps the form again at the current screen size.
                        SetFormMaximumSize(new Size(m_RemoteScreen.ScreenWidth, m_RemoteScreen.ScreenHeight));
                    }
                }
                Trace.WriteLine("m_RemoteScreen.Inscribe BEGIN   value = " + _enable.ToString());
                m_RemoteScreen.Inscribe = _enable;
                Trace.WriteLine("m_RemoteScreen.Inscribe END     value = " + _enable.ToString());
            }
        }

        public void SetOwner( Form _owner )
        {
            m_Owner = _owner;
        }

        public void ShowRemoteScr(string _IPaddress, int _port, int _fps, uint _vsopt, string _number)
        {

            // Parameters are stored before the enabled check, so a disabled wrapper can replay
            // them when SetVideoEnabled(true) is called.
            m_IPaddress = _IPaddress;
            m_Port = _port;
            m_VSOptimization = _vsopt;
            m_Fps = _fps;
            m_Number = _number;

            if (!m_VideoEnable)
            {
                return;
            }

            if (m_RemoteScreenForm == null ||
                !m_RemoteScreenForm.Visible)
            {
                m_RemoteScreenForm = new ClippingForm();

                string phone = ResStringLoader.LoadString("RemoteScreenFormPhone");
                string oper = ResStringLoader.LoadString("RemoteScreenFormOperator");
                string title = phone + ": " + _number + ", " + oper + ": " + _IPaddress;

                m_RemoteScreenForm.Name = "RemoteScreenForm";
                m_RemoteScreenForm.Text = title;

                if (m_Owner != null)
                {
                    m_RemoteScreenForm.Owner = m_Owner;
                    m_RemoteScreenForm.TopLevel = true;
                }

                m_RemoteScreenForm.Closing += new CancelEventHandler(OnClosing);
                m_RemoteScreenForm.OnAutoScale += new ClippingForm.delegateOnAutoScale(OnAutoScale);
                m_RemoteScreenForm.OnZoom += new ClippingForm.delegateOnZoom(OnZoom);
                m_RemoteScreenForm.OnSizeChanged +=
                    new ClippingForm.delegateOnSizeChanged(m_RemoteScreenForm_OnSizeChanged);

                UserProfileConfig.Instance.Load(m_RemoteScreenForm);

                m_RemoteScreenForm.BlockMaxSize = !m_Setting.AutoScaling;
                // The multiplier is shown as a percentage; for example, 1.25 becomes 125.
                m_RemoteScreenForm.VideoZoom = (int) Math.Round(m_Setting.Multiplier*100.0);

                m_RemoteScreen = new UCRemoteScreen();
                m_RemoteScreen.CacheInfoString = ResStringLoader.LoadString("UCRemoteScreenCacheInfoString");
                m_RemoteScreen.ConnectingString = ResStringLoader.LoadString("UCRemoteScreenConnecting");
                m_RemoteScreen.OnScreenSizeChanged += new UCRemoteScreen.SizeChangedDelegate(OnUCSizeChanged);
                m_RemoteScreen.ScreenScale = m_Setting.Multiplier;
                m_RemoteScreenForm.Controls.Add(m_RemoteScreen);
                m_RemoteScreen.Dock = DockStyle.Fill;
                // This first cap uses the control's current size, and SetAutoScaling then clears
                // it if auto-scaling is on.
                SetFormMaximumSize(new Size(m_RemoteScreen.Width, m_RemoteScreen.Height));
                SetAutoScaling(m_Setting.AutoScaling);
            }

            try
            {
                // Releasing first means a reused control drops any earlier connection before it
                // connects again.
                m_RemoteScreen.Release();
                m_RemoteScreen.Connect(_IPaddress, _port, _fps, (short)_vsopt);
                m_RemoteScreenForm.VerifyWindowPos();
                m_RemoteScreenForm.Show();
                m_VideoShow = true;

                // Placement is loaded after Show so that the restored settings apply to the window
                // as displayed.
                LoadConfig();
            }
            catch ( Exception e )
            {
                // On failure only the parameters are logged, and m_VideoShow keeps its previous
                // value.
                Log.Exception(e).Error(
                    "VideoPlayerGUI.ShowRemoteScr() IPaddress = {0}, port = {1}, fps = {2}, vsopt = {3}",
                    new object[] { _IPaddress, _port, _fps, _vsopt });
            }
        }

        void m_RemoteScreenForm_OnSizeChanged()
        {
            if (m_RemoteScreen != null)
            {
                m_RemoteScreen.UpdateScreen();
            }
        }

        public void HideRemoteScr()
        {
            // Clearing the address stops a later SetVideoEnabled(true) from reopening this
            // connection.
            m_IPaddress = "";
            CloseForm();
        }

        public void OnClosing()
        {
            m_VideoShow = false;
            if (m_RemoteScreenForm != null)
            {
                if (m_RemoteScreenForm.Visible)
                {
                    SaveConfig();
                }
            }
        }

        public bool GetVideoEnabled()
        {
            return m_VideoEnable;
        }

        public void SetVideoEnabled(bool _enabled)
        {
            if (_enabled == m_VideoEnable)
            {
                return;
            }

            m_VideoEnable = _enabled;

            // Re-enabling reopens the window only if a connection is stored and no window is
            // shown. Disabling closes only a shown window.
            if (_enabled && m_IPaddress != "" && !m_VideoShow)
            {
                ShowRemoteScr(m_IPaddress, m_Port, m_Fps, m_VSOptimization, m_Number);
            }

            if (!_enabled && m_VideoShow)
            {
                CloseForm();
            }
        }

        public int GetVideoSize()
        {
            return (int)Math.Round(m_Setting.Multiplier*100);
        }

        public void SetVideoSize(int _percent)
        {
            // The percentage becomes a multiplier; for example, 150 becomes 1.5. In auto-scaling
            // mode only the stored value changes, and OnAutoScale applies it to the control later.
            m_Setting.Multiplier = _percent/100.0;

            if (m_Setting.AutoScaling)
            {
                return;
            }

            if (m_VideoShow)
            {
                if (m_RemoteScreen != null)
                {
                    m_RemoteScreen.ScreenScale = m_Setting.Multiplier;
                    // The cap follows the scaled screen size, so the window cannot grow beyond the
                    // zoomed image.
                    SetFormMaximumSize(new Size(m_RemoteScreen.ScreenWidth, m_RemoteScreen.ScreenHeight));
                }
            }
            if (m_RemoteScreenForm != null)
            {
                m_RemoteScreenForm.VideoZoom = _percent;
            }

            if (m_RemoteScreen != null)
            {
                m_RemoteScreen.UpdateScreen();
            }
        }

        public bool GetVideoAutoScaling()
        {
            return m_Setting.AutoScaling;
        }

        public void SetVideoAutoScaling(bool _enabled)
        {
            m_Setting.AutoScaling = _enabled;
            SetAutoScaling(m_Setting.AutoScaling);
            if (m_RemoteScreenForm != null)
            {
                // BlockMaxSize stays the inverse of auto-scaling, the same as when the form is
                // created.
                m_RemoteScreenForm.BlockMaxSize = !m_Setting.AutoScaling;
            }

            if (m_RemoteScreen != null)
            {
                m_RemoteScreen.UpdateScreen();
            }
        }

        private void OnAutoScale(bool _enable)
        {
            // The stored multiplier is reapplied before the mode switch, so leaving auto-scaling
            // restores the last chosen zoom.
            m_RemoteScreen.ScreenScale = m_Setting.Multiplier;
            SetVideoAutoScaling(_enable);
        }

        private void OnZoom( int _percent )
        {
            SetVideoSize(_percent);
        }

        #region PRIVATE FIELDS
        private UCVideo m_RVideo;
        private UCRemoteScreen m_RemoteScreen;
        private ClippingForm m_RemoteScreenForm;
        private bool m_VideoEnable;
        private bool m_VideoShow;
        private string m_IPaddress;
        private int m_Port;
        private uint m_VSOptimization;
        private int m_Fps;
        private string m_Number;
        /// <summary>
        /// Holds the zoom multiplier and auto-scaling flag shared by every window this wrapper
        /// creates, and saves and restores form placement.
        /// </summary>
        private VideoWindowSettings m_Setting = new VideoWindowSettings("VideoStream");
        private Form m_Owner;
        private static ILogTool Log = RALMEFEN.Utils.Log.Instance;
        #endregion
    }
}
