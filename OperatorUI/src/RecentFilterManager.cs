using System;
using System.Collections.Generic;
using UserProfile;

namespace OperatorUI
{
    /// <summary>
    /// Keeps up to five recently used filters, most recent first, in the list held by the user
    /// profile, so changes here show up in that profile list.
    /// </summary>
    public class RecentFilterManager
    {
        private List<RecentFilter> m_RecentFilters;

        private const int MAX_QUEUE_COUNT = 5;

        public RecentFilterManager()
        {
            // The list is shared by reference, not copied; Add and Remove edit the profile's list
            // directly.
            m_RecentFilters = UserProfileConfig.Instance.RecentFilters;
        }

        public void Add(Guid _FilterId, string _FilterName)
        {
            RecentFilter prevRecentFilter;

            //Search for existing Id. Remove it if there is such Id (to move on queue head then).
            if (Find(_FilterId, out prevRecentFilter))
            {
                // Removing the old entry first means a repeated Add moves the filter to the head
                // instead of storing it twice.
                m_RecentFilters.Remove(prevRecentFilter);
            }

            //Insert new RecentFilter on queue head.
            m_RecentFilters.Insert(0, new RecentFilter(_FilterId, _FilterName));

            //Check queue limit.
            if (m_RecentFilters.Count > MAX_QUEUE_COUNT)
            {
                // Only one entry is added per call, so dropping the single oldest item is enough
                // to stay within the limit.
                m_RecentFilters.RemoveAt(m_RecentFilters.Count - 1);
            }
        }

        /// <summary>
        /// Removing an unknown Id does nothing.
        /// </summary>
        public void Remove(Guid _FilterId)
        {
            RecentFilter prevRecentFilter;

            //Search for existing Id. Remove it if there is such Id.
            if (Find(_FilterId, out prevRecentFilter))
            {
                m_RecentFilters.Remove(prevRecentFilter);
            }
        }

        /// <summary>
        /// Matches on Id only; the name is not compared, so a renamed filter still counts as the
        /// same entry.
        /// </summary>
        private bool Find(Guid _FilterId, out RecentFilter _RecentFilter)
        {
            foreach (var _recentFilter in m_RecentFilters)
            {
                if (_recentFilter.Id == _FilterId)
                {
                    _RecentFilter = _recentFilter;
                    return true;
                }
            }

            _RecentFilter = null;
            return false;
        }
    }
}
