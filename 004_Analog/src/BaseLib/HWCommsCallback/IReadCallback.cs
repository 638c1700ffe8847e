using Analog.BaseLib.IC;
namespace Analog.BaseLib.HWCommsCallback
{
	/// <summary>
	/// Summary description for IReadBack.
	/// </summary>
	public interface IReadCallback
	{
		/// <summary>
		/// Called with the returned packages once read data is ready.
		/// </summary>
		void DataReady(PackageReturn packs);
	}
}
