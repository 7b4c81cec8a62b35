/*
 * Declares the COM collection interface for bands, with add, remove and clear operations and an
 * enumeration that .NET code can walk with foreach.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ComCtl3
{
	[ComImport]
	[Guid("5522DAF9-06D6-11D2-8D70-00A0C98B28E2")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _Bands : IEnumerable
	{
		/// <summary>
		/// The defaults declared here let C# callers omit trailing arguments. Image and Child
		/// travel as VARIANTs, and Child's default is marked as an IDispatch constant.
		/// </summary>
		[DispId(1610809355)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Band Add([In][Optional][DefaultParameterValue(-1)] int Index, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string Key, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string Caption, [In][Optional][DefaultParameterValue((short)0)][MarshalAs(UnmanagedType.Struct)] object Image, [In][Optional][DefaultParameterValue(false)] bool NewRow, [In][Optional][MarshalAs(UnmanagedType.Struct)][IDispatchConstant] object Child, [In] bool Visible = true);

		[DispId(1610809356)]
		void Remove([In][MarshalAs(UnmanagedType.Struct)] object Index);

		[DispId(1610809357)]
		void Clear();

		/// <summary>
		/// DispId -4 is the standard enumerator id. The custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator, and new hides the inherited IEnumerable member so that
		/// calls through _Bands bind to this COM slot.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
