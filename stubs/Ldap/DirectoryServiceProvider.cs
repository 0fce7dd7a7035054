// Stand-in for the LDAP / Active Directory provider (RALMEFEN.SmartLogger2.LDAP_Provider.DirectoryServiceProviderFactory and
// its providers). There is no directory server here: the provider answers from a small directory file,
// ldap/<DomainName>.xml beside the program (or the file the settings' ServerName names), of the form
//   <directory><group name="Operators"/><user name="ivanov" password="secret"><member group="Operators"/></user></directory>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RALMEFEN.SmartLogger2.LDAP_Provider
{
    /// <summary>
    /// A factory turns settings XML into a provider that reloads the domain's directory file for
    /// every question and matches user names ignoring case. A missing file throws
    /// InvalidOperationException, and an unknown user gives false or an empty group list.
    /// </summary>
    public interface IDirectoryServiceProvider
    {
        bool ValidateCredentials(string _userName, string _password);
        bool IsUserExisting(string _userName);
        IEnumerable<string> GetUserGroups(string _userName);
        IEnumerable<string> GetGroups();
        IEnumerable<string> GetUsers();
    }

    public class DirectoryServiceProviderFactory
    {
        public IDirectoryServiceProvider CreateProvider(string _settingsXml)
        {
            return new DirectoryFileProvider(DirectoryServiceSettings.LoadFromXML(_settingsXml));
        }
    }

    /// <summary>
    /// The directory of one domain, read from its file on each question.
    /// </summary>
    internal class DirectoryFileProvider : IDirectoryServiceProvider
    {
        private readonly DirectoryServiceSettings m_Settings;

        public DirectoryFileProvider(DirectoryServiceSettings _settings)
        {
            m_Settings = _settings;
        }

        public static string GetDirectoryPath(DirectoryServiceSettings _settings)
        {
            if (!string.IsNullOrEmpty(_settings.ServerName) && File.Exists(_settings.ServerName))
                return _settings.ServerName;
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldap", _settings.DomainName + ".xml");
        }

        private XElement Load()
        {
            string path = GetDirectoryPath(m_Settings);
            if (!File.Exists(path))
                throw new InvalidOperationException(string.Format("The directory server of domain {0} cannot be reached", m_Settings.DomainName));
            return XElement.Load(path);
        }

        private XElement FindUser(string _userName)
        {
            return Load().Elements("user").FirstOrDefault(x => string.Equals((string)x.Attribute("name"), _userName, StringComparison.OrdinalIgnoreCase));
        }

        public bool ValidateCredentials(string _userName, string _password)
        {
            XElement user = FindUser(_userName);
            return user != null && (string)user.Attribute("password") == _password;
        }

        public bool IsUserExisting(string _userName)
        {
            return FindUser(_userName) != null;
        }

        public IEnumerable<string> GetUserGroups(string _userName)
        {
            XElement user = FindUser(_userName);
            return user == null ? new string[0] : user.Elements("member").Select(x => (string)x.Attribute("group")).ToArray();
        }

        public IEnumerable<string> GetGroups()
        {
            return Load().Elements("group").Select(x => (string)x.Attribute("name")).ToArray();
        }

        public IEnumerable<string> GetUsers()
        {
            return Load().Elements("user").Select(x => (string)x.Attribute("name")).ToArray();
        }
    }
}
