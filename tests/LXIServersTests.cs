/*
 * Tests LXIServers discovery, the MAC and host name lookup helpers, and the LocalServers cache
 * against three servers on 192.168.50.x. The assembly attribute runs every test in the assembly
 * one at a time, because they share static state and one network. The constructor points
 * BothDiscovery at the subnet broadcast address before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;

// The tests share IPAddressEX's static DNS settings and one test LAN.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.TMFramework.Connectivity.Tests
{
    /// <summary>
    /// LAN server discovery, MAC and host name lookups on the test LAN of stubs/lan.sh.
    /// </summary>
    public class LXIServersTests
    {
        public LXIServersTests()
        {
            // xUnit builds a new instance for each test, so every test starts with this broadcast
            // address.
            BothDiscovery.BroadcastAddress = IPAddress.Parse("192.168.50.255");
        }

        [Fact]
        public void DiscoverFindsTheServersInOrderWithTheirProtocols()
        {
            LXIServers servers = LXIServers.CreateInstance();
            servers.Discover();
            IPAddressEX[] found = servers.LocalServers;

            // .11 answers both RPC programs and is reported as BOTH; the order comes from the sort
            // in GetLocalServers.
            Assert.Equal(new[] { "192.168.50.11", "192.168.50.12", "192.168.50.13" }, found.Select(s => s.IpAddressString));
            Assert.Equal(new[] { IPAddressEX.LanProtocolEnum.BOTH, IPAddressEX.LanProtocolEnum.VXI11, IPAddressEX.LanProtocolEnum.SICLLAN },
                found.Select(s => s.Protocol));
        }

        [Fact]
        public void LocalServersCarryTheirMacAddresses()
        {
            // Reading LocalServers without calling Discover first still fills the list.
            IPAddressEX[] found = LXIServers.CreateInstance().LocalServers;

            Assert.Equal(new[] { "02-00-00-00-00-11", "02-00-00-00-00-12", "02-00-00-00-00-13" }, found.Select(s => s.MacAddressString));
        }

        [Fact]
        public void LookupHostNamesNamesTheServersThatTheHostsFileKnows()
        {
            LXIServers servers = LXIServers.CreateInstance();
            servers.LookupHostNames = true;

            // .13 has no name, so its LanName falls back to the dotted address.
            Assert.Equal(new[] { "scope1", "meter2", "192.168.50.13" }, servers.LocalServers.Select(s => s.LanName));
        }

        [Fact]
        public void TheCacheHoldsWithinItsAgeLimitAndIsRefilledWhenInvalidOrExpired()
        {
            LXIServers servers = LXIServers.CreateInstance();
            IPAddressEX[] first = servers.LocalServers;
            DateTime filled = servers.CacheTime;

            // Within the age limit, a second read returns the same array and leaves CacheTime
            // unchanged.
            Assert.Same(first, servers.LocalServers);
            Assert.Equal(filled, servers.CacheTime);

            servers.Discover();
            Assert.True(servers.CacheTime > filled);

            filled = servers.CacheTime;
            // A zero age limit makes the cache invalid at once, so the next read discovers again
            // and replaces the array.
            servers.CacheAgeLimit = TimeSpan.Zero;
            Assert.False(servers.CacheValid);
            Assert.NotSame(first, servers.LocalServers);
            Assert.True(servers.CacheTime > filled);
        }

        [Fact]
        public void ProgressCallbacksGetTheLengthAndEachZeroBasedIndex()
        {
            IPAddressEX[] addresses = { IPAddressEX.ParseIpAddress("192.168.50.11"), IPAddressEX.ParseIpAddress("192.168.50.13") };
            List<string> macCalls = new List<string>();
            List<string> nameCalls = new List<string>();

            // Each callback gets the array length, the zero-based index and the entry after its
            // lookup.
            new LookupMacAddress().GetMacAddresses(addresses, (length, count, a) => macCalls.Add($"{length} {count} {a.MacAddressString}"));
            new LookupHostName().GetHostNames(addresses, (length, count, a) => nameCalls.Add($"{length} {count} {a.LanName}"));

            Assert.Equal(new[] { "2 0 02-00-00-00-00-11", "2 1 02-00-00-00-00-13" }, macCalls);
            Assert.Equal(new[] { "2 0 scope1", "2 1 192.168.50.13" }, nameCalls);
        }
    }
}
