namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for MacAddressProvider.
	/// </summary>
	public abstract class MacAddressProvider
	{
		// callback to provide progress infomration for gui to run asynchronously
		public delegate void ProgressCallback(int length, int count, IPAddressEX ipAddressEX);

		public void GetMacAddresses(IPAddressEX[] ipAddressEXArray)
		{
			GetMacAddresses(ipAddressEXArray,null);
		}

		/// <summary>
		/// A null array throws; the callback gets length, zero-based index and the element after
		/// each lookup.
		/// </summary>
		public void GetMacAddresses(IPAddressEX[] ipAddressEXArray, ProgressCallback callback)
		{
			for (int index=0; index < ipAddressEXArray.Length; index++)
			{
				this.GetMacAddress(ipAddressEXArray[index]);

                if (callback != null)
				    callback(ipAddressEXArray.Length, index, ipAddressEXArray[index]);
			}	
		}

		public abstract void GetMacAddress(IPAddressEX ipAddressEX);
	}
}
