namespace Agilent.TMFramework.Connectivity
{
    /// <summary>
    /// Summary description for mDNSDiscoveryProvider.
    /// </summary>
    public abstract class mDNSDiscoveryProvider
    {
        public abstract mDNSRecord[] getmDNSServers();
    }

    /// <summary>
    /// Summary description for mDNSDiscoveryProviderDummy
    /// </summary>
    public class mDNSDiscoveryProviderDummy : mDNSDiscoveryProvider
    {

        /// <summary>
        /// Always returns an empty array, never null.
        /// </summary>
        public override mDNSRecord[] getmDNSServers()
        {
            mDNSRecord[] ret = new mDNSRecord[] { };
            return ret;

        }
    }

    /// <summary>
    /// Gets the mDNS records collected by the mDNS monitor.
    /// </summary>
    public class mDNSDiscoveryProviderReal : mDNSDiscoveryProvider
    {

        public override mDNSRecord[] getmDNSServers()
        {
            // Whatever the monitor holds is returned without change.
            mDNSRecord[] ret = mDNSMonitor.GetmDNSArray();

            return ret;
        }
    }

}
