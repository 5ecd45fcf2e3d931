using System;
using System.Collections;
using System.Net.NetworkInformation;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Discovers LXI servers on the local network and caches the results.
	/// </summary>
	public class LXIServers : ArrayCache
	{
		protected LXIServerDiscovery	 m_discoveryProvider;
		protected HostNameProvider		 m_hostnameProvider;
		protected MacAddressProvider	 m_macAddressProvider;

		protected LXIServers()
		{
			m_ipAddressEXArray = new IPAddressEX[] {};
		}
		public static LXIServers CreateInstance()
		{
			LXIServers lxiServers = new LXIServers();
			lxiServers.m_discoveryProvider = new BothDiscovery();
            lxiServers.m_hostnameProvider = new LookupHostName();           // lookup each hostname when discovered.
            lxiServers.m_macAddressProvider = new LookupMacAddress();
			return lxiServers;
		}

		/// <summary>
		/// Returns an empty list when there is no discovery provider.
		/// </summary>
		public override ArrayList FillCache()
		{
			// first get a list of devices
			IPAddressEX[] ipAddressEXArray = new IPAddressEX[] {};
			if (m_discoveryProvider != null)
			{
				// find the local servers
				ipAddressEXArray = m_discoveryProvider.GetLocalServers();
			}

			// convert into array list
			ArrayList ret = new ArrayList(ipAddressEXArray.Length);
			for (int index=0; index < ipAddressEXArray.Length; index++)
			{
				ret.Add(ipAddressEXArray[index]);
			}

			return ret;
		}

		/// <summary>
		/// Forces a fresh discovery; the value read is discarded.
		/// </summary>
		public void Discover()
		{
			this.InvalidateCache();
			_ = this.LocalServers;
		}

		public bool IsLookupHostNamesComplete()
		{
			return true;
		}

		private bool m_lookupHostname = false;
		private IPAddressEX[] m_ipAddressEXArray;

		/// <summary>
		/// Every read repeats MAC lookups for all entries, even on a cache hit, and hostname
		/// lookups only when LookupHostNames is set.
		/// </summary>
		public IPAddressEX[] LocalServers
		{
			get
			{
				if (!this.CacheValid)
				{
					ArrayList list = this.GetCacheArrayList();
					// Refreshed only when the cache has expired; otherwise the array from the last
					// fill is reused with its entries updated in place.
					m_ipAddressEXArray = (IPAddressEX[])list.ToArray(typeof(IPAddressEX));
				}

				// if mac address provider is not null,
                // call GetMacAddresses(array) to loop through the current addresses
                // and get the mac address of each.
				if (m_macAddressProvider != null)
				{
					m_macAddressProvider.GetMacAddresses(m_ipAddressEXArray);
				}

				if (m_lookupHostname && m_hostnameProvider!=null)
				{
					m_hostnameProvider.GetHostNames(m_ipAddressEXArray);
				}

				return m_ipAddressEXArray;
			}
		}

		public bool LookupHostNames
		{
			get{ return m_lookupHostname; }
			set{ m_lookupHostname = value;}
		}

		/// <summary>
		/// Returns the first cached entry whose non-zero MAC matches, or null.
		/// </summary>
		private IPAddressEX ContainsMacAddress(IPAddressEX ipAddressEX)
		{
			IPAddressEX ret = null;
			if (ipAddressEX.IsValidMacAddress)
			{
				for (int index=0 ; index<this.m_ipAddressEXArray.Length; index++)
				{
					if (this.m_ipAddressEXArray[index].IsValidMacAddress)
					{
						if (new PhysicalAddress(this.m_ipAddressEXArray[index].MacAddress).Equals(new PhysicalAddress(ipAddressEX.MacAddress)))
						{
							ret = this.m_ipAddressEXArray[index];
							break;
						}
					}
				}
			}
			return ret;
		}
	}
}
