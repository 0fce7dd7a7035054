/*
 * Keeps an in-memory cache of VIP clients, indexed by id and by the trailing characters of each
 * phone, loaded from VIPDALC. Update passes the last known version to the data layer and rebuilds
 * the indexes only when that version changes. UpdateVIPs refreshes on demand. The thread started
 * by StartAutoUpdate refreshes once at start and then whenever the period has passed. Both paths
 * share m_syncUpdate and the timer, so a manual refresh also postpones the next automatic one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALMEFEN.Utils;
using Dalc.VIP;

namespace VIPCommon
{
	public class VIPList
	{
		private const int ThreadTimeoutSleep = 1000;
		private static VIPList m_VIPList;
		private static object m_syncSingletone = new object();
		private static object m_syncUpdate = new object();
		/// <summary>
		/// The refresh period in milliseconds.
		/// </summary>
		private volatile int m_updatePeriod;
		private volatile int m_PatternLength = 10;
		/// <summary>
		/// Version of the loaded data; -1 until the first load.
		/// </summary>
		private long m_currentVipListVersion = -1;
        private List<VIPInfo> m_vipsInfo = new List<VIPInfo>();

	    public List<VIPInfo> VIPsInfo
	    {
	        get { return m_vipsInfo; }
	    }

        /// <summary>
        /// Replaced as a whole on each rebuild, never edited, so the indexers take a local
        /// reference and read one consistent dictionary.
        /// </summary>
        private volatile Dictionary<string, VIPInfo> m_NumberVips = new Dictionary<string, VIPInfo>();
        private volatile Dictionary<Guid, VIPInfo> m_GuidVips = new Dictionary<Guid, VIPInfo>();
		private readonly TimeInterval m_VipsUpdateTimer = new TimeInterval();

		private ThreadClass m_UpdateVipListThread;
        /// <summary>
        /// Double-checked lock so that concurrent first calls still create only one instance.
        /// </summary>
        public static VIPList Instance
        {
            get
            {
                if (m_VIPList == null)
                {
                    lock (m_syncSingletone)
                    {
                        if (m_VIPList == null)
                        {
                            m_VIPList = new VIPList();
                        }
                    }

                }
                return m_VIPList;
            }
        }

        public Dictionary<string, VIPInfo> NumberVips
        {
            get { return m_NumberVips; }
        }

	    public Dictionary<Guid, VIPInfo> GuidVips
	    {
            get { return m_GuidVips; }
	    }

		public VIPInfo this[Guid vipId]
		{
			get
			{
				if (vipId == Guid.Empty) return null;
                var snapshot = m_GuidVips;
                if (snapshot == null || snapshot.Count == 0) return null;
			    if (snapshot.ContainsKey(vipId))
			    {
			        return snapshot[vipId];
			    }
				return null;
			}
		}
        /// <summary>
        /// Looks up by the last PatternLength characters, e.g. with 10, "+79161234567" becomes
        /// "9161234567"; numbers sharing that ending map to one entry.
        /// </summary>
        public VIPInfo this[string phoneNumber]
		{
			get
			{
				if (string.IsNullOrWhiteSpace(phoneNumber)) return null;
                var snapshot = m_NumberVips;
                if (snapshot == null || snapshot.Count == 0) return null;
                phoneNumber = VipHelper.GetPatternPhone(phoneNumber, m_PatternLength);
			    if (snapshot.ContainsKey(phoneNumber))
			    {
			        return snapshot[phoneNumber];
			    }
				return null;
			}
		}
		public int PatternLength
		{
			get
			{
			    return m_PatternLength;
			}
		}

		/// <summary>
		/// The thread is only created here; it runs once StartAutoUpdate is called.
		/// </summary>
		private VIPList()
		{
            m_UpdateVipListThread = new ThreadClass(UpdateVipListFunc);
			m_UpdateVipListThread.Name = "UpdateVips";
		}

		public void UpdateVIPs()
		{
			 lock (m_syncUpdate)
			 {
				 Update();
                  m_VipsUpdateTimer.Update();
			 }
		}

        /// <summary>
        /// Finds a candidate by the number's ending, then accepts it only if one of its phones
        /// equals the full number ignoring case, which rejects numbers that merely share the
        /// ending.
        /// </summary>
        public VIPInfo GetVIPByFullPhoneNumber(string fullNumber)
		{
			if (string.IsNullOrWhiteSpace(fullNumber)) return null;
            var vip = this[fullNumber];
			if (vip != null)
			{
				foreach (VIPPhone phone in vip.Phones)
				{
                    if (phone.Number.Equals(fullNumber, StringComparison.CurrentCultureIgnoreCase)) return vip;
				}
			}
			return null;
		}

		private void Update()
		{
		    var lastVipListVersion = m_currentVipListVersion;
		    // lastVipListVersion is passed by ref, and the data layer may change it; the
		    // collections are rebuilt only when it differs from the stored version.
		    var allVIPs = VIPDALC.Instance.GetAllVIPs(ref lastVipListVersion);
		    if (m_currentVipListVersion != lastVipListVersion)
		    {
		        UpdateAllCollection(allVIPs);
		        m_currentVipListVersion = lastVipListVersion;
		    }
		    m_PatternLength = VIPDALC.Instance.GetVIPPatternLength();
		}

        /// <summary>
        /// m_vipsInfo keeps only VIPs with IsActual, while the id and phone indexes include every
        /// VIP returned. When two VIPs share a search pattern, the one enumerated later wins. New
        /// collections are built first and then assigned.
        /// </summary>
        private void UpdateAllCollection(Dictionary<Guid, VIPInfo> actualList)
        {
            var actualVipList = new List<VIPInfo>(actualList.Values.Where(x=>x.IsActual));
            var numberVips = new Dictionary<string, VIPInfo>();

            foreach (var vip in actualList.Values)
                foreach (var phone in vip.Phones)
                    numberVips[phone.NumberCutSearchPattern] = vip;
            m_vipsInfo = actualVipList;
            m_GuidVips = actualList;
            m_NumberVips = numberVips;
		}

		        //Запуск потока обновления вип-списка
        public void StartAutoUpdate(int checkUpdatePeriod = 60 * 1000)
		{
			m_updatePeriod = checkUpdatePeriod;
			m_UpdateVipListThread.Start();
		}
        //Остановка потока обновления вип-списка
		public void StopAutoUpdate()
		{
			if (m_UpdateVipListThread.IsActive) m_UpdateVipListThread.Stop();
		}
		//Функция выполняемаая в отдельном потоке
		private void UpdateVipListFunc()
		{
			Log.Instance.Debug("VIPList.UpdateVipListFunc: Update VipList thread is started.");
			try { UpdateVIPs(); }
			catch (System.Threading.ThreadAbortException)
			{ throw; }
			catch (Exception ex) { Log.Instance.Exception(ex).Error("VIPList.UpdateVipListFunc() Can't update vip collection! "); }
			// Polls every ThreadTimeoutSleep; CheckNeedUpdate decides whether the period has
			// passed.
			while (m_UpdateVipListThread.NeedWork)
			{
				//Проверим не нужно ли обновить коллекцию
				CheckNeedUpdate();
				m_UpdateVipListThread.Sleep(ThreadTimeoutSleep);
			}
			Log.Instance.Debug("VIPList.UpdateVipListFunc: Update VipList thread is exiting.");
		}
		private void CheckNeedUpdate()
		{
			lock (m_syncUpdate)
			{
				// With the default 60000 ms period and a 1000 ms sleep, an update runs on about
				// every sixtieth wake-up.
				if (m_VipsUpdateTimer.Elapsed < m_updatePeriod) return;
				try
				{
					Update();
				}
                catch (System.Threading.ThreadAbortException)
                { throw; }
				catch (Exception ex) { Log.Instance.Exception(ex).Error("VIPList.CheckNeedUpdate() Can't update vip collection! "); }
				finally
				{
					//может все равно обновим таймстамп дабы с разной периодичностью не обновлялись
					m_VipsUpdateTimer.Update();
				}
			}
		}

	}
}
