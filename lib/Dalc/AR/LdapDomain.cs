using System;

namespace Dalc.AR
{
    /// <summary>
    /// Домен LDAP: имя и настройки подключения (XML DirectoryServiceSettings) ([Rights].[LdapDomain])
    /// </summary>
    [Serializable]
    public class LdapDomain
    {
        public int Id;
        public string Name { get; set; }
        public string Settings;
    }
}
