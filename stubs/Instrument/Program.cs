// Stand-in LAN instrument (a device, not rebuilt) for the test LAN that stubs/lan.sh makes.
// It answers ONC RPC portmapper GETPORT calls on UDP 111 with port 1024 for each RPC program
// it has and 0 for any other, and advertises its mDNS services under instance name NAME and
// host name NAME.local, with an A record for its address. It runs until it is stopped.
//
//   Instrument NAME ADDRESS PROGRAMS [SERVICE:PORT [KEY=VALUE ...]] ...
//   PROGRAMS      comma-separated RPC program numbers, or - for none
//   SERVICE:PORT  an mDNS service type and its port, such as _http._tcp:80
//   KEY=VALUE     a TXT value of the service named before it
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Makaretu.Dns;

string name = args[0];
IPAddress address = IPAddress.Parse(args[1]);
HashSet<uint> programs = args[2] == "-" ? new HashSet<uint>() : args[2].Split(',').Select(uint.Parse).ToHashSet();

List<ServiceProfile> profiles = new List<ServiceProfile>();
foreach (string arg in args.Skip(3))
{
    if (arg.StartsWith('_'))
    {
        int colon = arg.LastIndexOf(':');
        ServiceProfile profile = new ServiceProfile(name, arg[..colon], ushort.Parse(arg[(colon + 1)..]), new[] { address });
        profile.HostName = name + ".local";
        foreach (ResourceRecord record in profile.Resources)
        {
            if (record is SRVRecord srv)
                srv.Target = profile.HostName;
            else if (record is AddressRecord)
                record.Name = profile.HostName;
            else if (record is TXTRecord txt)
                txt.Strings.Clear();
        }
        profiles.Add(profile);
    }
    else
    {
        int equals = arg.IndexOf('=');
        profiles[^1].AddProperty(arg[..equals], arg[(equals + 1)..]);
    }
}

MulticastService mdns = new MulticastService();
ServiceDiscovery discovery = new ServiceDiscovery(mdns);
mdns.Start();
foreach (ServiceProfile profile in profiles)
{
    discovery.Advertise(profile);
    discovery.Announce(profile);
}

// Bound last: lan.sh takes a listening port 111 as the sign that the instrument is ready.
using Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
socket.Bind(new IPEndPoint(IPAddress.Any, 111));
byte[] call = new byte[1024];
while (true)
{
    EndPoint caller = new IPEndPoint(IPAddress.Any, 0);
    int length = socket.ReceiveFrom(call, ref caller);
    uint Word(int offset) => offset >= 0 && offset + 4 <= length ? (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(call, offset)) : uint.MaxValue;

    // xid, CALL, RPC 2, portmapper 100000 version 2, GETPORT; then credential and verifier
    if (Word(4) != 0 || Word(8) != 2 || Word(12) != 100000 || Word(16) != 2 || Word(20) != 3)
        continue;
    int offset = 24;
    for (int auth = 0; auth < 2 && offset < length; auth++)
        offset += 8 + (int)((Word(offset + 4) + 3) & ~3u);
    uint program = Word(offset);
    if (program == uint.MaxValue)
        continue;

    uint port = programs.Contains(program) ? 1024u : 0u;
    uint[] reply = { Word(0), 1, 0, 0, 0, 0, port };   // xid, REPLY, accepted, AUTH_NONE verifier, SUCCESS, port
    socket.SendTo(reply.SelectMany(w => BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)w))).ToArray(), caller);
}
