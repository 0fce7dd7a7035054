/*
 * Downloads an RSS feed from a path or URL into plain objects: GetRSS loads the XML into an XPath
 * document, rebuilds RssChannels from every /rss/channel element, and gives each channel an
 * RssItem for each of its item children. RssItem and RssChannel only carry the text values, and
 * any pubDate that parses as a date. GetChildAttributeValue does all the value lookups: it reads
 * the first matching child element, not an XML attribute. Results live in the reader's own list,
 * so callers read RssChannels after a successful GetRSS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using RALMEFEN.Utils;

namespace OperatorUI
{
    public class RssItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public DateTime PubDate { get; set; }
    }

    public class RssChannel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public string Language { get; set; }
        public DateTime PubDate { get; set; }

        public List<RssItem> RssItems { get; private set; }

        public RssChannel()
        {
            RssItems = new List<RssItem>();
        }
    }

    public class RssReader
    {
        private List<RssChannel> m_RssChannels;

        /// <summary>
        /// Only these version strings are treated as supported; any other version, including none,
        /// just logs a warning and the feed is still parsed.
        /// </summary>
        private string[] m_supportedVersions = new string[] { "1.0", "0.9", "0.91" };

        public RssReader()
        {
            m_RssChannels = new List<RssChannel>();
        }

        public List<RssChannel> RssChannels
        {
            get { return m_RssChannels; }
        }

        /// <summary>
        /// Returns true only when at least one channel was found and parsed; a missing path, bad
        /// XML or any other exception is logged and returns false.
        /// </summary>
        public bool GetRSS(string _path)
        {
            try
            {
                Log.Instance.Debug("[RSS] Retrieving RSS feed from '{0}'...", _path);

                XmlReaderSettings _settings = new XmlReaderSettings();
                // DTDs are skipped and no resolver is set, so the reader does not fetch external
                // entities or DTD files referenced by the feed.
                _settings.DtdProcessing = DtdProcessing.Ignore;
                _settings.XmlResolver = null;

                XPathDocument _doc;
                using (XmlReader _reader = XmlReader.Create(_path, _settings))
                {
                    _doc = new XPathDocument(_reader);
                }
                XPathNavigator _nav = _doc.CreateNavigator();

                // The list is cleared only after the document has loaded, so a feed that fails to
                // load leaves the previous channels in place, while a feed with no channel leaves
                // the list empty.
                m_RssChannels.Clear();

                XPathNavigator _versionNode = _nav.SelectSingleNode("/rss/@version");
                string _version = _versionNode != null ? _versionNode.Value : null;
                if (string.IsNullOrWhiteSpace(_version) || !m_supportedVersions.Contains(_version))
                {
                    Log.Instance.Warning("[RSS] Unsupported RSS version - '{1}', feed - '{0}'", _path, _version);
                }

                XPathNodeIterator _channelIter = _nav.Select("/rss/channel");
                if (_channelIter.Count == 0)
                {
                    Log.Instance.Information("[RSS] Retrieved 0 items from rss feed '{0}'", _path);
                    return false;
                }

                while (_channelIter.MoveNext())
                {
                    RssChannel _rChannel = new RssChannel();
                    _rChannel.Title = GetChildAttributeValue(_channelIter, "title");
                    _rChannel.Link = GetChildAttributeValue(_channelIter, "link");
                    _rChannel.Description = GetChildAttributeValue(_channelIter, "description");
                    _rChannel.Language = GetChildAttributeValue(_channelIter, "language");

                    DateTime _dt;
                    // If pubDate is missing it comes back as an empty string, so TryParse fails
                    // and PubDate keeps its default DateTime.MinValue.
                    if (DateTime.TryParse(GetChildAttributeValue(_channelIter, "pubDate"), out _dt))
                    {
                        _rChannel.PubDate = _dt;
                    }

                    // The relative path selects only item elements that are direct children of the
                    // current channel.
                    XPathNodeIterator _itemsIter = _channelIter.Current.Select("item");

                    while (_itemsIter.MoveNext())
                    {
                        RssItem _rItem = new RssItem();
                        _rItem.Title = GetChildAttributeValue(_itemsIter, "title");
                        _rItem.Link = GetChildAttributeValue(_itemsIter, "link");
                        _rItem.Description = GetChildAttributeValue(_itemsIter, "description");

                        if (DateTime.TryParse(GetChildAttributeValue(_itemsIter, "pubDate"), out _dt))
                        {
                            _rItem.PubDate = _dt;
                        }

                        _rChannel.RssItems.Add(_rItem);
                    }

                    m_RssChannels.Add(_rChannel);
                }

                Log.Instance.Information("[RSS] Successfully retrieved items from feed '{0}', count = {1}", _path, m_RssChannels.Count);  
                return true;
            }
            catch (Exception _ex)
            {
                Log.Instance.Error("[RSS] Could not retrieve rss feed '{0}' - {1}", _path, _ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Evaluates the XPath against the iterator's current node and returns the text of the
        /// first match; when nothing matches it returns an empty string instead of null, so callers
        /// never get null fields.
        /// </summary>
        private string GetChildAttributeValue(XPathNodeIterator _ParentIterator, string _XPath)
        {
            XPathNodeIterator _childIterator = _ParentIterator.Current.Select(_XPath);
            if (_childIterator.MoveNext())
            {
                return _childIterator.Current.Value;
            }

            return "";
        }
    }
}
