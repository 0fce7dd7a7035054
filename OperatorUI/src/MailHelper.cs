using System;
using MMiscLib.MAPI;

namespace OperatorUI
{
    /// <summary>
    /// Helper for sending e-mail messages
    /// </summary>
    internal static class MailHelper
    {
        /// <summary>
        /// Shows send mail dialog with specified recipient
        /// </summary>
        /// <param name="_address">Recipient's email</param>
        public static void SendMail(string _address)
        {
            SendMail(_address, string.Empty, string.Empty);
            return;
        }

        /// <summary>
        /// Shows send mail dialog with specified recipient and subject
        /// </summary>
        /// <param name="_address">Recipient's email</param>
        /// <param name="_subject">Message subject</param>
        public static void SendMail(string _address, string _subject)
        {
            SendMail(_address, _subject, string.Empty);
            return;
        }

        /// <summary>
        /// Shows send mail dialog with specified recipient, subject and message text
        /// </summary>
        /// <param name="_address">Recipient's email</param>
        /// <param name="_subject">Message subject</param>
        /// <param name="_body">Message text</param>
        public static void SendMail(string _address, string _subject, string _body)
        {
            // Whitespace-only addresses are rejected as well as null, yet the exception type stays
            // ArgumentNullException for either case.
            if (string.IsNullOrWhiteSpace(_address))
            {
                throw new ArgumentNullException("_address");
            }
            // Subject and body may be empty but not null; the shorter overloads pass string.Empty
            // for whatever they omit.
            if (_subject == null)
            {
                throw new ArgumentNullException("_subject");
            }
            if (_body == null)
            {
                throw new ArgumentNullException("_body");
            }

            // Recipient, body and subject are all set before the dialog opens, so the compose
            // window shows them already filled in.
            MapiMailMessage mail = new MapiMailMessage();
            mail.Recipients.Add(_address);
            mail.Body = _body;
            mail.Subject = _subject;
            // The mail client's compose dialog opens for the user to edit and send; nothing is
            // sent from here.
            mail.ShowDialog();
        }
    }
}
