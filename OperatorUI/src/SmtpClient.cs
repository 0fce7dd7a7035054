/*
 * Sends a single plain-text email through the LumiSoft SMTP client, using the Host, Port, Login
 * and Password set on the instance. Send connects, greets the server with the local machine's host
 * name, logs in when credentials are present, and declares the sender and one recipient. It then
 * builds a MIME message with a UTF-8 quoted-printable body, writes it to memory and sends it. The
 * client is disposed when Send ends.
 */
using LumiSoft.Net.SMTP.Client;
using System;
using System.IO;
using System.Text;
using LumiSoft.Net.MIME;
using LumiSoft.Net;
using LumiSoft.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace OperatorUI
{
    public class SmtpClient
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        public void Send(string _from, string _fromName, string _to, string _subject, string _body)
        {
            using (SMTP_Client smtp = new SMTP_Client())
            {
                
                smtp.Connect(Host, Port);
                smtp.EhloHelo(Dns.GetHostName());

                // Authentication happens only when both Login and Password are non-empty;
                // otherwise the message is sent without logging in.
                if (!string.IsNullOrEmpty(Login) && !string.IsNullOrEmpty(Password))
                {
                    smtp.Authenticate(Login, Password);
                }

               smtp.MailFrom(_from, -1);
               smtp.RcptTo(_to);

               Mail_Message msg = new Mail_Message();
               msg.MimeVersion = "1.0";
               msg.MessageID = MIME_Utils.CreateMessageID();
               msg.Date = DateTime.Now;
               msg.From = new Mail_t_MailboxList();
               msg.From.Add(new Mail_t_Mailbox(_fromName, _from));
               msg.To = new Mail_t_AddressList();
               // The recipient address is used as its own display name.
               msg.To.Add(new Mail_t_Mailbox(_to, _to));
               msg.Subject = _subject;

               MIME_b_Text text = new MIME_b_Text(MIME_MediaTypes.Text.plain);
               msg.Body = text;
               text.SetText(MIME_TransferEncodings.QuotedPrintable, Encoding.UTF8, _body);

               using(MemoryStream ms = new MemoryStream())
               {
                   msg.ToStream(ms, new MIME_Encoding_EncodedWord(MIME_EncodedWordEncoding.Q, Encoding.UTF8),Encoding.UTF8);
                   // Writing the message leaves the stream position at its end, so it is moved
                   // back to the start before SendMessage reads from it.
                   ms.Seek(0,SeekOrigin.Begin);
                   smtp.SendMessage(ms);
               }
            }
        }
        
    }
}
