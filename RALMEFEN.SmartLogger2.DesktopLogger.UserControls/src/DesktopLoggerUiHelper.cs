/*
 * Builds and caches a lookup from application id to application, with each application's group
 * replaced by the matching entry from the data service's group list, or by a shared default group
 * when it has none. The cache lives in static fields and is rebuilt at most once per MaxLifeTime
 * window. Calls within the window get the same dictionary instance. The class also exposes the
 * default group's name and color and a reflection-based factory for progress workers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls
{
    public static class DesktopLoggerUiHelper
    {
        static readonly string m_nameForDefaultGroup = NetUIResources.ResStringLoader.LoadString("UCApplicationGroups_Group_AllApplications");

        private static readonly TimeSpan MaxLifeTime = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Read each time the cache is rebuilt, so a change reaches the default group only after
        /// the current cache expires.
        /// </summary>
        public static System.Drawing.Color ColorForDefaultGroup
        {
            get { return Properties.Settings.Default.ColorForDefaultGroup; }
            set { Properties.Settings.Default.ColorForDefaultGroup = value; }
        }

        public static string NameForDefaultGroup
        {
            get { return m_nameForDefaultGroup; }
        }

        static System.DateTime m_timeStamp;
        static Dictionary<int, Application> m_cachedDictionary;

        public static Dictionary<int, Application> ApplicationGroups()
        {
            // m_timeStamp starts at DateTime.MinValue, so the first call always falls through and
            // loads the data.
            if ((System.DateTime.Now.Subtract(m_timeStamp) < MaxLifeTime))
            {
                return m_cachedDictionary;
            }

            var dalc = new DesktopLoggerDataServiceDalc();
            var applicationGroups = dalc.GetApplicationGroups();
            var applications = dalc.GetApplications();


            var newApplicationGroups = new Dictionary<int, Application>();

            var defautlGroup = new ApplicationGroup()
            {
                ApplicationGroupId = -1,
                Name = NameForDefaultGroup,
                GroupColor = ColorForDefaultGroup
            };

            foreach (var application in applications)
            {
                // Single throws unless exactly one group has the matching id. Applications without
                // a group all share one default instance with id -1.
                application.Group = application.Group != null
                    ? applicationGroups.Single(s => s.ApplicationGroupId.Equals(application.Group.ApplicationGroupId))
                    : defautlGroup;

                // A repeated ApplicationId overwrites the earlier entry.
                newApplicationGroups[application.ApplicationId] = application;
            }
            m_cachedDictionary = newApplicationGroups;
            m_timeStamp = System.DateTime.Now;

            return m_cachedDictionary;
        }

        /// <summary>
        /// Activator picks the constructor of type that matches args, and the cast throws if the
        /// created object is not a T.
        /// </summary>
        public static T GetInstanceOfProgressWorker<T>(Type type, params object[] args)
        {
            return (T) Activator.CreateInstance(type, args);
        }
    }
}
