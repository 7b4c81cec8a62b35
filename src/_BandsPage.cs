/*
 * Declares a one-method COM dual interface whose method takes a property name as a by-reference
 * BSTR, so the callee may rewrite it.
 */
using System.Runtime.InteropServices;

namespace ComCtl3
{
	[ComImport]
	[Guid("38911D8F-E448-11D0-84A3-00DD01104159")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _BandsPage
	{
		[DispId(1610809344)]
		void CoolbarPropertyChanged([In][Out][MarshalAs(UnmanagedType.BStr)] ref string sPropertyName);
	}
}
