// Stand-in for the DataService server's session user (DataService.UserInfo): who opens the session and with which
// session tag (client.admin, client.lite, client.noHasp) the licence is asked for.
using System;

namespace DataService
{
    public class UserInfo
    {
        /// <summary>The client module that opens the session.</summary>
        public Enum Name { get; set; }
        public string Password { get; set; }
        /// <summary>Session tag, the kind of licence the session asks for.</summary>
        public string Tag { get; set; }
        public Guid Id { get; set; }
    }
}
