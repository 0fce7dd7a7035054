// Stand-in for the Gecko browser engine (Geckofx over XULRunner, whose native runtime does not run here): a plain
// renderer. It keeps the page it was sent to (a file: page's text is read, LoadHtml keeps the markup), reports it
// loaded, keeps each "javascript:" script navigated to on the current page, and shows the page's address or text.
// It runs no script and raises no script error or console message of its own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Gecko
{
    /// <summary>The engine's start: XPCOM over the runtime folder (kept; nothing to load).</summary>
    public static class Xpcom
    {
        public static string BinDirectory { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Initialize(string _binDirectory)
        {
            BinDirectory = _binDirectory;
            IsInitialized = true;
        }
    }

    /// <summary>The engine's preferences: User holds the user's values by name.</summary>
    public class GeckoPreferences
    {
        private static readonly GeckoPreferences s_user = new GeckoPreferences();
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public static GeckoPreferences User { get { return s_user; } }

        public object this[string _name]
        {
            get { lock (m_values) { object value; return m_values.TryGetValue(_name, out value) ? value : null; } }
            set { lock (m_values) m_values[_name] = value; }
        }
    }

    public class JavascriptErrorEventArgs : EventArgs
    {
        public string Filename { get; set; }
        public long Line { get; set; }
        public long Pos { get; set; }
        public string Message { get; set; }
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public ConsoleMessageEventArgs(string _message) { Message = _message; }
        public string Message { get; private set; }
    }

    public class DomMouseEventArgs : EventArgs
    {
        public bool CtrlKey { get; set; }
        public bool Handled { get; set; }
    }

    public class GeckoWebBrowser : Control
    {
        private const string ScriptScheme = "javascript:";
        private readonly List<string> m_scripts = new List<string>();
        private readonly Dictionary<string, Action<string>> m_messageListeners = new Dictionary<string, Action<string>>();

        public bool DisableWmImeSetContext { get; set; }
        public bool NoDefaultContextMenu { get; set; }
        public bool UseHttpActivityObserver { get; set; }

        public event EventHandler<JavascriptErrorEventArgs> JavascriptError;
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;
        public event EventHandler DocumentCompleted;
        public event EventHandler<DomMouseEventArgs> DomMouseScroll;

        /// <summary>The page's address (about:blank for markup given to LoadHtml).</summary>
        public string Url { get; private set; }
        /// <summary>The page's markup (null when its file could not be read).</summary>
        public string DocumentText { get; private set; }
        /// <summary>The scripts called on the current page, in order.</summary>
        public IList<string> Scripts { get { return m_scripts.AsReadOnly(); } }

        public void Navigate(string _url)
        {
            if (_url != null && _url.StartsWith(ScriptScheme, StringComparison.OrdinalIgnoreCase))
            {
                m_scripts.Add(_url.Substring(ScriptScheme.Length));
                return;
            }
            string text = null;
            Uri uri;
            if (Uri.TryCreate(_url, UriKind.Absolute, out uri) && uri.IsFile && File.Exists(uri.LocalPath))
                text = File.ReadAllText(uri.LocalPath);
            Load(_url, text);
        }

        public void LoadHtml(string _html)
        {
            Load("about:blank", _html);
        }

        /// <summary>A page's script posts _message to the listener of _type (the page calls it).</summary>
        public void AddMessageEventListener(string _type, Action<string> _listener)
        {
            m_messageListeners[_type] = _listener;
        }

        private void Load(string _url, string _text)
        {
            Url = _url;
            DocumentText = _text;
            m_scripts.Clear();
            Invalidate();
            EventHandler handler = DocumentCompleted;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.White);
            string shown = DocumentText != null ? Regex.Replace(Regex.Replace(DocumentText, "<style.*?</style>", "", RegexOptions.Singleline), "<[^>]*>", " ").Trim() : Url;
            TextRenderer.DrawText(e.Graphics, shown ?? string.Empty, Font, ClientRectangle, Color.Black, TextFormatFlags.WordBreak);
        }
    }
}
