/*
 * Hosts a WebBrowser that shows a local HTML start page, fills its "dvNews" and "dvFilters"
 * elements with feed items and recent filters, and turns clicks on custom link schemes into
 * application actions. InitPage navigates to the page file next to the executable.
 * DocumentCompleted marks the document ready and calls UpdatePage, which starts a feed fetch when
 * one is due and redraws from the cache. The fetch runs on a background thread that replaces
 * m_CachedChannels and queues RedrawContent back to the UI thread. Navigating cancels every
 * navigation except loads of the start page itself.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CallsFilterLib;
using ErrorsHandling;
using MMiscLib;
using NetUIResources;
using OperatorUI.Properties;
using RALMEFEN.Utils;
using System.ComponentModel;
using System.Text;
using System.Threading.Tasks;
using UserProfile;
using EnumDescriptors;
using ArGui;



#endregion

namespace OperatorUI
{
	public partial class UCStartPage : UserControl
	{
		public delegate void DelegateOnClose();
		public event EventHandler<EventArgs<FilterPreset>> OnFilterSelected = (_S, _Param) => { return; };
		public event DelegateOnClose OnStartPageClose;

		#region Properties and members

		#region Properties
		public string RssUri
		{
			get { return m_RssUri; }
			set { m_RssUri = value; }
		}

		public int RssMaxCount
		{
			get { return m_RssMaxCount; }
			set { m_RssMaxCount = value; }
		}

		public int UpdatePeriod
		{
			get { return m_UpdatePeriod; }
			set { m_UpdatePeriod = value; }
		}

		public FilterPresetManager FilterPresetManager
		{
			get { return m_FilterPresetManager; }
			set { m_FilterPresetManager = value; }
		}
		#endregion Properties

		#region Members

		#region Settings
		private string m_PagePath;
		/// <summary>
		/// Gates UpdatePage: set on DocumentCompleted and cleared when the start page file is
		/// navigated to again, so nothing is written into a document that is being replaced.
		/// </summary>
		private bool m_DocumentCompleted;
		private string m_CurrentPage;
		private string m_RssUri;
		private int m_RssMaxCount = 5;
		private int m_UpdatePeriod = 30;

		#endregion Settings

		private FilterPresetManager m_FilterPresetManager;
		private List<RssChannel> m_CachedChannels = new List<RssChannel>();
		/// <summary>
		/// Path of the last fetch, compared with the requested path to decide whether to refetch;
		/// UpdatePage(true) clears it so that any non-empty RssUri counts as changed.
		/// </summary>
		private volatile string m_CachedPath;
		/// <summary>
		/// Starts as DateTime.MinValue, so the first UpdateRssChannels call always fetches.
		/// </summary>
		private DateTime m_LastUpdateTime;
		private Thread m_RssThread;
		private object m_SyncRoot = new object();
		#endregion Members

		#endregion Properties and members

		public UCStartPage()
		{
			InitializeComponent();

			// In the designer the control keeps the browser's default settings.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			webBrowser.AllowWebBrowserDrop = false;
			webBrowser.IsWebBrowserContextMenuEnabled = false;
			webBrowser.WebBrowserShortcutsEnabled = false;
			webBrowser.ScriptErrorsSuppressed = true;
		}

		public void InitPage()
		{
			try
			{
				m_PagePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + ResStringLoader.LoadString("StartPage_FileName");
				webBrowser.Navigate("file:///" + m_PagePath);
			}
			catch (Exception ex)
			{
				Log.Instance.Error("[RSS] Failed to init startpage control:  {0}", ex.Message);
				throw ex;
			}
		}

		#region Events
		private void UCStartPage_Load(object sender, EventArgs e)
		{

		}

		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			m_DocumentCompleted = true;
			UpdatePage();
		}

		private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// The part after the scheme goes to OpenLink, which opens only absolute http, https or
			// mailto URIs.
			if (e.Url.OriginalString.StartsWith("news:"))
			{
				OpenLink(e.Url.PathAndQuery);
				e.Cancel = true;
			}
			else if (e.Url.OriginalString.StartsWith("filter:"))
			{
				RecentFilterManager rfm = new RecentFilterManager();
				// The path is a recent filter's Id, as written by ComposeFilters, and
				// "filterPreset" plus that Id is the preset key. If no preset matches, the user is
				// warned and the entry is removed from the recent list; new Guid throws
				// FormatException when the Id is not in GUID form.
				FilterPreset fp = m_FilterPresetManager.GetFilterPreset("filterPreset" + e.Url.PathAndQuery);

				if (fp != null)
				{
					OnFilterSelected(this, new EventArgs<FilterPreset>(fp));
				}
				else
				{
					Warnings.ShowWarning(ResStringLoader.LoadString("FilterDeleted"));
					Guid id = new Guid(e.Url.PathAndQuery);
					rfm.Remove(id);
				}
				// Redraws so that the filter list reflects any removal.
				UpdatePage();
			}
			else if (e.Url.OriginalString.StartsWith("lib:"))
			{
				if (e.Url.PathAndQuery == "about")
				{
					Program.DisplayAboutWindow(this);
				}
				else if (e.Url.PathAndQuery == "docs")
				{
					Program.DisplayManual();
				}
			}
			else if (e.Url.OriginalString.StartsWith("service:enhancement"))
			{
				MailHelper.SendMail("feedback@vendor.example");
			}
			else if (e.Url.OriginalString.StartsWith("service:problem"))
			{
				new FormLogsGatherer().ShowDialog();
			}
			else if (e.Url.OriginalString.StartsWith("service:close"))
			{
				if (OnStartPageClose != null)
				{
					OnStartPageClose();
				}
			}
			else
			{
				// Only a load of the start page file itself is let through, and it clears
				// m_DocumentCompleted until the new DocumentCompleted; every other URL is opened
				// externally and cancelled.
				if (e.Url.OriginalString.EndsWith(ResStringLoader.LoadString("StartPage_FileName")))
				{
					m_DocumentCompleted = false;
					return;
				}
				OpenLink(e.Url.OriginalString);
			}
			// Every branch that reaches here cancels, so the browser never leaves the start page;
			// unknown lib: values are simply dropped.
			e.Cancel = true;
		}
		#endregion Events

		#region Methods

		#region RSS and filters news

		public void UpdatePage()
		{
			UpdatePage(false);
		}

		public void UpdatePage(bool _InvalidateRssFeed)
		{
			if (m_DocumentCompleted)
			{
				if (_InvalidateRssFeed)
				{
					m_CachedPath = "";
				}

				// The fetch, if any, is asynchronous: RedrawContent first draws the current cache,
				// and GetRss redraws again when the fetch finishes.
				UpdateRssChannels(m_RssUri);
				RedrawContent();
			}
		}

		public void RedrawContent()
		{
			DrawNews();
			DrawFilters();
		}

		private void DrawNews()
		{
			HtmlDocument doc = webBrowser.Document;

			if (doc != null)
			{
				HtmlElement dvNews = doc.GetElementById("dvNews");

				if (dvNews != null)
				{
					dvNews.InnerHtml = ComposeNews(m_CachedChannels, m_RssMaxCount);
				}
			}
		}

		private void DrawFilters()
		{
			HtmlDocument doc = webBrowser.Document;

			if (doc != null)
			{
				HtmlElement dvFilters = doc.GetElementById("dvFilters");

				if (dvFilters != null)
				{
					dvFilters.InnerHtml = ComposeFilters();
				}
			}
		}

		private string ComposeFilters()
		{
			StringBuilder sb = new StringBuilder();

			foreach (RecentFilter rf in UserProfileConfig.Instance.RecentFilters)
			{
				// Each recent filter becomes a filter:{Id} link that webBrowser1_Navigating
				// resolves; with no filters the div gets a single "<br />".
				sb.Append(string.Format("<a href=\"filter:{0}\">{1}</a><br />", rf.Id, rf.Name));
			}

			if (sb.Length == 0)
			{
				sb.Append("<br />");
			}

			return sb.ToString();
		}

		private string ComposeNews(IEnumerable<RssChannel> _channels, int _max)
		{
			if (_channels == null)
				throw new ArgumentNullException("_channels");

			Log.Instance.Debug("[RSS] ComposeNews: CachedChannelsCount = {0}", _channels.Count());

			// Only the first channel that has items is shown, limited to _max items, with every
			// field HTML-encoded; for example, with _max 5 and a first channel of 12 items, 5
			// entries are drawn. With no such channel the "StartText" resource is used.
			List<RssChannel> rssChannels = _channels.Where(x => x.RssItems != null && x.RssItems.Any()).ToList();
			string result = null;

			if (rssChannels.Any())
			{
				StringBuilder sb = new StringBuilder();
				RssChannel ch = rssChannels.First();

				foreach (RssItem item in ch.RssItems.Take(_max))
				{
					sb.AppendLine(string.Format("<a href=\"news:{0}\" class=\"NewsHeader\">{1} - {2}</a><br />{3}<br /><br />",
						System.Net.WebUtility.HtmlEncode(Convert.ToString(item.Link)),
						System.Net.WebUtility.HtmlEncode(Convert.ToString(item.PubDate)),
						System.Net.WebUtility.HtmlEncode(Convert.ToString(item.Title)),
						System.Net.WebUtility.HtmlEncode(Convert.ToString(item.Description))));
				}

				result = sb.ToString();
			}

			return result ?? ResStringLoader.LoadString("StartText");
		}

		private void UpdateRssChannels(string _path)
		{
			// Refetches when the path changed or the period has passed; with a 30-minute period
			// and a last update at 10:00, the next call after 10:30 fetches.
			if (_path != m_CachedPath || m_LastUpdateTime.AddMinutes(m_UpdatePeriod) < DateTime.Now)
			{
				// The time is stamped before fetching, so a failed fetch is not retried until the
				// period passes or the path changes.
				m_LastUpdateTime = DateTime.Now;
				m_CachedPath = _path;

				// Only the latest fetch is left running.
				if (m_RssThread != null && m_RssThread.IsAlive)
				{
					m_RssThread.Abort();
				}

				m_RssThread = new Thread(new ParameterizedThreadStart(GetRss)) { Name = "GetRss", IsBackground = true };
				m_RssThread.IsBackground = true;
				m_RssThread.Start(_path);
			}
		}

		/// <summary>
		/// Runs on the background thread. A GetRSS failure empties the cache, so the start text is
		/// shown; an exception is logged and leaves the cache unchanged without a redraw.
		/// RedrawContent is queued through BeginInvokeSafe because the browser document must be
		/// changed on the UI thread.
		/// </summary>
		private void GetRss(object _path)
		{
			try
			{
				RssReader rr = new RssReader();
				if (rr.GetRSS((string)_path))
				{
					m_CachedChannels = rr.RssChannels;
				}
				else
				{
					m_CachedChannels = new List<RssChannel>();
				}
				this.BeginInvokeSafe(RedrawContent);
			}
			catch(Exception ex)
			{
				Log.Instance.Error("[RSS] GetRss: Failed to get RSS/Atom feed '{1}': {0} ", ex.Message, _path);
			}
		}
		#endregion RSS and filters news

		private void OpenLink(string sUrl)
		{
			try
			{
				Uri uri;
				// Anything that is not an absolute http, https or mailto URI is logged and
				// ignored; accepted links are handed to Process.Start, so the shell's default
				// handler opens them.
				if (!Uri.TryCreate(sUrl, UriKind.Absolute, out uri) ||
					!(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
				{
					Log.Instance.Error("[RSS] OpenLink: Unsupported link:  {0}", sUrl);
					return;
				}
				System.Diagnostics.Process.Start(uri.AbsoluteUri);
			}
			catch (Exception ex)
			{
				Log.Instance.Error("[RSS] OpenLink: Error while opening link:  {0}", ex.Message);
			}
		}

		#endregion Methods
	}
}
