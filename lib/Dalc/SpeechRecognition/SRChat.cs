/*
 * Holds speech-recognition output as timed words per channel, writes it as an XML fragment, and
 * turns it into a chat-style list of utterances shown in a WinForms list. SRChatBuilder sorts
 * words by start time and merges consecutive words from one channel into a single SRChatItem. A
 * new item starts when the channel changes or the gap after the previous word's end exceeds
 * MaximumSentanceLength. UCSRChat wraps a builder, exposes its settings, and on Initialize
 * rebuilds its list from the builder's DataSource. Participants, MaximumSentanceLength and
 * DialogStartTime take effect only if set before Initialize.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SRSvcShared
{
    /// <summary>
    /// Распознанное слово: канал (собеседник), начало и длительность от начала записи, текст
    /// </summary>
    [Serializable]
    public class SRWord
    {
        public byte Channel { get; set; }
        public TimeSpan Start { get; set; }
        public TimeSpan Duration { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Результат распознавания речи вызова (FTR): слова по порядку
    /// </summary>
    [Serializable]
    public class FTRResult
    {
        public FTRResult()
        {
            // Words is created here and its setter is private, so it is never null.
            Words = new List<SRWord>();
        }

        public List<SRWord> Words { get; private set; }

        /// <summary>
        /// Слова фрагментом XML (&lt;FTRResult&gt;&lt;Word .../&gt;...); пустая строка, если слов нет
        /// </summary>
        public string ToXml()
        {
            // An empty list yields no element at all, not an empty FTRResult element.
            if (Words.Count == 0)
                return string.Empty;
            var sb = new StringBuilder();
            // With fragment conformance and no declaration, the output can be embedded inside
            // other XML.
            using (var xw = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                xw.WriteStartElement("FTRResult");
                foreach (SRWord word in Words)
                {
                    xw.WriteStartElement("Word");
                    xw.WriteAttributeString("channel", word.Channel.ToString(CultureInfo.InvariantCulture));
                    // Times are written as whole milliseconds with the fraction truncated, so
                    // 1.2345 s becomes "1234".
                    xw.WriteAttributeString("start", ((long)word.Start.TotalMilliseconds).ToString(CultureInfo.InvariantCulture));
                    xw.WriteAttributeString("duration", ((long)word.Duration.TotalMilliseconds).ToString(CultureInfo.InvariantCulture));
                    // WriteString escapes markup characters in the word text.
                    xw.WriteString(word.Text);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}

namespace SRSvcShared.SRChat
{
    /// <summary>
    /// Реплика диалога: собеседник, его канал, текст и время
    /// </summary>
    public class SRChatItem
    {
        public string UserName { get; set; }
        public int ChannelIndex { get; set; }
        public string Text { get; set; }
        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// Складывает слова распознавания в реплики: подряд идущие слова одного канала с паузой не больше
    /// MaximumSentanceLength - одна реплика
    /// </summary>
    public class SRChatBuilder
    {
        public SRChatBuilder()
        {
            Participants = new Dictionary<byte, string>();
            // Default pause that still joins two words into one utterance.
            MaximumSentanceLength = TimeSpan.FromSeconds(2);
            DataSource = new List<SRChatItem>();
        }

        public IDictionary<byte, string> Participants { get; private set; }
        public TimeSpan MaximumSentanceLength { get; set; }
        public DateTime DialogStartTime { get; set; }
        public List<SRChatItem> DataSource { get; private set; }

        public void Initialize(FTRResult _result)
        {
            // A null result counts as no words, which leaves DataSource empty.
            Initialize(_result == null ? new SRWord[0] : (IEnumerable<SRWord>)_result.Words);
        }

        public void Initialize(IEnumerable<SRWord> _words)
        {
            if (_words == null)
                throw new ArgumentNullException("_words");
            // Each call replaces earlier results rather than adding to them.
            DataSource.Clear();
            SRChatItem current = null;
            TimeSpan lastEnd = TimeSpan.Zero;
            // OrderBy is stable, so words with equal Start keep their input order.
            foreach (SRWord word in _words.OrderBy(x => x.Start))
            {
                // Example: a channel 0 word ends at 3.0 s. The next channel 0 word starting at 5.5
                // s leaves a gap of 2.5 s, more than 2 s, so it opens a new item. Starting at 5.0
                // s, the gap of 2.0 s is not greater, so the word is appended.
                if (current == null || current.ChannelIndex != word.Channel || word.Start - lastEnd > MaximumSentanceLength)
                {
                    string name;
                    current = new SRChatItem
                        {
                            ChannelIndex = word.Channel,
                            UserName = Participants.TryGetValue(word.Channel, out name) ? name : (word.Channel + 1).ToString(CultureInfo.InvariantCulture),
                            Text = word.Text,
                            Timestamp = DialogStartTime + word.Start
                        };
                    DataSource.Add(current);
                }
                else
                {
                    current.Text += " " + word.Text;
                }
                // lastEnd tracks the latest word. Overlapping words give a negative gap, which
                // always joins them to the current item.
                lastEnd = word.Start + word.Duration;
            }
        }
    }

    /// <summary>
    /// Диалог распознанной речи репликами: время, собеседник, текст
    /// </summary>
    public class UCSRChat : UserControl
    {
        private readonly SRChatBuilder m_builder = new SRChatBuilder();
        private readonly ListView m_list;

        public UCSRChat()
        {
            // Column headers are hidden, so the column names serve only as keys.
            m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
            m_list.Columns.Add("time", 70);
            m_list.Columns.Add("user", 120);
            m_list.Columns.Add("text", 400);
            Controls.Add(m_list);
        }

        public IDictionary<byte, string> Participants
        {
            get { return m_builder.Participants; }
        }

        public TimeSpan MaximumSentanceLength
        {
            get { return m_builder.MaximumSentanceLength; }
            set { m_builder.MaximumSentanceLength = value; }
        }

        public DateTime DialogStartTime
        {
            get { return m_builder.DialogStartTime; }
            set { m_builder.DialogStartTime = value; }
        }

        public void Initialize(IEnumerable<SRWord> _words)
        {
            m_builder.Initialize(_words);
            // BeginUpdate and EndUpdate suspend redrawing while all rows are replaced.
            m_list.BeginUpdate();
            m_list.Items.Clear();
            foreach (SRChatItem item in m_builder.DataSource)
                m_list.Items.Add(new ListViewItem(new[] { item.Timestamp.ToLongTimeString(), item.UserName, item.Text }));
            m_list.EndUpdate();
        }
    }
}
