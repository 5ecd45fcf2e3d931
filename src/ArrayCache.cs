using System;
using System.Collections;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for ArrayCache.
	/// </summary>
	public abstract class ArrayCache
	{
		#region FIELDS

		// cache  - can support more than one different cache at same time 
		//      But only last accessed cache stays valid.
		private bool m_cacheValid = false;				// cache is empty when first instantiated
		/// <summary>
		/// Checked with "&gt;=" against m_cacheTime, so a zero limit makes every read refill the
		/// cache.
		/// </summary>
		private TimeSpan m_cacheAgeLimit = new TimeSpan(0,0,10);	// cache is automatically invalid after 10 sec
		private ArrayList m_cacheArrayList;
		private object m_cacheLock = new object();
		private DateTime m_cacheTime = System.DateTime.Now;

		#endregion

		#region PROPERTIES
		public TimeSpan CacheAgeLimit
		{
			get { return m_cacheAgeLimit;}
			set { m_cacheAgeLimit = value; }
		}

		public DateTime CacheTime
		{
			get { return m_cacheTime; }
		}

		public bool CacheValid
		{
			get 
			{
                bool ret;
				lock (m_cacheLock)
                {
                    // Reads and may clear m_cacheValid, so it shares the lock that
                    // GetCacheArrayList refills under.
                    ret = CacheValidCheckWithNoLock;
                }
                return ret;
			}
		}

        /// <summary>
        /// Callers must already hold m_cacheLock; this getter flips m_cacheValid to false once the
        /// age limit is reached.
        /// </summary>
        private bool CacheValidCheckWithNoLock
        {
            get
            {
                if (m_cacheValid)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan span = now - m_cacheTime;
                    if (span >= m_cacheAgeLimit)
                    {
                        m_cacheValid = false;
                    }
                }
                return m_cacheValid;
            }
        }

		#endregion

		#region METHODS
		public void InvalidateCache()
		{
			// Waits for a refill in progress, so the refill cannot mark the cache valid again.
			lock (m_cacheLock)
			{
				m_cacheValid = false;
			}
		}

		/// <summary>
		/// Returns a new shallow copy each call, so callers can change the list without touching
		/// the cache, but the elements are shared.
		/// </summary>
		public ArrayList GetCacheArrayList()
		{
			ArrayList ret;
			lock (m_cacheLock)
			{
				if (!CacheValidCheckWithNoLock)
				{
					// FillCache runs inside the lock, so concurrent callers wait for one refill
					// instead of each starting discovery.
					m_cacheArrayList = this.FillCache();
					m_cacheTime = System.DateTime.Now;
					m_cacheValid = true;
				}
				ret = new ArrayList(m_cacheArrayList.Count);
				foreach (object o in m_cacheArrayList)
				{
					ret.Add(o);
				}
			}
			return ret;
		}

		public abstract ArrayList FillCache();

		#endregion
	}
}
