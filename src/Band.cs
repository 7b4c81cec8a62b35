using System.Runtime.InteropServices;

namespace ComCtl3
{
	/// <summary>
	/// Coclass interface of BandClass: it carries _Band's Guid, so `new Band()` creates a BandClass.
	/// </summary>
	[ComImport]
	[Guid("5522DAF7-06D6-11D2-8D70-00A0C98B28E2")]
	[CoClass(typeof(BandClass))]
	public interface Band : _Band
	{
	}
}
