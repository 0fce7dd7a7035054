/*
 * Caches operators loaded through ChannelsDalc in three forms: a list, a dictionary by Id and a
 * dictionary by phone address. Refresh rebuilds all three together inside one Locker scope.
 * OperatorsList, Count and FindByPhoneAddress reload lazily when nothing is loaded yet, when the
 * three-minute interval has elapsed, or when OnRefresh has set the force flag. The Id indexer only
 * reads what is already loaded and returns null before the first load.
 */
using System;
using System.Collections.Generic;
using DomainModel;
using MMiscLib;
using RALMEFEN.Utils;
using System.Linq;

namespace ChannelManager
{
    /// <summary>
    /// Represent a collection of operators.
    /// </summary>
    public class OperatorsCache
    {

        private object m_syncRoot = new LockerObject("OperatorsCacheSyncRoot");
        private TimeInterval m_refreshInterval = new TimeInterval(new TimeSpan(0, 3, 0));
        /// <summary>
        /// Set by OnRefresh and cleared at the start of Refresh, so one request causes one forced
        /// reload even if that load fails.
        /// </summary>
        private bool m_ForceUpdate;

        /// <summary>
        /// Gets the Operator by its id or null.
        /// </summary>
        public Operator this[Guid _id]
        {
            get {
                using (new Locker(m_syncRoot)) {
                    Operator op = null;
                    if (m_operators != null)
                        m_operators.TryGetValue(_id, out op);
                    return op;
                }
            }
        }

        /// <summary>
        /// Gets the operators count.
        /// </summary>
        public int Count
        {
            get
            {
                using (new Locker(m_syncRoot))
                {
                    // Goes through Operators, so reading the count can trigger a reload; it is 0
                    // when loading has never succeeded.
                    var ops = this.Operators;
                    return ops != null ? ops.Count : 0;
                }
            }
        }

        /// <summary>
        /// Gets the operators list.
        /// </summary>
        public List<Operator> OperatorsList
        {
            get
            {
                using (new Locker(m_syncRoot))
                    if (m_operatorsList == null || m_refreshInterval.IsElapsed || m_ForceUpdate)
                        this.Refresh();

                return m_operatorsList;
            }
        }

        // fields /////////////////////////////
        private List<Operator> m_operatorsList;
        private Dictionary<Guid, Operator> m_operators;
        private Dictionary<string, Operator> m_phonesCache;

        private Dictionary<Guid, Operator> Operators
        {
            get {
                using (new Locker(m_syncRoot)){
                    if (m_operators == null || m_refreshInterval.IsElapsed || m_ForceUpdate)
                        Refresh();                
                }
                return m_operators;
            }
        }

        public void OnRefresh()
        {
            using (new Locker(m_syncRoot))
            {
                // Only marks the cache; the reload itself happens on the next access that checks
                // the flag.
                m_ForceUpdate = true;
                m_refreshInterval.Update();
                Log.Instance.Debug("OperatorsCache.OnRefresh: Operators cache refresh initiated");
            }
        }
        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        private void Refresh()
        {
            DateTime dtStart;
            using (new Locker(m_syncRoot))
            {
                dtStart = DateTime.Now;
                try
                {
                    // Cleared before loading, so a failed load is not retried on every access
                    // while old data is present; with nothing loaded yet, the null check still
                    // retries.
                    this.m_ForceUpdate = false;
                    m_operatorsList = ChannelsDalc.Instance.GetOperatorsModel(true);
                    Log.Instance.Debug("OperatorsCache.Refresh: Readed {0} operators from database", m_operatorsList.Count);
                    // ToDictionary throws on a duplicate Id, and the catch logs it. By then
                    // m_operatorsList already holds the new list, while m_operators and
                    // m_phonesCache keep their earlier contents.
                    m_operators = m_operatorsList.ToDictionary(x => x.Id);
                    m_phonesCache = new Dictionary<string, Operator>(m_operators.Count);
                    foreach (var op in m_operators.Values)
                        if (op.Phone != null)
                            m_phonesCache[op.Phone.Address] = op;
                    Log.Instance.Debug("OperatorCacheRefreshTime: {0}ms", (DateTime.Now - dtStart).TotalMilliseconds);
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("Unable to refresh operators list. Time: {0}ms", (DateTime.Now - dtStart).TotalMilliseconds);
                }
            }

        }

        public Operator FindByPhoneAddress(string _phoneAddress)
        {
            Operator op = null;
            // Null or empty addresses return null without loading; otherwise reading Operators
            // triggers a lazy reload, if one is due, before the phone dictionary is consulted.
            if (!string.IsNullOrEmpty(_phoneAddress) && Operators != null)
            {
                using (new Locker(m_syncRoot))
                   if (m_phonesCache != null)
                       m_phonesCache.TryGetValue(_phoneAddress, out op);
            }
            return op;
        }
    }

}
