// Example: finds the LAN servers and mDNS instruments, then parses each further argument.
//   Example BROADCAST-ADDRESS [ADDRESS-OR-HOSTNAME ...]
using System;
using System.Net;
using Agilent.TMFramework.Connectivity;

// Without arguments BothDiscovery.BroadcastAddress keeps whatever value it already holds; a first
// argument that is not an IP address makes IPAddress.Parse throw before any discovery runs.
if (args.Length > 0)
{
    BothDiscovery.BroadcastAddress = IPAddress.Parse(args[0]);
}

LXIServers servers = LXIServers.CreateInstance();
servers.LookupHostNames = true;
servers.Discover();
Console.WriteLine("LAN servers:");
foreach (IPAddressEX server in servers.LocalServers)
{
    Console.WriteLine("  {0,-15} host {1,-10} MAC {2} {3}", server.IpAddressString, server.Hostname, server.MacAddressString, server.Protocol);
}

Console.WriteLine("mDNS instruments:");
foreach (mDNSRecord record in mDNSDiscovery.CreateInstance().getmDNSServers())
{
    Console.WriteLine("  {0} on {1} ({2}): {3} {4}, serial {5}, firmware {6}", record.ServiceName, record.HostName, record.IpAddress,
        record.Manufacturer, record.Model, record.SerialNumber, record.FirmwareVersion);
    Console.WriteLine("    lxi {0}, http {1} (port {2}, path {3}), vxi-11 {4}, scpi-raw {5} (port {6}), scpi-telnet {7}, hislip {8}",
        record.Lxi, record.Http, record.PortHttp, record.HttpPath, record.Vxi11, record.ScpiRaw, record.PortScpiRaw, record.ScpiTelnet, record.HISlip);
}

// Start at index 1 because args[0] is the broadcast address, not a target.
for (int index = 1; index < args.Length; index++)
{
    IPAddressEX address = IPAddressEX.ParseIPAddressOrHostname(args[index]);
    // Text that is neither a legal address nor a legal host name gives null rather than an
    // exception.
    if (address == null)
    {
        Console.WriteLine("'{0}' is not a legal IP address or host name", args[index]);
    }
    else
    {
        Console.WriteLine("'{0}': {1}, IP {2}, MAC {3}", args[index], address.LanName, address.IpAddressString, address.MacAddressString);
    }
}
