using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MMiscLib;
using NetUIResources;
using RALMEFEN.Utils;

namespace OperatorUI
{
  /// <summary>
  /// The splash window (and the 'About' window): version and a message line. Closes on a click or
  /// Esc; with Link the message is a link to the home site.
  /// </summary>
  public class SplashForm : Form
  {
    #region Private vars
    private readonly Label m_labelVersion;
    private readonly LinkLabel m_labelMessage;
    private Timer m_inactivityTimer;
    #endregion

    /// <summary> The window is shown: Splash waits for it before it touches the window </summary>
    public event EventHandler OnLoaded;

    public SplashForm()
    {
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.CenterScreen;
      ShowInTaskbar = false;
      KeyPreview = true;
      BackColor = Color.White;
      ClientSize = new Size(420, 160);

      m_labelVersion = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleRight };
      // The text is not empty from the start: a LinkLabel in Mono that never got a text fails on a mouse move
      m_labelMessage = new LinkLabel { Text = " ", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, LinkArea = new LinkArea(0, 0) };
      m_labelMessage.LinkClicked += labelMessage_LinkClicked;
      m_labelMessage.Click += (s, e) => Close();
      m_labelVersion.Click += (s, e) => Close();
      Controls.Add(m_labelMessage);
      Controls.Add(m_labelVersion);
      Click += (s, e) => Close();
      KeyDown += SplashForm_KeyDown;
      MouseMove += (s, e) => RestartInactivityTimer();
      m_labelMessage.MouseMove += (s, e) => RestartInactivityTimer();
    }

    #region Properties
    public string Version
    {
      get { return m_labelVersion.Text; }
      set { m_labelVersion.Text = value; }
    }

    public string Message
    {
      get { return m_labelMessage.Text; }
      set
      {
        m_labelMessage.Text = value;
        m_labelMessage.LinkArea = new LinkArea(0, Link && value != null ? value.Length : 0);
      }
    }

    /// <summary> The message is a link to the home site </summary>
    public bool Link { get; set; }
    #endregion

    #region Public methods
    /// <summary> Changes the version from any thread </summary>
    public void OnChangeVersion(string _version)
    {
      this.InvokeSafe(() => Version = _version);
    }

    /// <summary> Changes the message from any thread </summary>
    public void OnChangeMessage(string _message)
    {
      this.InvokeSafe(() => Message = _message);
    }

    /// <summary> Close the window if there is no mouse move or key press for this long </summary>
    public void EnableInactivityTimer(TimeSpan _period)
    {
      m_inactivityTimer = new Timer { Interval = (int)_period.TotalMilliseconds };
      m_inactivityTimer.Tick += (s, e) => Close();
      m_inactivityTimer.Start();
    }
    #endregion

    #region Private methods
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      if (OnLoaded != null)
        OnLoaded(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && m_inactivityTimer != null)
        m_inactivityTimer.Dispose();
      base.Dispose(disposing);
    }

    private void RestartInactivityTimer()
    {
      if (m_inactivityTimer == null)
        return;
      m_inactivityTimer.Stop();
      m_inactivityTimer.Start();
    }

    private void SplashForm_KeyDown(object sender, KeyEventArgs e)
    {
      RestartInactivityTimer();
      if (e.KeyCode == Keys.Escape)
        Close();
    }

    private void labelMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        Process.Start(ResStringLoader.LoadString("HomeSiteUrl"));
      }
      catch (Exception ex)
      {
        Log.Instance.Exception(ex).Warning("SplashForm: could not open the home site");
      }
    }
    #endregion
  }
}
