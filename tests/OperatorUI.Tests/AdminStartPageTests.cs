using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NetUIResources;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The start page's news: the feed RssReader reads from the address the start page is set to (a file or a
    /// loopback URL), and the page and default feed that ship beside the program.
    /// </summary>
    public class AdminStartPageTests
    {
        private const string Feed = "<?xml version=\"1.0\"?><rss version=\"0.91\"><channel><title>News</title><link>http://127.0.0.1/</link>" +
                                    "<item><title>First</title><link>http://127.0.0.1/1</link><description>One</description><pubDate>Mon, 14 Dec 2026 08:00:00 GMT</pubDate></item>" +
                                    "<item><title>Second</title><link>http://127.0.0.1/2</link><description>Two</description></item>" +
                                    "</channel></rss>";

        private static void AssertItems(RssReader _reader)
        {
            var channel = _reader.RssChannels.Single();
            Assert.Equal("News", channel.Title);
            Assert.Equal(new[] { "First", "Second" }, channel.RssItems.Select(x => x.Title));
            Assert.Equal("http://127.0.0.1/2", channel.RssItems[1].Link);
            Assert.Equal(2026, channel.RssItems[0].PubDate.Year);
            Assert.Equal(DateTime.MinValue, channel.RssItems[1].PubDate);
        }

        // Job: the feed's items are read from a file and from a loopback URL.
        [Fact]
        public void Feed_ItemsAreReadFromAFileAndFromALoopbackUrl()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Feed);
            try
            {
                var reader = new RssReader();
                Assert.True(reader.GetRSS(file));
                AssertItems(reader);
            }
            finally
            {
                File.Delete(file);
            }

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
                listener.Start();
                var serve = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes(Feed);
                    context.Response.ContentType = "application/rss+xml";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                var reader = new RssReader();
                Assert.True(reader.GetRSS(string.Format("http://127.0.0.1:{0}/feed.xml", port)));
                serve.Wait(5000);
                AssertItems(reader);
            }
        }

        // Rule: a document that is not a feed gives no channels and false, as does an address with nothing there.
        [Fact]
        public void Feed_NotAFeedOrNothingThere_GivesFalse()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<html><body>no feed</body></html>");
            try
            {
                var reader = new RssReader();
                Assert.False(reader.GetRSS(file));
                Assert.Empty(reader.RssChannels);
                Assert.False(reader.GetRSS(file + ".missing"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Job: the main window's start page: its page ships beside the program (its name in the string table) with
        // the places the news and the recent filters go, and the default feed, which ships too, gives it its items.
        [Fact]
        public void StartPage_HasItsPageAndTheDefaultFeedsItems()
        {
            MainWindowTools.Run(form =>
            {
                var page = Field<UCStartPage>(form, "ucStartPage");
                string html = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResStringLoader.LoadString("StartPage_FileName")));
                Assert.Contains("id=\"dvNews\"", html);
                Assert.Contains("id=\"dvFilters\"", html);

                // the default feed, as the window gives it to the page
                UserProfile.UserProfileConfig.Instance.StartPageOptions.IsDefaultRss = true;
                var feed = (string)Call(form, "GetStartPageRssUri");
                Assert.True(File.Exists(feed), feed);
                var reader = new RssReader();
                Assert.True(reader.GetRSS(feed));
                var news = (string)Call(page, "ComposeNews", reader.RssChannels, page.RssMaxCount);
                Assert.Contains("Welcome to the operator console", news);
                Assert.Contains("Your own news", news);
            });
        }
    }
}
