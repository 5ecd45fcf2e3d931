namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for LookupMacAddress.
	/// </summary>
	public class LookupMacAddress : MacAddressProvider
	{
		public override void GetMacAddress(IPAddressEX ipAddressEX)
		{
			// A null entry is skipped rather than thrown on.
			if (ipAddressEX != null)
			{
				ipAddressEX.LookupMacAddress();
			}
		}
	}
}
