namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for LookupHostName.
	/// </summary>
	public class LookupHostName : HostNameProvider
	{
		public override void GetHostName(IPAddressEX ipAddressEX)
		{
			// A null entry is skipped rather than thrown on.
			if (ipAddressEX != null)
			{
				ipAddressEX.LookupHostname();
			}
		}
	}
}
