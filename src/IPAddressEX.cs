using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;   // SendARP
using System.Net.NetworkInformation;




namespace Agilent.TMFramework.Connectivity
{
    public class DNSLookupInfo
    {
        private IPAddress _IpAddress;
        public IPAddress IpAddress
        {
            get { return _IpAddress; }
        }

        private DateTime _timeStamp;
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
        }

        private bool _success;
        public bool Success
        {
            get { return _success; }
        }

        public DNSLookupInfo(IPAddress ip, DateTime time, bool success)
        {
            _IpAddress = ip;
            _timeStamp = time;
            _success = success;
        }
    }

    /// <summary>
    /// Summary description for IPAddressEX.
    /// </summary>
    [Serializable]
    public sealed class IPAddressEX : IComparable
    {

        #region DNS sub-classes and Events
        public enum AddressTypeEnum
        {
            None=0,
            IPAddress=1,
            Hostname=2,
            MacAddress=3
        }

        public enum LanProtocolEnum
        {
            VXI11=0,
            SICLLAN=1,
            BOTH=2,
            UNKNOWN=3
        }
        private AddressTypeEnum m_addressType = AddressTypeEnum.None;

        /// <summary>
        /// 300 seconds; also the default failure cool-off below.
        /// </summary>
        private static TimeSpan _DNSLookupCacheAge = new TimeSpan(0,0,300);
        private static TimeSpan _DNSLookupFailureAge = _DNSLookupCacheAge;
        private static DateTime _DNSLookupFailureTimeStamp = DateTime.Now;
        private static int _DNSLookupMaxFailures = 1000;
        private static int _DNSLookupFailureCount = 0;
        /// <summary>
        /// Keyed by hostname and shared by all instances; lookups and flushes take _DNSLookupLock.
        /// </summary>
        private static Dictionary<string, DNSLookupInfo> _DNSLookupDictionary = new Dictionary<string, DNSLookupInfo>();
        private static object _DNSLookupLock = new object();

        /// <summary>
        /// determines how often reverse DNS lookups are attempted on a particular hostname
        /// </summary>
        public static TimeSpan DNSLookupCacheAge
        {
            get { return IPAddressEX._DNSLookupCacheAge; }
            set 
            { 
                IPAddressEX._DNSLookupCacheAge = value;
                // Setting the cache age also resets the failure cool-off to the same span.
                IPAddressEX._DNSLookupFailureAge = value;
            }
        }

        /// <summary>
        /// determines how long the DNS System cools off after a failure to establish connecitons
        /// before making further DNS queries
        /// </summary>
        public static TimeSpan DNSLookupFailureAge
        {
            get { return _DNSLookupFailureAge; }
            set { _DNSLookupFailureAge = value; }
        }

        /// <summary>
        /// controls how many failures happen in a row before the DNS lookup system goes into a 
        /// cool off mode.
        /// </summary>
        public static int DNSLookupMaxFailures
        {
            get { return _DNSLookupMaxFailures; }
            set { _DNSLookupMaxFailures = value; }
        }

        /// <summary>
        /// indicates how many DNS failures have happened in a row
        /// </summary>
        public static int DNSLookupFailureCount
        {
            // Reading resets the count to zero once the cool-off has passed since the last write.
            get 
            {
                if (DateTime.Now - _DNSLookupFailureTimeStamp > _DNSLookupFailureAge)
                {
                    _DNSLookupFailureCount = 0;
                }
                return _DNSLookupFailureCount; 
            }
            set 
            {
                // Every write, including "++", restarts the cool-off timer.
                _DNSLookupFailureTimeStamp = DateTime.Now;
                _DNSLookupFailureCount = value; 
            }
        }

        /// <summary>
        /// gets or sets the DNS dictionary that stores a list of recent views
        /// this allows limited performance imporovment by allowing recently viewed
        /// ip address/hostname combinations to be reported without doing reDNS queries.
        /// </summary>
        public static Dictionary<string, DNSLookupInfo> DNSLookupDictionary
        {
            get { return _DNSLookupDictionary; }
            set { _DNSLookupDictionary = value; }
        }

        /// <summary>
        /// Use this to clear the local DNS cache being created for speedy
        /// DNS lookups if the IPAddress changes
        /// </summary>
        public static void FlushDNSCache()
        {
            lock (_DNSLookupLock)
            {
                _DNSLookupDictionary.Clear();
            }
        }

        #endregion

        private IPAddress m_ipAddress = new IPAddress(0);
        private string m_hostname = string.Empty;
        private byte[] m_macAddressArray = new byte[6];
        private LanProtocolEnum m_protocol = LanProtocolEnum.UNKNOWN;
        private Dictionary<string, string> m_gatewayMacAddressDictionary = new Dictionary<string, string>();

        private IPAddressEX() { }

        /// <summary>
        /// The MAC array is shared with the source, not copied, and the gateway dictionary starts
        /// empty.
        /// </summary>
        public IPAddressEX(IPAddressEX ipAddressEX)
        {
            m_ipAddress = new IPAddress(ipAddressEX.m_ipAddress.GetAddressBytes());
            m_hostname = ipAddressEX.Hostname;
            m_macAddressArray = ipAddressEX.m_macAddressArray;
            this.m_addressType = ipAddressEX.m_addressType;
            this.m_protocol = ipAddressEX.m_protocol;
        }

        public IPAddress IpAddress
        {
            get { lock (m_ipAddressLock) { return m_ipAddress; } }
            set { 
                lock (m_ipAddressLock) 
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("IpAddress");
                    }
                    m_ipAddress = value; 
                } 
            }
        }
        #region multiThreadLocks
        private object m_ipAddressLock = new object();
        private object m_hostnameLock = new object();
        private object m_macAddressLock = new object();

        private object m_lookupIpAddressLock = new object();
        private object m_lookupHostnameLock = new object();
        private object m_lookupMacAddressLock = new object();
        #endregion

        public string IpAddressString
        {
            get { return IpAddress.ToString(); }
        }

        public LanProtocolEnum Protocol
        {
            get { return m_protocol; }
            set { m_protocol = value; }
        }

        public AddressTypeEnum AddressType
        {
            get { return m_addressType; }
            set { m_addressType = value; }
        }

        public string Hostname
        {
            get { lock (m_hostnameLock) { return m_hostname; } }
            set {
                lock (m_hostnameLock)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("Hostname", "cannot set Hostname property to 'null'");
                    }
                    // An empty string is allowed and means "no hostname"; null is not.
                    if ((!string.IsNullOrEmpty(value)) && (!IPAddressEX.IsLegalHostname(value)))
                    {
                        throw new ArgumentOutOfRangeException("HostName");
                    }
                    m_hostname = value; 
                } 
            }
        }

        /// <summary>
        /// Returns the IP string for IPAddress-typed entries or when no hostname is set, else the
        /// hostname.
        /// </summary>
        public string LanName
        {
            get 
            {
                string ret;
                if (this.AddressType == IPAddressEX.AddressTypeEnum.IPAddress)
                {
                    ret = this.IpAddressString;
                }
                else
                {
                    if (IsValidHostname)
                    {
                        ret = Hostname;
                    }
                    else
                    {
                        ret = IpAddressString;
                    }
                }
                return ret;
             }
             set
             {
                // Only dotted-decimal IPv4 text counts as an address; anything else, including
                // IPv6 text, is stored as a hostname.
                if (IPAddressEX.IsLegalIPAddress(value))
                {
                    try
                    {
                        IPAddress ipAddress = IPAddress.Parse(value);
                        IpAddress = ipAddress;
                        AddressType = AddressTypeEnum.IPAddress;
                        Hostname = string.Empty;
                    }
                    catch (FormatException)
                    {
                        Hostname = value;
                        AddressType = AddressTypeEnum.Hostname;
                        IpAddress = new IPAddress(0);
                    }

                }
                else
                {
                    // A value that is not a legal hostname throws ArgumentOutOfRangeException from
                    // the Hostname setter.
                    Hostname = value;
                    AddressType = AddressTypeEnum.Hostname;
                    IpAddress = new IPAddress(0);
                }
            }
        }

        public byte[] MacAddress
        {
            get 
            { 
                byte[] ret;
                lock (m_macAddressLock)
                { 
                    // Returns the stored array itself, so a caller writing into it changes this
                    // object.
                    ret = m_macAddressArray;
                }
                return ret;
            }
            set 
            { 
                lock (m_macAddressLock) 
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("MacAddress");
                    }
                    if (value.Length != 6)
                    {
                        throw new ArgumentOutOfRangeException("MacAddress");
                    }
                    m_macAddressArray = value; 
                } 
            }
        }

        public string MacAddressString
        {
            get 
            {
                // get the 6 byte array form Mac Address
                byte[] macAddress = this.MacAddress;
                // Example: bytes 0,1,2,10,11,255 give "00-01-02-0a-0b-ff".
                string ret = string.Format
                    (
                    "{0:x2}-{1:x2}-{2:x2}-{3:x2}-{4:x2}-{5:x2}", 
                    macAddress[0], 
                    macAddress[1], 
                    macAddress[2], 
                    macAddress[3],
                    macAddress[4],
                    macAddress[5]
                    );
                return ret;
            }
        }

        public bool IsValidIpAddress
        {
            get { return IpAddressIsValid(this.IpAddress); }
        }

        public bool IsValidHostname
        {
            get 
            {
                if ((Hostname == null) || (Hostname == string.Empty))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// False for the all-zero array that marks "unknown" or a rejected gateway MAC.
        /// </summary>
        public bool IsValidMacAddress
        {
            get 
            { 
                bool ret = false;
                foreach(byte b in this.MacAddress)
                {
                    if (0x00 != b)
                    {
                        ret = true;
                        break;
                    }
                }
                return ret; 
            }
        }

        /// <summary>
        /// Orders by address length, so IPv4 comes before IPv6, then byte by byte, then hostname
        /// ignoring case.
        /// </summary>
        public int CompareTo(object obj)
        {
            int ret = -1;
            if (!(obj is IPAddressEX))
            {
                throw new ArgumentException("object is not an IpAddressEX");
            }
            IPAddressEX address = ((IPAddressEX)obj);
            byte[] addressBytes = address.GetAddressBytes();
            byte[] ipBytes = this.IpAddress.GetAddressBytes();

            if (ipBytes.Length < addressBytes.Length)
            {
                ret = -1;
            }
            else if (ipBytes.Length > addressBytes.Length)
            {
                ret = 1;
            }
            else
            {
                ret = 0;
                for (int index = 0; index < ipBytes.Length; ++index)
                {
                    if (ipBytes[index] < addressBytes[index])
                    {
                        ret = -1;
                        break;
                    }
                    else if (ipBytes[index] > addressBytes[index])
                    {
                        ret = 1;
                        break;
                    }
                }

                if (ret == 0)
                {
                    // Ties on address fall back to hostname so entries with the same IP still sort
                    // stably.
                    ret = String.Compare(this.Hostname, address.Hostname, true, CultureInfo.InvariantCulture);
                }
            }

            return ret;
        }

        public byte[] GetAddressBytes()
        {
            return this.IpAddress.GetAddressBytes();
        }

        // ParseHostname - This method is called when a hostname is discovered
        // from an iDNS announcement or iDNS reply or from the user 
        // typing a hostname into the UI.  The hostname is checked
        // for leagal form.  If it fails then null is returned.
        public static IPAddressEX ParseHostname(string hostName)
        {
            IPAddressEX ret = null;
            if (IsLegalHostname(hostName))
            {
                try
                {
                    ret = new IPAddressEX();
                    ret.Hostname = hostName;
                    ret.AddressType = AddressTypeEnum.Hostname;
                }
                catch (Exception)
                {
                    ret = null;
                }

            }
            return ret;
        }


        /// <summary>
        /// ParseIpAddress - gets an IpAddress from a string that has been vetted as being possibly
        /// an IpAddess form.  It is either an IP v6 or an IP v4 form.  This is a short cut to make 
        /// it possible to avoid doing lots of DNS lookups on ip addresses in hostname form such as
        /// 169-254-8-1
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static IPAddressEX ParseIpAddress(string ipAddress)
        {
            IPAddressEX ret = null;
            try
            {
                ret = new IPAddressEX();
                try
                {
                    // Only UnauthorizedAccessException is tolerated here; a parse failure reaches
                    // the outer catch and returns null.
                    ret.IpAddress = IPAddress.Parse(ipAddress);
                }
                catch (System.UnauthorizedAccessException)
                {
                    // Ignore the error and continue processing.  All validation has been done prior
                    // to trying the ip address, so at this point it does not matter if it fails.
                }
                ret.AddressType = AddressTypeEnum.IPAddress;
            }
            catch (Exception)
            {
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// This method is called when either an ip address in a string form or
        /// a hostname is passed in.  It is used to create an IpAddressEX object
        /// as a replacement for System.Net.Dns.GetHostByName
        /// </summary>
        /// <param name="name"></param>
        /// <returns>An IPAddressEX object that is filled with the ip address,  
        /// hostname, and macaddress.</returns>
        public static IPAddressEX ParseIPAddressOrHostname(string name)
        {
            IPAddressEX ipAddressEX = null;

            bool isLegalIPAddress = IPAddressEX.IsLegalIPAddress(name);

            if (isLegalIPAddress)
            {
                    ipAddressEX = IPAddressEX.ParseIpAddress(name);
            }
            else
            {
                ipAddressEX = IPAddressEX.ParseHostname(name);
                if (ipAddressEX != null)
                {
                    // Only hostnames need a forward lookup; parsed addresses already carry their
                    // IP.
                    ipAddressEX.LookupIpAddressV4();
                }
            }
            if (ipAddressEX != null)
            {
                // Tried for any result, including a hostname whose lookup left the address at
                // 0.0.0.0.
                ipAddressEX.LookupMacAddress();
            }
            return ipAddressEX;
        }

        #region public LookUp...() Methods


        /// <summary>
        /// This routine looks up a hostname for a given IpAddress.  If the lookup is
        /// successful,  it sets the HostName, and AddressType properties.  If it is
        /// unsuccessful, it makes the Hostname an empty string and sets the addressType
        /// to be the same as the IpAddress.
        /// </summary>
        public bool LookupHostname()
        {
            lock (m_lookupHostnameLock)
            {
                bool ret = false;
                IPAddress ipAddress = this.IpAddress;
                if (IpAddressIsValid(ipAddress)) 
                {
                    try
                    {
                        string ipString = ipAddress.ToString();
                        // Reverse lookup; any failure is swallowed and leaves the previous
                        // Hostname and type unchanged.
                        IPHostEntry ipHostEntry = Dns.GetHostEntry(ipString);
                        this.Hostname = ipHostEntry.HostName;
                        // A resolver that echoes the address string back is treated as no name
                        // found.
                        if (this.Hostname == ipString)
                        {
                            this.Hostname = string.Empty;
                            this.AddressType = AddressTypeEnum.IPAddress;
                        }
                        else
                        {
                            AddressType = AddressTypeEnum.Hostname;
                            ret = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// This routind tries to look up an inet4 (IPv4) address for a given Hostname
        /// If the lookup is successful it sets the IpAddress and AddressType properties
        /// </summary>
        public bool LookupIpAddressV4()
        {
            lock (this.m_lookupIpAddressLock)
            lock (_DNSLookupLock)
            {
                bool ret = false;
                string hostname = this.Hostname;

                if (!string.IsNullOrEmpty(hostname))
                {

                    // first check the quick cache list to see if we already have a
                    // recent instance to test
                    DNSLookupInfo dnsLookupInfo = null;
                    bool cacheHit = false;
                    // Both successes and failures are cached, so a bad name is not retried until
                    // it ages out.
                    if (DNSLookupDictionary.ContainsKey(hostname))
                    {
                        dnsLookupInfo = DNSLookupDictionary[hostname];

                        // if we found the item, remove it if it is older than the max age being preserved
                        if ((DateTime.Now - dnsLookupInfo.TimeStamp) > IPAddressEX.DNSLookupCacheAge)
                        {
                            DNSLookupDictionary.Remove(hostname);
                        }
                        else
                        {
                            cacheHit = true;
                        }
                    }

                    // if we got a hit in the cache, simply use it, succees or failed
                    if (cacheHit)
                    {
                        this.IpAddress = dnsLookupInfo.IpAddress;
                        ret = dnsLookupInfo.Success;
                    }
                    // if we missed the cache test we have to make sure we are not
                    // too far into a failure situation to bother to try for a new one
                    else
                    {
                        // While failures stay at or above the limit, lookups stop and return false
                        // until the cool-off resets the count.
                        if (DNSLookupFailureCount >= DNSLookupMaxFailures)
                        {
                            this.IpAddress = new IPAddress(0);
                            ret = false;
                        }
                        // the dns failures have cooled down enough to try
                        // a new lookup, so do it now
                        else
                        {
                            try
                            {
                                // look up the hostname
                                IPHostEntry ipAddressList = Dns.GetHostEntry(hostname);
                                // with no IpV4 alias the address is 0.0.0.0 and the lookup fails
                                this.IpAddress = new IPAddress(0);
                                // pick off the first IpV4 alias
                                for (int index = 0; index < ipAddressList.AddressList.Length; ++index)
                                {
                                    if (ipAddressList.AddressList[index].AddressFamily == AddressFamily.InterNetwork)
                                    {
                                        this.IpAddress = ipAddressList.AddressList[index];
                                        ret = true;
                                        break;
                                    }
                                }
                                // clear the DNS Failure count since the DNS query was successful
                                DNSLookupFailureCount = 0;
                            }
                            catch (Exception)
                            {
                                this.IpAddress = new IPAddress(0);
                                ret = false;
                                // increment the DNS Failure count
                                DNSLookupFailureCount++;
                            }
                            dnsLookupInfo = new DNSLookupInfo(this.IpAddress, DateTime.Now, ret);
                            // Guarded because a caller may have added the same hostname through
                            // DNSLookupDictionary since the check above.
                            if (!DNSLookupDictionary.ContainsKey(hostname))
                            {
                                DNSLookupDictionary.Add(hostname, dnsLookupInfo);
                            }
                        }
                    }
                }

                return ret;
            }
        }

        public bool LookupMacAddress()
        {
            lock (this.m_lookupMacAddressLock)
            {
                this.SetMacAddressArray();
                return this.IsValidMacAddress;
            }
        }

        #endregion

        // used by the PC IO Library lan discovery routine
        public static bool IsLegalHostname(string hostname)
        {
            char[] chars = new char[0];
            if (hostname != null)
            {
                chars = hostname.ToCharArray();
            }

            // first character has to be alphanumeric
            if (chars.Length <= 0 || !Char.IsLetterOrDigit(chars[0]))
            {
                return false;
            }

            bool ret = true;
            // Dots are allowed anywhere after the first character, so "a..b" passes.
            for (int index = 1; index < chars.Length; index++)
            {
                // subsequent characters have to be alphanumeric, '-', '.' or '_'
                if (!Char.IsLetterOrDigit(chars[index])
                    && '-' != chars[index]
                    && '.' != chars[index]
                    && '_' != chars[index])
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        // used by the PC IO Library lan discovery routine
        public static bool IsLegalIPAddress(string name)
        {
            bool ret = false;
            
            // first select strings with correct number of '.' and only numeric characters 
            //  except for the '.'.
            if (name != null)
            {
                ret = true;
                int periodCount = 0;
                for(int i=0; i<name.Length; i++)
                {
                    if (0 == String.Compare(name.Substring(i,1), "."))
                    {
                        periodCount++;
                    }
                    else if (!char.IsDigit(name,i))
                    {
                        ret = false;
                        break;
                    }
                }
                // if there are not exactly 3 '.'s, fail it
                if (periodCount != 3)
                {
                    ret = false;
                }
            }

            // now ask if .Net thinks that it is a legit Ip Address
            if (ret)
            {
                try
                {
                    IPAddress.Parse(name);
                }
                catch (FormatException)
                {
                    ret = false;
                }
            }
            return ret;
        }


        /// <summary>
        /// Accepts "aa-bb-cc-dd-ee-ff" or the same with ':', and returns six zero bytes for any
        /// other form.
        /// </summary>
        public static byte[] GetMacAddressArray(string macAddress)
        {
            byte[] ret = new byte[6];

            if (macAddress == null)
            {
                throw new ArgumentNullException("macAddress");
            }

            if (macAddress.Length != 17)
            {
                return ret;
            }

            // the 3rd, 6th, 9th, 12th, and 15th characters have to be '-' or ':'
            string sep = macAddress.Substring(2, 1);
            if ((sep != "-") && (sep != ":"))
            {
                return ret;
            }

            if ((macAddress.Substring(5, 1) != sep)
                || (macAddress.Substring(8, 1) != sep)
                || (macAddress.Substring(11, 1) != sep)
                || (macAddress.Substring(14, 1) != sep))
            {
                return ret;
            }

            byte[] bytes = new byte[6];
            try
            {
                for (int index = 0; index < 6; ++index)
                {
                    // Parts sit at offsets 0, 3, 6, 9, 12 and 15; one bad hex pair leaves the
                    // whole result zero.
                    bytes[index] = byte.Parse(macAddress.Substring(index * 3, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }

                ret = bytes;
            }
            catch { }

            return ret;
        }

        private static bool ValidMacAddress(byte[] macAddress)
        {
            bool ret = false;
            if (macAddress.Length == 6)
            {
                if((macAddress[0] != 0x00)
                    || (macAddress[1] != 0x00)
                    || (macAddress[2] != 0x00)
                    || (macAddress[3] != 0x00)
                    || (macAddress[4] != 0x00)
                    || (macAddress[5] != 0x00))
                {
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// SendArp returns the MAC address associated with an IP address. This is the IPv4 version.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "SendARP", ExactSpelling = true)]
        private static extern int SendArp(UInt32 destIp, UInt32 srcIp, UInt32[] pMacAddr, ref UInt32 pMacAddrBytes);

        private static byte[] GetMacAddressArrayIPv4(UInt32 destIp)
        {
            int macAddressStatus = 0;       // 0 == success
            // Two 32-bit words give room for eight bytes; only the first six are read.
            UInt32[] multilongMacAddress = new uint[2];
            UInt32 multilongMacAddressSize = 6;
            byte[] ret = new byte[6];

            try
            { 
                // request the Destination IP's Mac using the SendArp() command.
                macAddressStatus = SendArp(destIp, 0, multilongMacAddress, ref multilongMacAddressSize);
                if (0 == macAddressStatus)
                {
                    // convert the multi-long response to a byte[6] response
                    ret[0] = (byte)(multilongMacAddress[0] & 0x000000FF);
                    ret[1] = (byte)((multilongMacAddress[0] >> 8) & 0x000000FF);
                    ret[2] = (byte)((multilongMacAddress[0] >> 16) & 0x000000FF);
                    ret[3] = (byte)((multilongMacAddress[0] >> 24) & 0x000000FF);
                    ret[4] = (byte)(multilongMacAddress[1] & 0x000000FF);
                    ret[5] = (byte)((multilongMacAddress[1] >> 8) & 0x000000FF);
                }
            }
            catch (EntryPointNotFoundException)
            {
                // continue - PC may not support <5ms capability for GetMacAddress, but hostname scans will still work.
            }

            return ret;
        }


        /// <summary>
        /// Assumes IPv4; BitConverter reads the four address bytes in network order as the native
        /// value SendARP takes.
        /// </summary>
        private void SetMacAddressArray()
        {
            byte[] ipArray = IpAddress.GetAddressBytes();
            uint destIp = BitConverter.ToUInt32(ipArray, 0);

            // Get Mac Address Array using IP v4
            this.MacAddress = GetMacAddressArrayIPv4(destIp);

            // check for gateway address therefore the mac returned is
            // not the destination intrsmuent, but the LAN gateway access point(router).
            // If the gateway address is encountered, zero the Mac Address
            // because the IP address is correct.
            if (ValidMacAddress(this.MacAddress))
            {
                // Filled once per instance; gateways added later are not seen.
                if (m_gatewayMacAddressDictionary.Count == 0)
                {
                    // fill the dictionary the first time a valid Mac Address is seen
                    FillGatewayPhysicalAddressDictionary();
                }

                // look up the physical address in the gateway dictionary
                String senderPhysicalAddress = new PhysicalAddress(this.MacAddress).ToString();

                if (m_gatewayMacAddressDictionary.ContainsKey(senderPhysicalAddress))
                {
                    byte[] nullMacAddress = new byte[6];
                    // A MAC equal to a local gateway's belongs to the router, not the instrument,
                    // so it is cleared to zero.
                    this.MacAddress = nullMacAddress;   // Invalidate Mac Address
                }
            }
        }

        /// <summary>
        /// Check that the IpAddress is not empty
        /// Equivalent to "0.0.0.0"
        /// </summary>
        private static bool IpAddressIsValid(IPAddress ipAddress)
        {
            if (ipAddress.ToString() == "0.0.0.0")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Because the PC may route the PHYSICAL mac address to the gateway in its ARP table where you may
        /// expect to get the physical mac address of the target instrument, it is necessary to build a list 
        /// of gateway physical addresses sent out of the PC's adapters in order to reject them.
        /// </summary>
        private static PhysicalAddress GetPhysicalAddressFromIPv4Address(IPAddress ipAddress)
        {
            byte[] ipArray = ipAddress.GetAddressBytes();
            uint destIp = BitConverter.ToUInt32(ipArray, 0);

            // Get Mac Address Array using IP v4
            byte[] macAddress = GetMacAddressArrayIPv4(destIp);

            return new PhysicalAddress(macAddress);
        }

        /// <summary>
        /// This puts all Gateway physical addresses of the Ethernet adapters in the Dictionary.  It has a little
        /// bit of overhead when it happens to fire, but the discovery is run infrequently.  It only fires when
        /// LookupMacAddress() finds a valid Mac Address.
        /// </summary>
        private void FillGatewayPhysicalAddressDictionary()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            // Loop Over all interfaces to search for valid gateway mac address
            foreach (NetworkInterface adapter in interfaces)
            {
                // Only Ethernet adapters are scanned for gateways.
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    IPInterfaceProperties ipInterface = adapter.GetIPProperties();
                    PhysicalAddress adapterAddress = adapter.GetPhysicalAddress();
                    GatewayIPAddressInformationCollection gatewayArray = ipInterface.GatewayAddresses;

                    // Loop Over all Ip-specific gatweays of a given interface
                    foreach (GatewayIPAddressInformation ipGatewayAddress in gatewayArray)
                    {
                        IPAddress ipAddress = ipGatewayAddress.Address;

                        // Check if the gateway address is meaningful
                        if (IpAddressIsValid(ipAddress))
                        {
                            // Get the MAC address of the router
                            String gatewayMacAddress = GetPhysicalAddressFromIPv4Address(ipAddress).ToString();

                            // Add the router Mac Address to the local dictionary
                            if (!m_gatewayMacAddressDictionary.ContainsKey(gatewayMacAddress))
                            {
                                m_gatewayMacAddressDictionary.Add(gatewayMacAddress, gatewayMacAddress);
                            }
                        }
                    }
                }
            }
        }
    }
}
