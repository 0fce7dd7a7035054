// Stand-in for LumiSoft.Net's message classes (LumiSoft.Net.Mail, LumiSoft.Net.MIME): a plain-text message with
// its headers, written out as RFC 5322 text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LumiSoft.Net.MIME
{
    /// <summary>
    /// Builds a single-part text message and writes it out as bytes: ToStream emits a fixed set of
    /// CRLF-ended headers, then a blank line and the body. Display names and the subject pass
    /// through the encoded-word encoder, which leaves printable ASCII unchanged and otherwise wraps
    /// Base64 or Q-encoded charset bytes as =?charset?B?...?= or =?charset?Q?...?=. A
    /// quoted-printable body escapes '=' and other non-printable bytes as =XX and adds a soft break
    /// =CRLF before a line would pass 75 characters.
    /// </summary>
    public static class MIME_MediaTypes
    {
        public static class Text
        {
            public const string plain = "text/plain";
        }
    }

    public static class MIME_TransferEncodings
    {
        public const string QuotedPrintable = "quoted-printable";
    }

    public enum MIME_EncodedWordEncoding
    {
        Q,
        B
    }

    public static class MIME_Utils
    {
        public static string CreateMessageID()
        {
            return "<" + Guid.NewGuid().ToString("N") + "@" + Environment.MachineName + ">";
        }
    }

    /// <summary>
    /// Encodes header words that are not plain ASCII (RFC 2047)
    /// </summary>
    public class MIME_Encoding_EncodedWord
    {
        private readonly MIME_EncodedWordEncoding m_Encoding;
        private readonly Encoding m_Charset;

        public MIME_Encoding_EncodedWord(MIME_EncodedWordEncoding _encoding, Encoding _charset)
        {
            m_Encoding = _encoding;
            m_Charset = _charset;
        }

        public string Encode(string _text)
        {
            if (_text == null || _text.All(c => c >= 32 && c < 127))
                return _text;
            byte[] bytes = m_Charset.GetBytes(_text);
            string encoded = m_Encoding == MIME_EncodedWordEncoding.B
                ? Convert.ToBase64String(bytes)
                : string.Concat(bytes.Select(b => b == ' ' ? "_" : (b > 32 && b < 127 && b != '=' && b != '?' && b != '_') ? ((char)b).ToString() : "=" + b.ToString("X2")));
            return "=?" + m_Charset.WebName + "?" + m_Encoding + "?" + encoded + "?=";
        }
    }

    /// <summary>
    /// A text body
    /// </summary>
    public class MIME_b_Text
    {
        public MIME_b_Text(string _mediaType)
        {
            MediaType = _mediaType;
        }

        public string MediaType { get; private set; }
        public string TransferEncoding { get; private set; }
        public Encoding Charset { get; private set; }
        public string Text { get; private set; }

        public void SetText(string _transferEncoding, Encoding _charset, string _text)
        {
            TransferEncoding = _transferEncoding;
            Charset = _charset;
            Text = _text;
        }

        internal string Encoded()
        {
            if (TransferEncoding != MIME_TransferEncodings.QuotedPrintable)
                return Text;
            var sb = new StringBuilder();
            int line = 0;
            foreach (byte b in Charset.GetBytes(Text ?? string.Empty))
            {
                string part = b == '\r' || b == '\n' ? ((char)b).ToString()
                            : (b >= 33 && b <= 126 && b != '=') || b == ' ' ? ((char)b).ToString() : "=" + b.ToString("X2");
                if (b == '\n')
                    line = 0;
                else if (line + part.Length > 75)
                {
                    sb.Append("=\r\n");
                    line = 0;
                }
                sb.Append(part);
                line += part.Length;
            }
            return sb.ToString();
        }
    }
}

namespace LumiSoft.Net.Mail
{
    using LumiSoft.Net.MIME;

    public class Mail_t_Mailbox
    {
        public Mail_t_Mailbox(string _displayName, string _address)
        {
            DisplayName = _displayName;
            Address = _address;
        }

        public string DisplayName { get; private set; }
        public string Address { get; private set; }

        internal string ToString(MIME_Encoding_EncodedWord _encoder)
        {
            return string.IsNullOrEmpty(DisplayName) ? "<" + Address + ">" : "\"" + _encoder.Encode(DisplayName) + "\" <" + Address + ">";
        }
    }

    public class Mail_t_MailboxList : List<Mail_t_Mailbox>
    {
    }

    public class Mail_t_AddressList : List<Mail_t_Mailbox>
    {
    }

    public class Mail_Message
    {
        public string MimeVersion { get; set; }
        public string MessageID { get; set; }
        public DateTime Date { get; set; }
        public Mail_t_MailboxList From { get; set; }
        public Mail_t_AddressList To { get; set; }
        public string Subject { get; set; }
        public MIME_b_Text Body { get; set; }

        /// <summary>
        /// Writes the message: its headers, a blank line and the encoded body
        /// </summary>
        public void ToStream(Stream _stream, MIME_Encoding_EncodedWord _headerWordEncoder, Encoding _headerCharset)
        {
            var sb = new StringBuilder();
            sb.Append("MIME-Version: ").Append(MimeVersion).Append("\r\n");
            sb.Append("Message-ID: ").Append(MessageID).Append("\r\n");
            sb.Append("Date: ").Append(Date.ToUniversalTime().ToString("r")).Append("\r\n");
            sb.Append("From: ").Append(string.Join(", ", From.Select(x => x.ToString(_headerWordEncoder)))).Append("\r\n");
            sb.Append("To: ").Append(string.Join(", ", To.Select(x => x.ToString(_headerWordEncoder)))).Append("\r\n");
            sb.Append("Subject: ").Append(_headerWordEncoder.Encode(Subject)).Append("\r\n");
            sb.Append("Content-Type: ").Append(Body.MediaType).Append("; charset=").Append(Body.Charset.WebName).Append("\r\n");
            sb.Append("Content-Transfer-Encoding: ").Append(Body.TransferEncoding).Append("\r\n\r\n");
            sb.Append(Body.Encoded()).Append("\r\n");
            byte[] bytes = _headerCharset.GetBytes(sb.ToString());
            _stream.Write(bytes, 0, bytes.Length);
        }
    }
}
