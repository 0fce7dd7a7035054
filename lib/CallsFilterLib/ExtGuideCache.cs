/*
 * Keeps one process-wide copy of the external guides and their values, loaded lazily from
 * ExternalGuideDALC on first use and reloaded on Refresh. Every public member takes the same lock
 * and calls Load first. Readers therefore never see a half-built pair of list and dictionary.
 * Single values are found by ExtGuideDataId through the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalc;
using Dalc.ExternalGuide;

namespace CallsFilterLib.ExtGuide
{
    /// <summary>
    /// Внешние справочники и их значения, прочитанные из базы при первом обращении и по Refresh
    /// </summary>
    public class ExtGuideCache
    {
        private static readonly ExtGuideCache m_instance = new ExtGuideCache();
        private readonly object m_locker = new object();
        private List<ExternalGuide> m_guides;
        private Dictionary<Guid, ExternalGuideData> m_data;

        public static ExtGuideCache Instance
        {
            get { return m_instance; }
        }

        public IEnumerable<ExternalGuide> ExternalGuides
        {
            get
            {
                lock (m_locker)
                {
                    Load();
                    // A copy is returned so callers can enumerate it outside the lock while
                    // Refresh replaces the cached list.
                    return m_guides.ToList();
                }
            }
        }

        /// <summary>
        /// Значение справочника или null, если его нет
        /// </summary>
        public ExternalGuideData GetGuideData(Guid _extGuideDataId)
        {
            lock (m_locker)
            {
                Load();
                ExternalGuideData data;
                return m_data.TryGetValue(_extGuideDataId, out data) ? data : null;
            }
        }

        /// <summary>
        /// Перечитывает справочники из базы
        /// </summary>
        public void Refresh()
        {
            lock (m_locker)
            {
                // Clearing m_guides is what makes Load read again; the old m_data stays until the
                // new dictionary replaces it.
                m_guides = null;
                Load();
            }
        }

        private void Load()
        {
            // m_guides doubles as the loaded flag. If GetGuidesData throws, or ToDictionary throws
            // on a repeated ExtGuideDataId, it stays null and the next call tries again.
            if (m_guides != null)
                return;
            List<ExternalGuide> guides;
            m_data = ExternalGuideDALC.Instance.GetGuidesData(out guides).ToDictionary(x => x.ExtGuideDataId);
            m_guides = guides;
        }
    }
}
