/*
 * xUnit tests of IPAddressEX cover parsing and validating names and addresses, the LanName and
 * Hostname setters, the static DNS lookup cache with its failure limit, MAC parsing and
 * formatting, and CompareTo order. Several tests depend on this machine's name resolution and ARP
 * table for the 192.168.50.x network, so they pass only there. Tests that change the static DNS
 * settings restore them in finally, because every test shares that state.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Agilent.TMFramework.Connectivity.Tests
{
    /// <summary>
    /// Address entry, the DNS cache, MAC text and order; names and addresses are those of the
    /// test LAN of stubs/lan.sh.
    /// </summary>
    public class IPAddressEXTests
    {
        [Fact]
        public void ParseIPAddressOrHostnameResolvesANameAndRefusesIllegalText()
        {
            // "meter2" must resolve through name lookup, and the MAC must be found for the
            // resolved address.
            IPAddressEX meter = IPAddressEX.ParseIPAddressOrHostname("meter2");

            Assert.Equal("192.168.50.12", meter.IpAddressString);
            Assert.Equal("02-00-00-00-00-12", meter.MacAddressString);
            Assert.Equal(IPAddressEX.AddressTypeEnum.Hostname, meter.AddressType);
            // Dotted text gives the IPAddress type, and a name gives the Hostname type.
            Assert.Equal(IPAddressEX.AddressTypeEnum.IPAddress, IPAddressEX.ParseIPAddressOrHostname("192.168.50.13").AddressType);
            // Illegal text gives null rather than throwing.
            Assert.Null(IPAddressEX.ParseIPAddressOrHostname("bad name!"));
        }

        [Fact]
        public void TheDefaultGatewaysMacIsClearedToZero()
        {
            IPAddressEX router = IPAddressEX.ParseIPAddressOrHostname("192.168.50.254");

            Assert.Equal("00-00-00-00-00-00", router.MacAddressString);
            // SendARP did find it: the ARP table holds the router's MAC
            Assert.Contains("02:00:00:00:00:fe", File.ReadAllText("/proc/net/arp"));
        }

        /// <summary>
        /// A hyphen is allowed but not first, dots and underscores are allowed, and space, empty
        /// and null are refused.
        /// </summary>
        [Theory]
        [InlineData("scope1", true)]
        [InlineData("a-b.c_d", true)]
        [InlineData("-scope1", false)]
        [InlineData("scope 1", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void IsLegalHostnameWantsALetterOrDigitFirstAndFewOtherCharacters(string name, bool legal)
        {
            Assert.Equal(legal, IPAddressEX.IsLegalHostname(name));
        }

        /// <summary>
        /// Three octets, a letter in an octet, or an octet above 255 are each refused.
        /// </summary>
        [Theory]
        [InlineData("192.168.50.11", true)]
        [InlineData("192.168.50", false)]
        [InlineData("192.168.50.1a", false)]
        [InlineData("192.168.50.256", false)]
        [InlineData(null, false)]
        public void IsLegalIPAddressWantsFourDecimalOctets(string name, bool legal)
        {
            Assert.Equal(legal, IPAddressEX.IsLegalIPAddress(name));
        }

        [Fact]
        public void LanNameSetterTakesAnAddressOrAHostname()
        {
            IPAddressEX address = IPAddressEX.ParseHostname("scope1");

            // Dotted text switches the entry to IPAddress and clears Hostname.
            address.LanName = "192.168.50.11";
            Assert.Equal(IPAddressEX.AddressTypeEnum.IPAddress, address.AddressType);
            Assert.Equal(string.Empty, address.Hostname);
            Assert.Equal("192.168.50.11", address.LanName);

            address.LanName = "meter2";
            Assert.Equal(IPAddressEX.AddressTypeEnum.Hostname, address.AddressType);
            Assert.Equal("0.0.0.0", address.IpAddressString);
            Assert.Equal("meter2", address.LanName);
        }

        [Fact]
        public void HostnameSetterRefusesNullAndAnIllegalName()
        {
            IPAddressEX address = IPAddressEX.ParseHostname("scope1");

            // Null and an illegal name throw different exception types.
            Assert.Throws<ArgumentNullException>(() => address.Hostname = null);
            Assert.Throws<ArgumentOutOfRangeException>(() => address.Hostname = "bad name!");
        }

        [Fact]
        public void LookupIpAddressV4CachesFailuresAndStopsAskingAfterTooMany()
        {
            // Saved so that finally can restore the shared static limit for other tests.
            int maxFailures = IPAddressEX.DNSLookupMaxFailures;
            try
            {
                IPAddressEX.FlushDNSCache();
                // A failed lookup is still cached, with Success false.
                Assert.False(IPAddressEX.ParseHostname("nosuchhost").LookupIpAddressV4());
                Assert.False(IPAddressEX.DNSLookupDictionary["nosuchhost"].Success);

                IPAddressEX.DNSLookupMaxFailures = IPAddressEX.DNSLookupFailureCount;
                IPAddressEX meter = IPAddressEX.ParseHostname("meter2");
                Assert.False(meter.LookupIpAddressV4());
                Assert.Equal("0.0.0.0", meter.IpAddressString);
                Assert.False(IPAddressEX.DNSLookupDictionary.ContainsKey("meter2"));

                IPAddressEX.FlushDNSCache();
                Assert.Empty(IPAddressEX.DNSLookupDictionary);
            }
            finally
            {
                // Resetting the counter and the cache keeps the next test from starting past the
                // limit.
                IPAddressEX.DNSLookupMaxFailures = maxFailures;
                IPAddressEX.DNSLookupFailureCount = 0;
                IPAddressEX.FlushDNSCache();
            }
        }

        [Fact]
        public void LookupIpAddressV4FromManyThreadsCountsAndCachesEveryLookup()
        {
            try
            {
                IPAddressEX.FlushDNSCache();
                IPAddressEX.DNSLookupFailureCount = 0;
                // 900 distinct names are looked up at once; both counts must reach exactly 900, so
                // no cache entry or counter increment may be lost.
                Parallel.For(0, 900, index => IPAddressEX.ParseHostname("nosuchhost" + index).LookupIpAddressV4());

                Assert.Equal(900, IPAddressEX.DNSLookupDictionary.Count);
                Assert.Equal(900, IPAddressEX.DNSLookupFailureCount);
            }
            finally
            {
                IPAddressEX.DNSLookupFailureCount = 0;
                IPAddressEX.FlushDNSCache();
            }
        }

        [Fact]
        public void GetMacAddressArrayReadsDashesOrColonsAndGivesZerosForOtherText()
        {
            byte[] mac = { 0x02, 0x00, 0x0a, 0x0b, 0xfe, 0xff };

            Assert.Equal(mac, IPAddressEX.GetMacAddressArray("02-00-0a-0b-fe-ff"));
            Assert.Equal(mac, IPAddressEX.GetMacAddressArray("02:00:0A:0B:FE:FF"));
            // Five groups, mixed separators and a non-hex digit each give six zero bytes; only
            // null throws.
            Assert.Equal(new byte[6], IPAddressEX.GetMacAddressArray("02-00-0a-0b-fe"));
            Assert.Equal(new byte[6], IPAddressEX.GetMacAddressArray("02-00:0a-0b-fe-ff"));
            Assert.Equal(new byte[6], IPAddressEX.GetMacAddressArray("02-00-0a-0b-fe-fg"));
            Assert.Throws<ArgumentNullException>(() => IPAddressEX.GetMacAddressArray(null));
        }

        [Fact]
        public void MacAddressStringIsLowerCaseHexWithDashes()
        {
            IPAddressEX address = IPAddressEX.ParseIpAddress("192.168.50.11");
            address.MacAddress = new byte[] { 0x02, 0x00, 0x0a, 0x0b, 0xfe, 0xff };

            // Formatting is lowercase with dashes whatever the input's case.
            Assert.Equal("02-00-0a-0b-fe-ff", address.MacAddressString);
        }

        [Fact]
        public void CompareToPutsIPv4FirstThenOrdersByBytesThenByHostnameIgnoringCase()
        {
            IPAddressEX v6 = IPAddressEX.ParseIpAddress("::1");
            IPAddressEX low = IPAddressEX.ParseIpAddress("192.168.50.12");
            IPAddressEX high = IPAddressEX.ParseIpAddress("192.168.50.13");
            IPAddressEX named = IPAddressEX.ParseIpAddress("192.168.50.12");
            named.Hostname = "Meter2";
            IPAddressEX sameName = IPAddressEX.ParseIpAddress("192.168.50.12");
            sameName.Hostname = "meter2";

            // IPv4 sorts before IPv6 even though ::1 compares lower by value.
            Assert.True(high.CompareTo(v6) < 0);
            Assert.True(v6.CompareTo(high) > 0);
            Assert.True(low.CompareTo(high) < 0);
            Assert.True(high.CompareTo(low) > 0);
            // For the same address an unnamed entry sorts first, and names compare without case,
            // so "Meter2" equals "meter2".
            Assert.True(low.CompareTo(named) < 0);
            Assert.Equal(0, named.CompareTo(sameName));
            // Comparing with anything but an IPAddressEX throws.
            Assert.Throws<ArgumentException>(() => low.CompareTo("192.168.50.12"));
        }
    }
}
