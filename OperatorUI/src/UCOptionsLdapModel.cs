/*
 * Holds editable LDAP directory-server settings for an options screen and writes the edits back
 * through ArDalc. Load reads the stored domains, keeping one snapshot and one cloned working copy
 * of each. The UI edits the working list through CurrentLdapServer, AddLdapServer and
 * DeleteLdapServer. Save then deletes the removed entries, inserts the new ones (Id -1) and
 * updates the entries that differ from their snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalc;
using Dalc.AR;
using RALMEFEN.SmartLogger2.LDAP_Provider;

namespace OperatorUI
{
    public class UCOptionsLdapModel
    {
        private ArDalc m_dalc;

        /// <summary>
        /// Snapshot of the stored state, used by Save to detect changes.
        /// </summary>
        private List<DirectoryServiceSettings> m_ldapOptionsOriginal;
        private List<DirectoryServiceSettings> m_ldapOptionsChanged;
        /// <summary>
        /// Entries removed since Load, deleted from storage by Save.
        /// </summary>
        private List<DirectoryServiceSettings> m_ldapOptionsDeleted;

        public UCOptionsLdapModel()
        {
            m_dalc = ArDalc.Instance;
            m_ldapOptionsOriginal = new List<DirectoryServiceSettings>();
            m_ldapOptionsChanged = new List<DirectoryServiceSettings>();
            m_ldapOptionsDeleted = new List<DirectoryServiceSettings>();

            // -1 means no server is selected.
            CurrentLdapServer = -1;
        }

        public DirectoryServiceSettings[] LdapOptions
        {
            get { return m_ldapOptionsChanged.ToArray(); }
        }

        public int CurrentLdapServer
        {
            get;
            set;
        }

        public void DeleteLdapServer()
        {
            // Throws if CurrentLdapServer is not a valid index into the working list.
            var ldap = m_ldapOptionsChanged[CurrentLdapServer];
            m_ldapOptionsChanged.RemoveAt(CurrentLdapServer);
            // When the last entry is removed, the selection moves back one; removing the only
            // entry leaves it at -1.
            if (CurrentLdapServer >= m_ldapOptionsChanged.Count)
            {
                CurrentLdapServer = CurrentLdapServer - 1;
            }
            m_ldapOptionsDeleted.Add(ldap);
        }

        public void AddLdapServer()
        {
            var newLdap = new DirectoryServiceSettings();

            // Id -1 marks the entry as not yet stored, which Save uses to choose insert over
            // update.
            newLdap.Id = -1;
            newLdap.ServerPort = 389;
            newLdap.ServerType = DirectoryServiceType.OpenDJ;
            // The name uses the count before the add, so with two entries the new one is "Domain
            // 2".
            newLdap.DomainName = "Domain " + m_ldapOptionsChanged.Count;

            m_ldapOptionsChanged.Add(newLdap);
            // Selects the newly added entry.
            CurrentLdapServer = m_ldapOptionsChanged.Count - 1;
        }

        public void Load()
        {
            m_ldapOptionsOriginal.Clear();
            m_ldapOptionsChanged.Clear();
            m_ldapOptionsDeleted.Clear();

            var ldaps = m_dalc.GetLdapDomainList();

            foreach (var ldapDomain in ldaps)
            {
                var ldap = DirectoryServiceSettings.LoadFromXML(ldapDomain.Settings);
                ldap.Id = ldapDomain.Id;

                m_ldapOptionsOriginal.Add(ldap);
                // Edits go to the clone, so the snapshot keeps the loaded values for comparison.
                m_ldapOptionsChanged.Add((DirectoryServiceSettings)ldap.Clone());
            }
        }

        public void Save()
        {
            foreach (var ldap in m_ldapOptionsDeleted)
            {
                m_dalc.DeleteLdapDomain(ldap.Id);
            }

            foreach (var ldap in m_ldapOptionsChanged)
            {
                // new ldap
                if (ldap.Id == -1)
                {
                    LdapDomain newLdapDomain = new LdapDomain
                    {
                        Name = ldap.DomainName,
                        Settings = ldap.SaveToXML(),
                    };
                    // Writes the storage-assigned Id back to the entry so a later Save updates it
                    // instead of inserting it again.
                    newLdapDomain.Id = m_dalc.AddLdapDomain(newLdapDomain);
                    ldap.Id = newLdapDomain.Id;
                    // Adds a snapshot so the next Save has an original to compare against.
                    m_ldapOptionsOriginal.Add((DirectoryServiceSettings)ldap.Clone());
                }
                else
                {
                    // Only stored entries reach here, and each has a matching original from Load
                    // or from an earlier Save.
                    var origLdapDomain = m_ldapOptionsOriginal.FirstOrDefault(x => x.Id == ldap.Id);
                    // Update is sent only when Equals reports a difference from the snapshot.
                    if (!ldap.Equals(origLdapDomain))
                    {
                        ldap.SaveToXML();
                        m_dalc.UpdateLdapDomain(new LdapDomain
                        {
                            Id = ldap.Id,
                            Name = ldap.DomainName,
                            Settings = ldap.SaveToXML(),
                        });
                    }
                }
            }
        }

        public void CheckConnection()
        {
            // Uses the selected entry's current, possibly unsaved, settings.
            var ds = m_ldapOptionsChanged[CurrentLdapServer];

            var dsProviderFactory = new  DirectoryServiceProviderFactory();
            var dsProvider = dsProviderFactory.CreateProvider(ds.SaveToXML());

            // The result is discarded, so the check succeeds when GetGroups returns; any exception
            // it throws reaches the caller.
            dsProvider.GetGroups();
        }
    }
}
