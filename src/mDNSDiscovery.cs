namespace Agilent.TMFramework.Connectivity
{
    /// <summary>
    /// Does mDNS discovery of servers on the local area network.
    /// </summary>
    public class mDNSDiscovery
    {

        private mDNSDiscoveryProvider m_mDNSDiscoveryProvider;

        private mDNSDiscovery(mDNSDiscoveryProvider p)
		{
            m_mDNSDiscoveryProvider = p;            
		}

        /// <summary>
        /// Uses the provider that reads records gathered by the mDNS monitor.
        /// </summary>
        public static mDNSDiscovery CreateInstance()
        {
            mDNSDiscovery m = new mDNSDiscovery(new mDNSDiscoveryProviderReal());
            return m;
        }

        /// <summary>
        /// Lets a caller supply its own provider; a null provider makes getmDNSServers return an
        /// empty array.
        /// </summary>
        public static mDNSDiscovery CreateInstance(mDNSDiscoveryProvider p)
        {
            mDNSDiscovery m = new mDNSDiscovery(p);
            return m;
        }

        /// <summary>
        /// Creates an instance that uses the mDNSDiscoveryProviderTest class (which derives from
        /// the mDNSDiscoveryProvider abstract class), so that test specific data can be supplied
        /// instead of records received from the network.
        /// </summary>
        public static mDNSDiscovery CreateInstanceTest()
        {
            mDNSDiscovery M = new mDNSDiscovery(new mDNSDiscoveryProviderTest());
            return M;
        }
        /// <summary>
        /// Never returns null on its own: empty array without a provider, otherwise whatever the
        /// provider gives.
        /// </summary>
        public mDNSRecord[] getmDNSServers()
        {
            mDNSRecord[] ret = new mDNSRecord[] { };
            if (m_mDNSDiscoveryProvider != null)
            {
                // find the local servers
                ret = m_mDNSDiscoveryProvider.getmDNSServers();
            }

            return ret;
        }
    }
}
