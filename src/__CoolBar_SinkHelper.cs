/*
 * Receives __CoolBar event calls from the COM object and forwards each one to the matching
 * delegate field, skipping any field that is null. The event provider creates one instance per
 * registered handler, sets a single delegate on it, and stores the Advise cookie in m_dwCookie so
 * the same sink can be unadvised later.
 */
namespace ComCtl3
{
    using System.Runtime.InteropServices;
    using VBRUN;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CoolBar_SinkHelper : __CoolBar
    {
        /// <summary>
        /// The provider sets only one of these fields per instance, and only after Advise, so most
        /// calls on a given sink reach a null field and do nothing.
        /// </summary>
        public __CoolBar_OLECompleteDragEventHandler m_OLECompleteDragDelegate;
        public __CoolBar_OLEDragDropEventHandler m_OLEDragDropDelegate;
        public __CoolBar_OLEDragOverEventHandler m_OLEDragOverDelegate;
        public __CoolBar_OLEGiveFeedbackEventHandler m_OLEGiveFeedbackDelegate;
        public __CoolBar_OLESetDataEventHandler m_OLESetDataDelegate;
        public __CoolBar_OLEStartDragEventHandler m_OLEStartDragDelegate;
        public __CoolBar_ResizeEventHandler m_ResizeDelegate;
        public __CoolBar_MouseMoveEventHandler m_MouseMoveDelegate;
        public __CoolBar_MouseDownEventHandler m_MouseDownDelegate;
        public __CoolBar_MouseUpEventHandler m_MouseUpDelegate;
        public __CoolBar_ClickEventHandler m_ClickDelegate;
        public __CoolBar_DblClickEventHandler m_DblClickDelegate;
        public __CoolBar_HeightChangedEventHandler m_HeightChangedDelegate;
        /// <summary>
        /// Written by Advise through an out argument and read back by the provider when it
        /// unadvises this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, creates sinks.
        /// </summary>
        internal __CoolBar_SinkHelper()
        {
        }

        /// <summary>
        /// The ref parameter is passed straight through, so a new value the handler assigns to
        /// effect is left in this method's argument when it returns.
        /// </summary>
        public void OLECompleteDrag(ref int effect)
        {
            if (this.m_OLECompleteDragDelegate != null)
            {
                this.m_OLECompleteDragDelegate(ref effect);
            }
        }

        /// <summary>
        /// All six arguments are by reference, so any change the handler makes to data, effect,
        /// button, shift, x or y is visible to the caller after the return.
        /// </summary>
        public void OLEDragDrop(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y)
        {
            if (this.m_OLEDragDropDelegate != null)
            {
                this.m_OLEDragDropDelegate(ref data, ref effect, ref button, ref shift, ref x, ref y);
            }
        }

        public void OLEDragOver(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y, ref short state)
        {
            if (this.m_OLEDragOverDelegate != null)
            {
                this.m_OLEDragOverDelegate(ref data, ref effect, ref button, ref shift, ref x, ref y, ref state);
            }
        }

        public void OLEGiveFeedback(ref int effect, ref bool defaultCursors)
        {
            if (this.m_OLEGiveFeedbackDelegate != null)
            {
                this.m_OLEGiveFeedbackDelegate(ref effect, ref defaultCursors);
            }
        }

        /// <summary>
        /// dataFormat goes by reference together with data, so the handler can change either one
        /// before control returns.
        /// </summary>
        public void OLESetData(ref DataObject data, ref short dataFormat)
        {
            if (this.m_OLESetDataDelegate != null)
            {
                this.m_OLESetDataDelegate(ref data, ref dataFormat);
            }
        }

        public void OLEStartDrag(ref DataObject data, ref int allowedEffects)
        {
            if (this.m_OLEStartDragDelegate != null)
            {
                this.m_OLEStartDragDelegate(ref data, ref allowedEffects);
            }
        }

        /// <summary>
        /// With no handler set, Resize and the other parameterless events return without doing
        /// anything.
        /// </summary>
        public void Resize()
        {
            if (this.m_ResizeDelegate != null)
            {
                this.m_ResizeDelegate();
            }
        }

        /// <summary>
        /// Mouse events take their values by value, so changes a handler makes are not passed back
        /// to the caller.
        /// </summary>
        public void MouseMove(short button, short shift, float x, float y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(button, shift, x, y);
            }
        }

        public void MouseDown(short button, short shift, float x, float y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(button, shift, x, y);
            }
        }

        public void MouseUp(short button, short shift, float x, float y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(button, shift, x, y);
            }
        }

        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// newHeight is handed to the handler unchanged, and nothing flows back.
        /// </summary>
        public void HeightChanged(float newHeight)
        {
            if (this.m_HeightChangedDelegate != null)
            {
                this.m_HeightChangedDelegate(newHeight);
            }
        }
    }
}
