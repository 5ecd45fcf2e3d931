namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for LXIServerDiscovery.
	/// </summary>
	public abstract class LXIServerDiscovery
	{
		/// <summary>
		/// Implementations return the discovered servers, which LXIServers turns into the cached
		/// list.
		/// </summary>
		public abstract IPAddressEX[] GetLocalServers();
	}
}
