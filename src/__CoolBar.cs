/*
 * Declares the CoolBar's outgoing event interface as a pure dispatch interface. Events are invoked
 * by DispId, so the ids, not the order of the methods, identify each event. PreserveSig on every
 * member keeps each signature exactly as declared, with no HRESULT translation.
 */
using System.Runtime.InteropServices;
using VBRUN;


namespace ComCtl3
{
	[ComImport]
	[Guid("38911D96-E448-11D0-84A3-00DD01104159")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __CoolBar
	{
		/// <summary>
		/// The ids from -600 to -607 are standard stock ids for click and mouse events, while ids 1
		/// through 8 are this control's own events.
		/// </summary>
		[PreserveSig]
		[DispId(-606)]
		void MouseMove([In] short button, [In] short Shift, [In] float x, [In] float y);

		[PreserveSig]
		[DispId(-605)]
		void MouseDown([In] short button, [In] short Shift, [In] float x, [In] float y);

		[PreserveSig]
		[DispId(-600)]
		void Click();

		[PreserveSig]
		[DispId(-601)]
		void DblClick();

		[PreserveSig]
		[DispId(-607)]
		void MouseUp([In] short button, [In] short Shift, [In] float x, [In] float y);

		[PreserveSig]
		[DispId(1)]
		void OLECompleteDrag([In][Out] ref int Effect);

		/// <summary>
		/// Every OLE argument is passed by reference, so a sink can change Effect or the other
		/// values, and those changes return to the caller.
		/// </summary>
		[PreserveSig]
		[DispId(2)]
		void OLEDragDrop([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref int Effect, [In][Out] ref short button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y);

		[PreserveSig]
		[DispId(3)]
		void OLEDragOver([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref int Effect, [In][Out] ref short button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y, [In][Out] ref short State);

		[PreserveSig]
		[DispId(4)]
		void OLEGiveFeedback([In][Out] ref int Effect, [In][Out] ref bool DefaultCursors);

		[PreserveSig]
		[DispId(5)]
		void OLESetData([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref short DataFormat);

		[PreserveSig]
		[DispId(6)]
		void OLEStartDrag([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref int AllowedEffects);

		[PreserveSig]
		[DispId(7)]
		void Resize();

		/// <summary>
		/// FUiDefault marks HeightChanged as the default event that design tools present for this
		/// control.
		/// </summary>
		[PreserveSig]
		[TypeLibFunc(TypeLibFuncFlags.FUiDefault)]
		[DispId(8)]
		void HeightChanged([In] float NewHeight);
	}
}
