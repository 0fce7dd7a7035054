using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MMiscLib.MAPI
{
    /// <summary>
    /// A mail message handed to the user's mail client, which opens it in its compose window for
    /// the user to edit and send. The hand-off is a mailto: address, which every mail client takes.
    /// </summary>
    public class MapiMailMessage
    {
        public List<string> Recipients { get; private set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public MapiMailMessage()
        {
            Recipients = new List<string>();
            Subject = string.Empty;
            Body = string.Empty;
        }

        public void ShowDialog()
        {
            Process.Start(MailtoUri());
        }

        private string MailtoUri()
        {
            return string.Format("mailto:{0}?subject={1}&body={2}",
                string.Join(",", Recipients.Select(Uri.EscapeDataString)),
                Uri.EscapeDataString(Subject ?? string.Empty), Uri.EscapeDataString(Body ?? string.Empty));
        }
    }
}
