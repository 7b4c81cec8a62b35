using System.Runtime.InteropServices;

namespace ComCtl3
{
	/// <summary>
	/// Managed events of the source interface __CoolBar. The runtime reads ComEventInterface to
	/// create the provider that connects each handler to the control.
	/// </summary>
	[ComEventInterface(typeof(__CoolBar), typeof(__CoolBar_EventProvider))]
	[ComVisible(false)]
	public interface __CoolBar_Event
	{
		event __CoolBar_MouseMoveEventHandler MouseMove;
		event __CoolBar_MouseDownEventHandler MouseDown;
		event __CoolBar_ClickEventHandler Click;
		event __CoolBar_DblClickEventHandler DblClick;
		event __CoolBar_MouseUpEventHandler MouseUp;
		event __CoolBar_OLECompleteDragEventHandler OLECompleteDrag;
		event __CoolBar_OLEDragDropEventHandler OLEDragDrop;
		event __CoolBar_OLEDragOverEventHandler OLEDragOver;
		event __CoolBar_OLEGiveFeedbackEventHandler OLEGiveFeedback;
		event __CoolBar_OLESetDataEventHandler OLESetData;
		event __CoolBar_OLEStartDragEventHandler OLEStartDrag;
		event __CoolBar_ResizeEventHandler Resize;
		event __CoolBar_HeightChangedEventHandler HeightChanged;
	}
}
