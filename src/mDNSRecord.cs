/*
 * Holds what is known about one advertised network service: its DNS and service names, the host
 * address, flags for the protocols it offers, two port numbers and identity strings such as
 * manufacturer, model and firmware version. Instances come only from CreateInstance, which sets
 * the service name and builds the address object from a host name. Every other value starts at a
 * default and is filled in afterwards through the property setters. HostName and IpAddress read
 * through to the shared address object, and IpAddress may make that object look up an IPv4 address
 * on first read.
 */
using System;

namespace Agilent.TMFramework.Connectivity
{
	public class mDNSRecord
	{
		#region Members 
		
		string	m_fullDnsName = String.Empty;
		string	m_serviceName = String.Empty;
		IPAddressEX m_hostIpAddressEx = IPAddressEX.ParseIpAddress("0.0.0.0");
		bool	m_Lxi = false;
		bool	m_http = false;
		bool	m_hislip = false;
		bool	m_scpiRaw = false;  
		bool	m_scpiTelnet = false;  
		bool	m_vxi11 = false;  
		bool	m_scpiRawControl = false;  
		int		m_portScpiRaw = 0;
		/// <summary>
		/// Defaults to 80, while PortScpiRaw defaults to 0 until a caller sets it.
		/// </summary>
		int		m_portHttp = 80;
		string	m_txtvers = String.Empty;

		string	m_manufacturer = String.Empty;
		string	m_model = String.Empty;
		string	m_serialNumber = String.Empty;
		string	m_firmwareVersion = String.Empty;
		string	m_httpPath = String.Empty;




		#endregion

		#region Properties 

		public string FullDnsName
		{
			get { return m_fullDnsName; }
			set { m_fullDnsName = value; }
		}


		public string ServiceName
		{
			get { return m_serviceName; }
			set { m_serviceName = value; }
		}


		public IPAddressEX HostIpAddressEx
		{
			get { return m_hostIpAddressEx; }
			set { m_hostIpAddressEx = value; }
		}


		public string HostName
		{
			get 
			{
				string hostname = String.Empty;
				// A null address object yields an empty string rather than an exception.
				if (m_hostIpAddressEx != null) 
				{
					hostname = m_hostIpAddressEx.Hostname;
				}
				return hostname; 
			}
		}

		public string IpAddress
		{
			get 
			{
				string ipAddress = String.Empty;
				if (m_hostIpAddressEx != null) 
				{
					// If the address is not yet valid, the object is asked to look up an IPv4
					// address first. Reading this property can therefore change the stored address
					// object.
					if (m_hostIpAddressEx.IsValidIpAddress == false)
					{
						m_hostIpAddressEx.LookupIpAddressV4();
					}
					ipAddress = m_hostIpAddressEx.IpAddressString;
				}
				return ipAddress; 
			}
			set
			{
				try 
				{
                    // A malformed string throws FormatException, which is caught below so the old
                    // address stays. A null value throws ArgumentNullException instead, which is
                    // not caught and reaches the caller.
                    System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse(value);
					m_hostIpAddressEx.IpAddress = ipAddress;
				}
				catch (FormatException)
				{
					// Invalid IP address: keep the current value
				}
			}
		}

		public bool Lxi
		{
			get { return m_Lxi; }
			set { m_Lxi = value; }
		}

		public bool Http
		{
			get { return m_http; }
			set { m_http = value; }
		}



		public bool HISlip
		{
			get { return m_hislip; }
			set { m_hislip = value; }
		}

		public bool ScpiRaw
		{
			get { return m_scpiRaw; }
			set { m_scpiRaw = value; }
		}

		public bool ScpiTelnet
		{
			get { return m_scpiTelnet; }
			set { m_scpiTelnet = value; }
		}

		public bool Vxi11
		{
			get { return m_vxi11; }
			set { m_vxi11 = value; }
		}

		public bool ScpiRawControl
		{
			get { return m_scpiRawControl; }
			set { m_scpiRawControl = value; }
		}
		
		public int PortScpiRaw
		{
			get { return m_portScpiRaw; }
			set { m_portScpiRaw = value; }
		}

		public int PortHttp
		{
			get { return m_portHttp; }
			set { m_portHttp = value; }
		}

		public string Txtvers
		{
			get { return m_txtvers; }
			set { m_txtvers = value; }
		}

		public string Manufacturer
		{
			get { return m_manufacturer; }
			set { m_manufacturer = value; }
		}

		public string Model
		{
			get { return m_model; }
			set { m_model = value; }
		}

		public string SerialNumber
		{
			get { return m_serialNumber; }
			set { m_serialNumber = value; }
		}

		public string FirmwareVersion
		{
			get { return m_firmwareVersion; }
			set { m_firmwareVersion = value; }
		}

		public string HttpPath
		{
			get { return m_httpPath; }
			set { m_httpPath = value; }
		}
		#endregion

		#region Constructor and Destructor


		/// <summary>
		/// Being private, this forces callers to go through CreateInstance.
		/// </summary>
		private mDNSRecord()
		{
		}


		~mDNSRecord()
		{
		}
		#endregion

		#region Public Static Methods (Interface)

		/// <summary>
		/// Creates a new object and returns a reference to it.
		/// </summary>
		public static mDNSRecord CreateInstance(string serviceName, string hostName)
		{
			mDNSRecord newObj = new mDNSRecord();
			newObj.m_serviceName = serviceName;
			// The host name is handed to IPAddressEX unchecked, and that object becomes the source
			// for HostName and IpAddress.
			newObj.m_hostIpAddressEx = IPAddressEX.ParseHostname(hostName);

			return newObj;
		}
		#endregion

	}
}
