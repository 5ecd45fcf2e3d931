using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Finds the VXI-11 and SICL-LAN servers on the LAN by broadcasting ONC RPC portmapper
	/// GETPORT calls for both programs and collecting the replies.
	/// </summary>
	public class BothDiscovery : LXIServerDiscovery
	{
		#region FIELDS

		private const int portmapperPort = 111;
		private const uint portmapperProgram = 100000;
		private const uint portmapperVersion = 2;
		private const uint getPortProcedure = 3;
		private const uint vxi11Program = 0x0607AF;		// VXI-11 core channel, 395183
		private const uint siclLanProgram = 0x0607AC;	// SICL-LAN, 395180
		private const uint tcpProtocol = 6;

		private static readonly TimeSpan m_replyWindow = new TimeSpan(0, 0, 1);
		private static IPAddress m_broadcastAddress = IPAddress.Broadcast;
		private static Random m_xidRandom = new Random();

		#endregion

		#region PROPERTIES

		/// <summary>
		/// The address the GETPORT calls are broadcast to; 255.255.255.255 unless set.
		/// </summary>
		public static IPAddress BroadcastAddress
		{
			get { return m_broadcastAddress; }
			set { m_broadcastAddress = value; }
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Broadcasts one GETPORT call for each program, collects replies for about a second and
		/// returns one entry per answering address, sorted, with the protocols it answered for.
		/// </summary>
		public override IPAddressEX[] GetLocalServers()
		{
			Dictionary<string, IPAddressEX> servers = new Dictionary<string, IPAddressEX>();
			uint vxi11Xid;
			uint siclLanXid;
			lock (m_xidRandom)
			{
				vxi11Xid = (uint)m_xidRandom.Next();
				siclLanXid = vxi11Xid + 1;
			}

			try
			{
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
				{
					socket.EnableBroadcast = true;
					IPEndPoint target = new IPEndPoint(BroadcastAddress, portmapperPort);
					socket.SendTo(GetPortCall(vxi11Xid, vxi11Program), target);
					socket.SendTo(GetPortCall(siclLanXid, siclLanProgram), target);

					byte[] reply = new byte[1024];
					DateTime end = DateTime.Now + m_replyWindow;
					for (TimeSpan left = m_replyWindow; left > TimeSpan.Zero; left = end - DateTime.Now)
					{
						if (!socket.Poll((int)(left.Ticks / 10), SelectMode.SelectRead))
						{
							break;
						}
						EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
						int length = socket.ReceiveFrom(reply, ref sender);
						uint xid = ReadUInt32(reply, 0);
						if ((xid != vxi11Xid && xid != siclLanXid) || GetPortReplyPort(reply, length) == 0)
						{
							continue;
						}

						IPAddressEX.LanProtocolEnum protocol = (xid == vxi11Xid) ? IPAddressEX.LanProtocolEnum.VXI11 : IPAddressEX.LanProtocolEnum.SICLLAN;
						string address = ((IPEndPoint)sender).Address.ToString();
						IPAddressEX server;
						if (!servers.TryGetValue(address, out server))
						{
							server = IPAddressEX.ParseIpAddress(address);
							server.Protocol = protocol;
							servers.Add(address, server);
						}
						else if (server.Protocol != protocol)
						{
							server.Protocol = IPAddressEX.LanProtocolEnum.BOTH;
						}
					}
				}
			}
			catch (SocketException e)
			{
				mDNSDiscoveryLog.Error(string.Format("BothDiscovery: {0}", e.Message));
			}

			IPAddressEX[] ret = new IPAddressEX[servers.Count];
			servers.Values.CopyTo(ret, 0);
			Array.Sort(ret);
			mDNSDiscoveryLog.Message(string.Format("BothDiscovery found {0} servers", ret.Length));
			return ret;
		}

		/// <summary>
		/// A portmapper GETPORT call (AUTH_NONE) asking for the TCP port of version 1 of a program.
		/// </summary>
		private static byte[] GetPortCall(uint xid, uint program)
		{
			uint[] words = new uint[]
			{
				xid, 0, 2,											// xid, CALL, RPC version 2
				portmapperProgram, portmapperVersion, getPortProcedure,
				0, 0, 0, 0,											// credential and verifier: AUTH_NONE
				program, 1, tcpProtocol, 0							// program, version 1, TCP, port 0
			};
			byte[] ret = new byte[words.Length * 4];
			for (int index = 0; index < words.Length; index++)
			{
				ret[index * 4] = (byte)(words[index] >> 24);
				ret[index * 4 + 1] = (byte)(words[index] >> 16);
				ret[index * 4 + 2] = (byte)(words[index] >> 8);
				ret[index * 4 + 3] = (byte)words[index];
			}
			return ret;
		}

		/// <summary>
		/// The port of an accepted, successful GETPORT reply; 0 for any other reply, as for a
		/// program that is not registered.
		/// </summary>
		private static uint GetPortReplyPort(byte[] reply, int length)
		{
			if (length < 28 || ReadUInt32(reply, 4) != 1 || ReadUInt32(reply, 8) != 0)
			{
				return 0;
			}
			// the verifier body is padded to a multiple of four bytes
			uint verifierLength = ReadUInt32(reply, 16);
			if (verifierLength > 400)
			{
				return 0;
			}
			int offset = 20 + (int)((verifierLength + 3) & ~3u);
			if (length < offset + 8 || ReadUInt32(reply, offset) != 0)
			{
				return 0;
			}
			return ReadUInt32(reply, offset + 4);
		}

		private static uint ReadUInt32(byte[] buffer, int offset)
		{
			return ((uint)buffer[offset] << 24) | ((uint)buffer[offset + 1] << 16) | ((uint)buffer[offset + 2] << 8) | buffer[offset + 3];
		}

		#endregion
	}
}
