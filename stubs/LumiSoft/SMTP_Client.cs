// Stand-in for LumiSoft.Net's SMTP client (LumiSoft.Net.SMTP.Client.SMTP_Client): plain SMTP over TCP
// (EHLO, AUTH LOGIN, MAIL FROM, RCPT TO, DATA, QUIT) to the server it is given.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace LumiSoft.Net.SMTP.Client
{
    /// <summary>
    /// Talks SMTP over one TCP stream. Each command is written as a UTF-8 line, and Expect reads
    /// reply lines until it meets one with no hyphen after the code, throwing unless that line
    /// starts with the expected code. Dispose sends QUIT while connected, then closes the socket.
    /// </summary>
    public class SMTP_Client : IDisposable
    {
        private TcpClient m_Client;
        private StreamReader m_Reader;
        private Stream m_Stream;

        public void Connect(string _host, int _port)
        {
            m_Client = new TcpClient(_host, _port);
            m_Stream = m_Client.GetStream();
            m_Reader = new StreamReader(m_Stream, Encoding.ASCII);
            Expect(220);
        }

        public void EhloHelo(string _hostName)
        {
            Command("EHLO " + _hostName, 250);
        }

        public void Authenticate(string _userName, string _password)
        {
            Command("AUTH LOGIN", 334);
            Command(Convert.ToBase64String(Encoding.UTF8.GetBytes(_userName)), 334);
            Command(Convert.ToBase64String(Encoding.UTF8.GetBytes(_password)), 235);
        }

        public void MailFrom(string _from, long _messageSize)
        {
            Command("MAIL FROM:<" + _from + ">" + (_messageSize > 0 ? " SIZE=" + _messageSize : ""), 250);
        }

        public void RcptTo(string _to)
        {
            Command("RCPT TO:<" + _to + ">", 250);
        }

        /// <summary>
        /// Sends the message read from _message (lines starting with a dot are doubled)
        /// </summary>
        public void SendMessage(Stream _message)
        {
            Command("DATA", 354);
            var text = new StreamReader(_message, Encoding.UTF8).ReadToEnd();
            var sb = new StringBuilder();
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
                sb.Append(line.StartsWith(".") ? "." + line : line).Append("\r\n");
            Write(sb.ToString().TrimEnd('\r', '\n') + "\r\n.");
            Expect(250);
        }

        public void Dispose()
        {
            if (m_Client == null)
                return;
            try
            {
                if (m_Client.Connected)
                    Command("QUIT", 221);
            }
            catch (IOException)
            {
            }
            m_Client.Close();
            m_Client = null;
        }

        private void Command(string _line, int _expected)
        {
            Write(_line);
            Expect(_expected);
        }

        private void Write(string _line)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(_line + "\r\n");
            m_Stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads a (multi-line) reply and throws unless its code is _expected
        /// </summary>
        private void Expect(int _expected)
        {
            string line;
            do
            {
                line = m_Reader.ReadLine();
                if (line == null)
                    throw new IOException("SMTP server closed the connection");
            } while (line.Length > 3 && line[3] == '-');
            if (!line.StartsWith(_expected.ToString()))
                throw new InvalidOperationException("SMTP server replied: " + line);
        }
    }
}
