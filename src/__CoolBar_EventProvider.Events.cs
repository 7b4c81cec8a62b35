/*
 * Implements each event of __CoolBar_Event explicitly, with every accessor passing its handler
 * unchanged to the provider's add_ or remove_ method of the same name. The finalizer tears the
 * connection down. Under a lock on the provider, it unadvises the cookie of each sink helper at
 * the connection point, releases that connection point's COM wrapper, and sets m_ConnectionPoint
 * and m_aEventSinkHelpers to null.
 */
namespace ComCtl3
{
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class __CoolBar_EventProvider
    {
        /// <summary>
        /// Because the implementation is explicit, handlers can only be attached through a
        /// __CoolBar_Event reference, which is how the example and the tests attach them.
        /// </summary>
        event __CoolBar_MouseMoveEventHandler __CoolBar_Event.MouseMove
        {
            add { this.add_MouseMove(value); }
            remove { this.remove_MouseMove(value); }
        }

        event __CoolBar_MouseDownEventHandler __CoolBar_Event.MouseDown
        {
            add { this.add_MouseDown(value); }
            remove { this.remove_MouseDown(value); }
        }

        event __CoolBar_ClickEventHandler __CoolBar_Event.Click
        {
            add { this.add_Click(value); }
            remove { this.remove_Click(value); }
        }

        event __CoolBar_DblClickEventHandler __CoolBar_Event.DblClick
        {
            add { this.add_DblClick(value); }
            remove { this.remove_DblClick(value); }
        }

        event __CoolBar_MouseUpEventHandler __CoolBar_Event.MouseUp
        {
            add { this.add_MouseUp(value); }
            remove { this.remove_MouseUp(value); }
        }

        event __CoolBar_OLECompleteDragEventHandler __CoolBar_Event.OLECompleteDrag
        {
            add { this.add_OLECompleteDrag(value); }
            remove { this.remove_OLECompleteDrag(value); }
        }

        event __CoolBar_OLEDragDropEventHandler __CoolBar_Event.OLEDragDrop
        {
            add { this.add_OLEDragDrop(value); }
            remove { this.remove_OLEDragDrop(value); }
        }

        event __CoolBar_OLEDragOverEventHandler __CoolBar_Event.OLEDragOver
        {
            add { this.add_OLEDragOver(value); }
            remove { this.remove_OLEDragOver(value); }
        }

        event __CoolBar_OLEGiveFeedbackEventHandler __CoolBar_Event.OLEGiveFeedback
        {
            add { this.add_OLEGiveFeedback(value); }
            remove { this.remove_OLEGiveFeedback(value); }
        }

        event __CoolBar_OLESetDataEventHandler __CoolBar_Event.OLESetData
        {
            add { this.add_OLESetData(value); }
            remove { this.remove_OLESetData(value); }
        }

        event __CoolBar_OLEStartDragEventHandler __CoolBar_Event.OLEStartDrag
        {
            add { this.add_OLEStartDrag(value); }
            remove { this.remove_OLEStartDrag(value); }
        }

        event __CoolBar_ResizeEventHandler __CoolBar_Event.Resize
        {
            add { this.add_Resize(value); }
            remove { this.remove_Resize(value); }
        }

        event __CoolBar_HeightChangedEventHandler __CoolBar_Event.HeightChanged
        {
            add { this.add_HeightChanged(value); }
            remove { this.remove_HeightChanged(value); }
        }

        /// <summary>
        /// Unadvises every sink still connected and releases the connection point, so that a later
        /// add_ runs Init again. Dispose runs it too. With nothing connected it does nothing.
        /// </summary>
        ~__CoolBar_EventProvider()
        {
            // The lock is taken on the provider object itself, so any other code that locks this
            // instance waits until the sinks are unadvised.
            Monitor.Enter(this);
            try
            {
                // After one run has set the field to null, a second run finds null and skips the
                // whole teardown.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (__CoolBar_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        // Against the stub control, each call removes the sink with the matching
                        // cookie, so AdvisedSinks is 0 when the loop ends, as the Dispose test
                        // asserts.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // With the stub control, this release brings the block's reference count to
                    // zero, which frees the block and lowers OpenConnectionPoints to 0.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                // Exit sits in finally so that the lock is freed even when Unadvise or the release
                // throws.
                Monitor.Exit(this);
            }
        }
    }
}
