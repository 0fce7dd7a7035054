/*
 * Sends one message with SmtpClient to a scripted SMTP server on a loopback port, then checks the
 * lines the server received. The server runs on a task and returns every line the client sent,
 * message text included, once the client quits. The test then checks the login, the envelope, the
 * headers and the quoted-printable body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// Mail the console sends (SmtpClient) through a mail server on this machine.
    /// </summary>
    public class AdminMailTests
    {
        /// <summary>
        /// A one-message SMTP server on a loopback port: the client's lines as it got them
        /// </summary>
        private static Task<List<string>> Serve(TcpListener _listener)
        {
            // The server runs on its own task, so Send can talk to it from the test thread.
            return Task.Run(() =>
            {
                var lines = new List<string>();
                using (var client = _listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    // Input is read as UTF-8 and replies are written as ASCII with CRLF and
                    // AutoFlush, so each reply reaches the client at once.
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                    // The greeting must go out before the client sends anything.
                    writer.WriteLine("220 localhost");
                    bool data = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                        // Inside DATA, every line is recorded but none is answered until the lone
                        // '.' ends the message.
                        if (data)
                        {
                            if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                            continue;
                        }
                        // The EHLO reply marks its first line with '250-' as a continuation so the
                        // client sees AUTH LOGIN offered. The two lines after AUTH LOGIN are the
                        // user name and then the password, told apart by their distance from it;
                        // the current line is lines.Count - 1.
                        if (line.StartsWith("EHLO")) writer.WriteLine("250-localhost\r\n250 AUTH LOGIN");
                        else if (line == "AUTH LOGIN") writer.WriteLine("334 VXNlcm5hbWU6");
                        else if (lines.Count >= 2 && lines[lines.Count - 2] == "AUTH LOGIN") writer.WriteLine("334 UGFzc3dvcmQ6");
                        else if (lines.Count >= 3 && lines[lines.Count - 3] == "AUTH LOGIN") writer.WriteLine("235 ok");
                        else if (line == "DATA") { data = true; writer.WriteLine("354 go on"); }
                        else if (line == "QUIT") { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
                // This point is reached after QUIT or when the client closes the connection.
                return lines;
            });
        }

        // Job: a message goes to the server with its sender, recipient, subject and UTF-8 text, signed in
        // when a login is set.
        [Fact]
        public void Send_DeliversTheMessageToTheServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var served = Serve(listener);
                // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
                new SmtpClient { Host = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port, Login = "op", Password = "secret" }
                    .Send("op@localhost", "Operator", "admin@localhost", "Logs", "Журнал = готов");
                // The wait is capped at five seconds, so a stalled exchange fails the test instead
                // of hanging it.
                Assert.True(served.Wait(5000));
                var lines = served.Result;

                // Each part of the login travels as one base64 line.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("op")), lines);
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("secret")), lines);
                Assert.Contains("MAIL FROM:<op@localhost>", lines);
                Assert.Contains("RCPT TO:<admin@localhost>", lines);
                Assert.Contains("Subject: Logs", lines);
                Assert.Contains("To: \"admin@localhost\" <admin@localhost>", lines);
                // The first empty line ends the headers, and the body is expected on the single
                // line after it; for example, '=' in the text arrives as '=3D' and each non-ASCII
                // UTF-8 byte as =XX.
                string body = lines[lines.IndexOf("") + 1];
                Assert.Equal("Журнал = готов", Encoding.UTF8.GetString(DecodeQuotedPrintable(body)));
            }
            finally
            {
                // The listener is stopped in finally, so the port is freed even when an assert
                // fails.
                listener.Stop();
            }
        }

        private static byte[] DecodeQuotedPrintable(string _text)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < _text.Length; i++)
            {
                // Each '=' must be followed by two hex digits: '=3D' becomes byte 0x3D, and i
                // skips past both digits.
                if (_text[i] == '=')
                {
                    bytes.Add(Convert.ToByte(_text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                    bytes.Add((byte)_text[i]);
            }
            return bytes.ToArray();
        }
    }
}
