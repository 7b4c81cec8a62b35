/*
 * Declares the COM dual interface of a coolbar band, which exposes Picture and Tag as property get
 * and set pairs.
 */
using System.Runtime.InteropServices;
using stdole;

namespace ComCtl3
{
	[ComImport]
	[Guid("5522DAF7-06D6-11D2-8D70-00A0C98B28E2")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _Band
	{
		/// <summary>
		/// Each setter shares its getter's DispId because COM tells a property put from a get by
		/// invoke kind, not by id.
		/// </summary>
		[DispId(1745027104)]
		void set_Picture([In][MarshalAs(UnmanagedType.Interface)] StdPicture value);

		[DispId(1745027104)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Picture();

		[DispId(1745027097)]
		void set_Tag([In][Out][MarshalAs(UnmanagedType.Struct)] ref object value);

		[DispId(1745027097)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Tag();
	}
}
