/*
 * Makaretu.Dns's MulticastService is started once, on the first call to GetmDNSArray, which sends
 * a PTR query for each LXI-related service type and then sleeps so that answers can arrive.
 * OnAnswerReceived runs on the library's thread and stores every PTR, SRV, TXT and A record it
 * sees in four static dictionaries, under m_recordLock. Each later call joins those dictionaries
 * into one mDNSRecord per SRV target host. All state is static and only grows, so a later call
 * also sees records announced since the previous one. A failed start leaves the service null, so
 * the next call tries again.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Makaretu.Dns;

namespace Agilent.TMFramework.Connectivity
{
    /// <summary>
    /// Listens for the mDNS records of LXI instruments and turns what it has heard into one
    /// mDNSRecord per instrument host.
    /// </summary>
    public class mDNSMonitor
    {
        #region Members

        // _lxi._tcp first, so that a host's record is named after its LXI instance
        private static readonly string[] m_serviceTypes = new string[]
        {
            "_lxi._tcp", "_http._tcp", "_vxi-11._tcp", "_scpi-raw._tcp", "_scpi-telnet._tcp", "_hislip._tcp"
        };
        /// <summary>
        /// Only the call that starts the service waits this long; later calls return at once with
        /// whatever the handler has gathered by then.
        /// </summary>
        private static readonly TimeSpan m_startWait = new TimeSpan(0, 0, 2);

        /// <summary>
        /// Stays null until a start succeeds and is reset to null on failure, so non-null means the
        /// service is running.
        /// </summary>
        private static MulticastService m_multicastService;
        /// <summary>
        /// m_startLock serialises the start, and m_recordLock guards the four dictionaries shared
        /// by the handler thread and GetmDNSArray.
        /// </summary>
        private static object m_startLock = new object();
        private static object m_recordLock = new object();

        // instance name -> service type, from PTR records
        private static Dictionary<DomainName, DomainName> m_instances = new Dictionary<DomainName, DomainName>();
        /// <summary>
        /// Keyed by full instance name (the SRV's own name), the same key m_instances uses, so each
        /// instance finds its SRV and TXT directly.
        /// </summary>
        private static Dictionary<DomainName, SRVRecord> m_services = new Dictionary<DomainName, SRVRecord>();
        private static Dictionary<DomainName, TXTRecord> m_texts = new Dictionary<DomainName, TXTRecord>();
        /// <summary>
        /// Keyed by host name, which is matched against the SRV target rather than the instance
        /// name.
        /// </summary>
        private static Dictionary<DomainName, IPAddress> m_addresses = new Dictionary<DomainName, IPAddress>();

        #endregion

        /// <summary>
        /// The private constructor leaves only the static members in use.
        /// </summary>
        private mDNSMonitor()
        {
        }

        /// <summary>
        /// Starts listening on the first call and waits for the first answers; returns the
        /// instruments heard so far, or an empty array when mDNS could not start.
        /// </summary>
        public static mDNSRecord[] GetmDNSArray()
        {
            // The lock is held through the sleep, so a second caller blocks until the first has
            // started and waited, then finds the service non-null and skips straight to the join.
            lock (m_startLock)
            {
                if (m_multicastService == null)
                {
                    try
                    {
                        m_multicastService = new MulticastService();
                        // The handler is attached before Start and before the queries are sent, so
                        // early answers are not dropped.
                        m_multicastService.AnswerReceived += OnAnswerReceived;
                        m_multicastService.Start();
                        foreach (string serviceType in m_serviceTypes)
                        {
                            m_multicastService.SendQuery(serviceType + ".local", DnsClass.IN, DnsType.PTR);
                        }
                    }
                    catch (Exception e)
                    {
                        mDNSDiscoveryLog.Error(string.Format("mDNSMonitor could not start: {0}", e.Message));
                        // The partly built service is discarded so that the next call retries from
                        // scratch instead of using it.
                        m_multicastService = null;
                        return new mDNSRecord[] { };
                    }
                    Thread.Sleep(m_startWait);
                }
            }

            // The lowercased host name is the key, so "Scope1.local" and "scope1.local" fold into
            // one record, and the SortedDictionary returns records in that key's order.
            SortedDictionary<string, mDNSRecord> hosts = new SortedDictionary<string, mDNSRecord>();
            lock (m_recordLock)
            {
                // Service types are walked in m_serviceTypes order, so if a host has an _lxi._tcp
                // instance, that instance creates and names the host's record.
                foreach (string serviceType in m_serviceTypes)
                {
                    DomainName serviceName = new DomainName(serviceType + ".local");
                    foreach (KeyValuePair<DomainName, DomainName> instance in m_instances)
                    {
                        SRVRecord srv;
                        // An instance whose PTR type is a different service, or whose SRV has not
                        // been heard yet, is skipped; a host known only from PTR records gives no
                        // record.
                        if (!instance.Value.Equals(serviceName) || !m_services.TryGetValue(instance.Key, out srv))
                        {
                            continue;
                        }

                        // The host comes from the SRV target, so all of a host's services (lxi,
                        // http, hislip and so on) land on one record.
                        string host = srv.Target.ToString();
                        mDNSRecord record;
                        if (!hosts.TryGetValue(host.ToLowerInvariant(), out record))
                        {
                            // Labels[0] is the instance label: for "scope1._lxi._tcp.local" it is
                            // "scope1".
                            record = mDNSRecord.CreateInstance(instance.Key.Labels[0], host);
                            record.FullDnsName = instance.Key.ToString();
                            IPAddress address;
                            // The address is filled only when an A record for this SRV target has
                            // been heard; otherwise IpAddress keeps whatever CreateInstance gave
                            // it.
                            if (record.HostIpAddressEx != null && m_addresses.TryGetValue(srv.Target, out address))
                            {
                                record.IpAddress = address.ToString();
                            }
                            hosts.Add(host.ToLowerInvariant(), record);
                        }
                        // This runs for the instance that created the record as well, so its own
                        // service is marked too.
                        SetService(record, serviceType, srv.Port, instance.Key);
                    }
                }
            }

            mDNSRecord[] ret = new mDNSRecord[hosts.Count];
            hosts.Values.CopyTo(ret, 0);
            return ret;
        }

        /// <summary>
        /// Marks the service on the record and takes its port and TXT values where the record has
        /// a place for them.
        /// </summary>
        private static void SetService(mDNSRecord record, string serviceType, int port, DomainName instance)
        {
            // Matching is exact and case sensitive, and a type not listed here changes nothing.
            switch (serviceType)
            {
                case "_lxi._tcp":
                    record.Lxi = true;
                    record.Txtvers = GetTxtValue(instance, "txtvers");
                    record.Manufacturer = GetTxtValue(instance, "Manufacturer");
                    record.Model = GetTxtValue(instance, "Model");
                    record.SerialNumber = GetTxtValue(instance, "SerialNumber");
                    record.FirmwareVersion = GetTxtValue(instance, "FirmwareVersion");
                    break;
                case "_http._tcp":
                    record.Http = true;
                    // Only http and scpi-raw keep their ports; the other services are marked as
                    // present only.
                    record.PortHttp = port;
                    record.HttpPath = GetTxtValue(instance, "path");
                    break;
                case "_vxi-11._tcp":
                    record.Vxi11 = true;
                    break;
                case "_scpi-raw._tcp":
                    record.ScpiRaw = true;
                    record.PortScpiRaw = port;
                    break;
                case "_scpi-telnet._tcp":
                    record.ScpiTelnet = true;
                    break;
                case "_hislip._tcp":
                    record.HISlip = true;
                    break;
            }
        }

        /// <summary>
        /// The value of a "key=value" string in the instance's TXT record (keys ignore case), or
        /// an empty string.
        /// </summary>
        private static string GetTxtValue(DomainName instance, string key)
        {
            TXTRecord txt;
            if (m_texts.TryGetValue(instance, out txt))
            {
                foreach (string text in txt.Strings)
                {
                    // "=" is appended before matching, so "path" does not match "pathx=…", and the
                    // first matching string wins.
                    if (text.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase))
                    {
                        // For key "path" and text "Path=/web", the cut starts at 4 + 1 = 5, giving
                        // "/web".
                        return text.Substring(key.Length + 1);
                    }
                }
            }
            // The same empty result comes back when the instance has no TXT record at all.
            return String.Empty;
        }

        /// <summary>
        /// Keeps the PTR, SRV, TXT and A records of every answer, announcement included.
        /// </summary>
        private static void OnAnswerReceived(object sender, MessageEventArgs e)
        {
            // The answer, additional and authority sections are pooled, since an instance's SRV,
            // TXT and A records may arrive in any of them.
            List<ResourceRecord> records = new List<ResourceRecord>(e.Message.Answers);
            records.AddRange(e.Message.AdditionalRecords);
            records.AddRange(e.Message.AuthorityRecords);

            lock (m_recordLock)
            {
                foreach (ResourceRecord record in records)
                {
                    if (record is PTRRecord)
                    {
                        // The PTR's target (the instance) maps to its owner name (the service
                        // type); a newer record for the same key overwrites the older one and
                        // nothing is ever removed.
                        m_instances[((PTRRecord)record).DomainName] = record.Name;
                    }
                    else if (record is SRVRecord)
                    {
                        m_services[record.Name] = (SRVRecord)record;
                    }
                    else if (record is TXTRecord)
                    {
                        m_texts[record.Name] = (TXTRecord)record;
                    }
                    else if (record is ARecord)
                    {
                        // Only IPv4 A records are kept, and the last one heard for a host wins.
                        m_addresses[record.Name] = ((ARecord)record).Address;
                    }
                }
            }
        }
    }
}
