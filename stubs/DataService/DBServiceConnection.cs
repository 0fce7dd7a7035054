// Stand-in for the DataService client's connection profiles (DataService.DBServiceConnection, ConnectionItem):
// the DataService hosts this user can connect to, kept in a small per-user file, one profile a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataService
{
    /// <summary>
    /// One connection profile: the DataService host name and whether it is the default one.
    /// </summary>
    public class ConnectionItem
    {
        public ConnectionItem(string _name, bool _isDefault)
        {
            Name = _name;
            IsDefault = _isDefault;
        }

        public string Name { get; private set; }
        public bool IsDefault { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class DBServiceConnection
    {
        /// <summary>
        /// Host of the profile a user has before saving any: this machine.
        /// </summary>
        public const string LocalHost = "localhost";
        private const string DefaultMark = "*";

        private static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                    "DataService", "Connections.txt");
            }
        }

        /// <summary>
        /// All profiles of this user; with no file yet, the one default profile of this machine.
        /// </summary>
        public static List<ConnectionItem> LoadAll()
        {
            if (!File.Exists(FilePath))
                return new List<ConnectionItem> { new ConnectionItem(LocalHost, true) };

            return File.ReadAllLines(FilePath)
                       .Where(x => x.Trim().Length > 0)
                       .Select(x => x.StartsWith(DefaultMark)
                                        ? new ConnectionItem(x.Substring(DefaultMark.Length).Trim(), true)
                                        : new ConnectionItem(x.Trim(), false))
                       .ToList();
        }

        /// <summary>
        /// The profile marked as default, else the first one, else null.
        /// </summary>
        public static ConnectionItem LoadDefault()
        {
            var all = LoadAll();
            return all.FirstOrDefault(x => x.IsDefault) ?? all.FirstOrDefault();
        }

        /// <summary>
        /// Makes _item the default profile (adding it when new) and saves the profiles.
        /// </summary>
        public static void UpdateDefault(ConnectionItem _item)
        {
            var all = LoadAll().Where(x => !string.Equals(x.Name, _item.Name, StringComparison.OrdinalIgnoreCase)).ToList();
            all.ForEach(x => x.IsDefault = false);
            all.Insert(0, new ConnectionItem(_item.Name, true));

            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, all.Select(x => (x.IsDefault ? DefaultMark : "") + x.Name));
        }
    }
}
