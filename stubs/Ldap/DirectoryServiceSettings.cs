// Stand-in for the LDAP provider's connection settings (RALMEFEN.SmartLogger2.LDAP_Provider.DirectoryServiceSettings):
// one directory server, kept as XML in the database by the options page.
using System;
using System.IO;
using System.Xml.Serialization;

namespace RALMEFEN.SmartLogger2.LDAP_Provider
{
    /// <summary>
    /// Holds one directory server's connection settings. They round-trip through XmlSerializer as
    /// XML, are copied shallowly by Clone and compared field by field, and their hash comes from Id
    /// and DomainName only.
    /// </summary>
    public enum DirectoryServiceType
    {
        ActiveDirectory,
        OpenDJ
    }

    [Serializable]
    public class DirectoryServiceSettings : ICloneable
    {
        public int Id { get; set; }
        public string DomainName { get; set; }
        public string ServerName { get; set; }
        public int ServerPort { get; set; }
        public DirectoryServiceType ServerType { get; set; }
        public string BaseDN { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        private static readonly XmlSerializer m_Serializer = new XmlSerializer(typeof(DirectoryServiceSettings));

        public static DirectoryServiceSettings LoadFromXML(string _xml)
        {
            using (var reader = new StringReader(_xml))
                return (DirectoryServiceSettings)m_Serializer.Deserialize(reader);
        }

        public string SaveToXML()
        {
            using (var writer = new StringWriter())
            {
                m_Serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            var other = obj as DirectoryServiceSettings;
            return other != null && Id == other.Id && DomainName == other.DomainName && ServerName == other.ServerName && ServerPort == other.ServerPort &&
                   ServerType == other.ServerType && BaseDN == other.BaseDN && UserName == other.UserName && Password == other.Password;
        }

        public override int GetHashCode()
        {
            return Id ^ (DomainName ?? string.Empty).GetHashCode();
        }
    }
}
