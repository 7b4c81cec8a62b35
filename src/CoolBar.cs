/*
 * Declares the delegate types for the CoolBar control's events. There is one delegate per method
 * of the __CoolBar event interface, with the same parameter list, marshaling attributes and
 * by-reference parameters, so a handler built on a delegate receives exactly what that event
 * method receives. Where a parameter is passed by ref, any value the handler assigns goes back to
 * whoever invoked the delegate.
 */
using System.Runtime.InteropServices;
using VBRUN;


namespace ComCtl3
{
	/// <summary>
	/// ComVisible(false) keeps these delegates out of the type information that COM clients see, so
	/// only .NET code uses them.
	/// </summary>
	[ComVisible(false)]
	public delegate void __CoolBar_ClickEventHandler();

	[ComVisible(false)]
	public delegate void __CoolBar_DblClickEventHandler();

	[ComVisible(false)]
	public delegate void __CoolBar_HeightChangedEventHandler([In] float NewHeight);

	[ComVisible(false)]
	public delegate void __CoolBar_MouseDownEventHandler([In] short button, [In] short Shift, [In] float x, [In] float y);

	[ComVisible(false)]
	public delegate void __CoolBar_MouseMoveEventHandler([In] short button, [In] short Shift, [In] float x, [In] float y);

	[ComVisible(false)]
	public delegate void __CoolBar_MouseUpEventHandler([In] short button, [In] short Shift, [In] float x, [In] float y);

	[ComVisible(false)]
	public delegate void __CoolBar_OLECompleteDragEventHandler([In][Out] ref int Effect);

	/// <summary>
	/// Data is marshaled as a COM interface pointer, and every argument is by reference, so a
	/// handler may replace any of them, Data included.
	/// </summary>
	[ComVisible(false)]
	public delegate void __CoolBar_OLEDragDropEventHandler([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref int Effect, [In][Out] ref short button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y);

	[ComVisible(false)]
	public delegate void __CoolBar_OLEDragOverEventHandler([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref int Effect, [In][Out] ref short button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y, [In][Out] ref short State);

	[ComVisible(false)]
	public delegate void __CoolBar_OLEGiveFeedbackEventHandler([In][Out] ref int Effect, [In][Out] ref bool DefaultCursors);

	[ComVisible(false)]
	public delegate void __CoolBar_OLESetDataEventHandler([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref short DataFormat);

	[ComVisible(false)]
	public delegate void __CoolBar_OLEStartDragEventHandler([In][Out][MarshalAs(UnmanagedType.Interface)] ref DataObject Data, [In][Out] ref int AllowedEffects);

	[ComVisible(false)]
	public delegate void __CoolBar_ResizeEventHandler();
}
