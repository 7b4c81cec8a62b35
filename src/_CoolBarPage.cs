/*
 * Declares a COM dual interface with one method, which takes a property name as a by-reference
 * BSTR that the implementation may overwrite.
 */
using System.Runtime.InteropServices;

namespace ComCtl3
{
	[ComImport]
	[Guid("38911D8D-E448-11D0-84A3-00DD01104159")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _CoolBarPage
	{
		[DispId(1610809344)]
		void PropertyChanged([In][Out][MarshalAs(UnmanagedType.BStr)] ref string sPropertyName);
	}
}
