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

    /// <summary>
    /// Supplies sample records instead of records received from the network, for callers
    /// without instruments. Their host is localhost, so their IpAddress resolves.
    /// </summary>
    public class mDNSDiscoveryProviderTest : mDNSDiscoveryProvider
    {

        public override mDNSRecord[] getmDNSServers()
        {
            mDNSRecord scope = mDNSRecord.CreateInstance("TestScope", "localhost");
            scope.FullDnsName = "TestScope._lxi._tcp.local";
            scope.Lxi = true;
            scope.Http = true;
            scope.Vxi11 = true;
            scope.ScpiRaw = true;
            scope.PortScpiRaw = 5025;
            scope.Txtvers = "1";
            scope.Manufacturer = "Test Manufacturer";
            scope.Model = "Test Scope";
            scope.SerialNumber = "TEST0001";
            scope.FirmwareVersion = "1.0";
            scope.HttpPath = "/";

            mDNSRecord meter = mDNSRecord.CreateInstance("TestMeter", "localhost");
            meter.FullDnsName = "TestMeter._lxi._tcp.local";
            meter.Lxi = true;
            meter.Http = true;
            meter.PortHttp = 8080;
            meter.ScpiTelnet = true;
            meter.HISlip = true;
            meter.Txtvers = "1";
            meter.Manufacturer = "Test Manufacturer";
            meter.Model = "Test Meter";
            meter.SerialNumber = "TEST0002";
            meter.FirmwareVersion = "2.0";
            meter.HttpPath = "/web";

            mDNSRecord[] ret = new mDNSRecord[] { scope, meter };
            return ret;
        }
    }

}
