/*
 * Holds the LDAP import options and converts them to and from XML text with XmlSerializer.
 * Serialize writes the public read-write properties. Deserialize reads them back and falls back to
 * a fresh default instance whenever reading fails. The static search constants are not part of the
 * XML, because XmlSerializer handles only instance members.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ArGui
{
    [Serializable]
    public class LdapImportSettings
    {
        /// <summary>
        /// Url and domain start empty, the search string null and the group flag false; a failed
        /// Deserialize yields exactly these values.
        /// </summary>
        private string ldapUrl = "";
        private string domain = "";
        private string userSearchString;
        private bool userSearchGroups;
        public static readonly int SearcherPageSize = 1000;
        public static string PropNameUser = "sAMAccountName";
        public static string PropSid = "objectSid";

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the instance it
        /// fills.
        /// </summary>
        public LdapImportSettings()
        {
        }

        public string LdapUrl
        {
            get
            {
                return ldapUrl;
            }
            set
            {
                ldapUrl = value;
            }
        }
        public string Domain
        {
            get
            {
                return domain;
            }
            set
            {
                domain = value;
            }
        }

        public string UserSearchString
        {
            get
            {
                return userSearchString;
            }
            set
            {
                userSearchString = value;
            }
        }

        public bool UserSearchGroups
        {
            get
            {
                return userSearchGroups;
            }
            set
            {
                userSearchGroups = value;
            }
        }

        public static string Serialize(LdapImportSettings settings)
        {
            // Through a StringWriter the XML declaration that XmlSerializer writes names utf-16 as
            // the encoding.
            using (StringWriter writer = new StringWriter())
            {
                XmlSerializer currSerializer = new XmlSerializer(typeof(LdapImportSettings));

                currSerializer.Serialize(writer, settings);

                return writer.ToString();
            }
        }
        public static LdapImportSettings Deserialize(string xml)
        {
            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(reader);
                    // With DTD processing prohibited, input containing a DOCTYPE throws and ends
                    // in the default instance below.
                    xmlReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

                    XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(LdapImportSettings));

                    return deserializer.Deserialize(xmlReader) as LdapImportSettings;
                }
            }
            catch (Exception)
            {
            }

            // Reached after any exception, including null input, which the StringReader
            // constructor rejects.
            return new LdapImportSettings();
        }
    }
}
