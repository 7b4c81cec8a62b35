/*
 * Declares COM methods of the CoolBar control: starting an OLE drag, a refresh, and a hidden about
 * box.
 */
using System.Runtime.InteropServices;

namespace ComCtl3
{
	[ComImport]
	[Guid("38911D91-E448-11D0-84A3-00DD01104159")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _CoolBar
	{
		[DispId(1610809364)]
		void OLEDrag();

		/// <summary>
		/// -550 and -552 are the standard stock dispatch ids.
		/// </summary>
		[DispId(-550)]
		void Refresh();

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(-552)]
		void AboutBox();
	}
}
