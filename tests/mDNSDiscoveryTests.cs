/*
 * xUnit tests of mDNSDiscovery check the records found for the instruments on the network and the
 * sample records of the test instance. They also check that a null or dummy provider gives an
 * empty array, and that the event log calls do not throw when logging is enabled.
 */
using System.Linq;
using Xunit;

namespace Agilent.TMFramework.Connectivity.Tests
{
    /// <summary>
    /// mDNS discovery of the stand-in instruments on the test LAN of stubs/lan.sh, the other
    /// providers and the event log.
    /// </summary>
    public class mDNSDiscoveryTests
    {
        [Fact]
        public void GetmDNSServersGivesOneRecordPerLxiInstrument()
        {
            mDNSRecord[] records = mDNSDiscovery.CreateInstance().getmDNSServers();

            // Sorted here, so the test does not depend on the order the provider returns.
            Assert.Equal(new[] { "meter2.local", "scope1.local" }, records.Select(r => r.HostName).OrderBy(h => h));

            mDNSRecord scope = records.Single(r => r.HostName == "scope1.local");
            Assert.Equal("192.168.50.11", scope.IpAddress);
            Assert.Equal("scope1._lxi._tcp.local", scope.FullDnsName);
            Assert.True(scope.Lxi && scope.Http && scope.Vxi11 && scope.ScpiRaw && scope.HISlip);
            // scope1 advertises no _scpi-telnet._tcp service, so that flag stays false.
            Assert.False(scope.ScpiTelnet);
            Assert.Equal((80, "/", 5025), (scope.PortHttp, scope.HttpPath, scope.PortScpiRaw));
            Assert.Equal(new[] { "1", "Stand-in", "Scope1", "SN0011", "1.1" },
                new[] { scope.Txtvers, scope.Manufacturer, scope.Model, scope.SerialNumber, scope.FirmwareVersion });

            mDNSRecord meter = records.Single(r => r.HostName == "meter2.local");
            Assert.Equal("192.168.50.12", meter.IpAddress);
            Assert.Equal((8080, "/web"), (meter.PortHttp, meter.HttpPath));
            Assert.True(meter.ScpiTelnet);
            Assert.False(meter.ScpiRaw || meter.HISlip);
        }

        [Fact]
        public void CreateInstanceTestGivesSampleRecordsOnLocalhost()
        {
            mDNSRecord[] records = mDNSDiscovery.CreateInstanceTest().getmDNSServers();

            Assert.NotEmpty(records);
            // Every sample record is on 127.0.0.1.
            Assert.All(records, r => Assert.Equal("127.0.0.1", r.IpAddress));
        }

        [Fact]
        public void ANullOrDummyProviderGivesAnEmptyArray()
        {
            // A null provider gives the same empty result as the dummy provider.
            Assert.Empty(mDNSDiscovery.CreateInstance(null).getmDNSServers());
            Assert.Empty(mDNSDiscovery.CreateInstance(new mDNSDiscoveryProviderDummy()).getmDNSServers());
        }

        [Fact]
        public void TheEventLogSwallowsThePlatformsRefusal()
        {
            // The test passes only if none of the three calls below throws while logging is
            // enabled.
            mDNSDiscoveryLog.LoggingEnabled = true;

            mDNSDiscoveryLog.Error("test error");
            mDNSDiscoveryLog.Message("test message");
            mDNSDiscoveryLog.Warning("test warning");
        }
    }
}
