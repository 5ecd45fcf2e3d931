/*
 * Resolves host names for an array of addresses one element at a time, passing each to the
 * subclass's GetHostName and then, if a callback is given, reporting the array length and
 * zero-based index.
 */
namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// Summary description for HostNameProvider.
	/// </summary>
	public abstract class HostNameProvider
	{
		public delegate void ProgressCallback(int length, int count, IPAddressEX ipAddressEX);

		public void GetHostNames(IPAddressEX[] ipAddressEXArray)
		{
			GetHostNames(ipAddressEXArray,null);
		}

		public void GetHostNames(IPAddressEX[] ipAddressEXArray, ProgressCallback callback)
		{
			for (int index=0;index<ipAddressEXArray.Length;index++)
			{
				this.GetHostName(ipAddressEXArray[index]);

                // The callback runs after each lookup, so for three addresses it gets counts 0, 1
                // and 2, never 3.
                if (callback != null)
					callback(ipAddressEXArray.Length,index, ipAddressEXArray[index]);
			}	
		}

		public abstract void GetHostName(IPAddressEX ipAddressEX);
	}
}
