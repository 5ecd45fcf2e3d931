using System.Threading;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for LookupHostName.
	/// </summary>
	public class LookupHostName : HostNameProvider
	{
		public override void GetHostName(IPAddressEX ipAddressEX)
		{
			// the following requests the current .NET managed thread number.
			int threadIndex = Thread.CurrentThread.ManagedThreadId;
			// A null entry is skipped; threadIndex is not used further.
			if (ipAddressEX != null)
			{
				ipAddressEX.LookupHostname();
			}
		}
	}
}
