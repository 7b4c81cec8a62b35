/*
 * Lets .NET code subscribe to and unsubscribe from the events of a COM object that supports
 * connection points. The first add of any handler looks up the object's connection point for the
 * __CoolBar event interface. Each handler then gets its own __CoolBar_SinkHelper, advised
 * separately, with only that handler's delegate set, and kept in one shared list. Removing a
 * handler finds the first helper holding an equal delegate and unadvises it by its cookie. When
 * that helper was the last one of any event kind, the connection point is released so a later add
 * starts over. Every add and remove runs under a lock on the provider instance.
 */
namespace ComCtl3
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class __CoolBar_EventProvider : __CoolBar_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used only by Init to look up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per registered handler, in the order they were added. It is null
        /// until the first add and null again after the last handler is removed, which is why the
        /// remove methods test it instead of the connection point.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the provider is not connected yet or has been fully released. Add methods
        /// call Init whenever they find it null, and remove methods clear it together with the
        /// helper list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run under the lock with the container already set. It looks up the connection point
        /// by the GUID of the __CoolBar interface, which the sink helpers implement, and starts a
        /// new, empty helper list. It only runs while the connection point is null, and in that
        /// state the list is null too, so no live helper is dropped.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid eventsGuid = typeof(__CoolBar).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call creates a separate sink and a separate connection. Adding the same handler
        /// twice therefore makes it run twice per event until it is removed twice.
        /// </summary>
        public void add_OLECompleteDrag(__CoolBar_OLECompleteDragEventHandler handler)
        {
            // Locking on the instance makes the lazy Init, the Advise and the list update one step
            // with respect to every other add and remove on this provider.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                // If Advise throws, the helper never joins the list, and the finally block still
                // releases the lock. The cookie is stored before the helper joins the list, so
                // remove_ always has a valid cookie to pass to Unadvise.
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                // The delegate is assigned only after Advise, so an event that arrives in between
                // finds a null delegate, which the sink helper skips.
                item.m_OLECompleteDragDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Disconnects only the first helper whose OLECompleteDrag delegate equals the handler. A
        /// handler that was never added, or a call made when no handler is registered, changes
        /// nothing.
        /// </summary>
        public void remove_OLECompleteDrag(__CoolBar_OLECompleteDragEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is the list size before any removal, so it also tells whether the
                    // helper found is the last one left.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OLECompleteDragDelegate != null) && helper.m_OLECompleteDragDelegate.Equals(handler))
                            {
                                // Removing by index in the middle of the scan is harmless because
                                // the loop exits right after a match.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Helpers for other events share the same connection point, so the
                                // test covers the whole list. With count 2, one helper remains and
                                // the connection stays open; with count 1, the list is now empty.
                                if (count > 1)
                                {
                                    break;
                                }
                                // Releasing the connection point and nulling both fields puts the
                                // provider back in its initial state, so the next add of any event
                                // calls Init again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same sequence as the other add methods: lazy Init, a new helper advised on
        /// the shared connection point, then only its OLEDragDrop delegate set.
        /// </summary>
        public void add_OLEDragDrop(__CoolBar_OLEDragDropEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                // Advise writes the cookie straight into the helper through the out argument.
                // remove_OLEDragDrop later passes that same cookie to Unadvise.
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_OLEDragDropDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The match uses delegate Equals, so a new delegate instance over the same target and
        /// method removes the earlier registration. Helpers whose OLEDragDrop delegate is null are
        /// skipped, which leaves handlers for other events untouched.
        /// </summary>
        public void remove_OLEDragDrop(__CoolBar_OLEDragDropEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing was ever added, or the last handler was already
                // removed, so there is nothing to scan.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OLEDragDropDelegate != null) && helper.m_OLEDragDropDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // For example, with one OLEDragDrop and one Click handler added,
                                // count is 2. Removing the OLEDragDrop handler unadvises its
                                // cookie and leaves the Click helper and the connection point in
                                // place.
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock is held across the Advise call, so other threads that add or remove handlers
        /// wait until the COM call returns.
        /// </summary>
        public void add_OLEDragOver(__CoolBar_OLEDragOverEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A fresh helper is used even when others exist, because each helper carries just
                // one delegate and one cookie.
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_OLEDragOverDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The loop breaks right after a match, so if the same handler was added twice, a second
        /// call is needed to remove the other copy.
        /// </summary>
        public void remove_OLEDragOver(__CoolBar_OLEDragOverEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OLEDragOverDelegate != null) && helper.m_OLEDragOverDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise gets the cookie that Advise stored in this helper,
                                // which stops delivery to this one sink only.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                // Reached only when the removed helper was the sole entry in the
                                // list.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// When the connection point is null, either before the first add or after a full release,
        /// Init runs again and creates a new helper list before this helper joins it.
        /// </summary>
        public void add_OLEGiveFeedback(__CoolBar_OLEGiveFeedbackEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_OLEGiveFeedbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked case: one OLEGiveFeedback handler is registered and nothing else, so count is 1.
        /// The helper at index 0 matches, is removed and unadvised, and since count is not above 1
        /// the connection point is released and both fields become null.
        /// </summary>
        public void remove_OLEGiveFeedback(__CoolBar_OLEGiveFeedbackEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty list skips the scan, because the do-while body reads index 0 before
                    // it checks the bound.
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OLEGiveFeedbackDelegate != null) && helper.m_OLEGiveFeedbackDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an OLESetData handler through its own sink; handlers already registered for other
        /// events are not affected.
        /// </summary>
        public void add_OLESetData(__CoolBar_OLESetDataEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                // If Advise throws, the exception propagates after the lock is released. The
                // connection point and list that Init may have just set up stay in place for later
                // calls.
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_OLESetDataDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Compares against m_OLESetDataDelegate only. A helper added for a different event has
        /// this field null and can't match.
        /// </summary>
        public void remove_OLESetData(__CoolBar_OLESetDataEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OLESetDataDelegate != null) && helper.m_OLESetDataDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example with three helpers: count is 3, so after one is removed
                                // the loop exits with two left and the connection still open.
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern for OLEStartDrag. The new helper's other delegate fields stay
        /// null, so this sink forwards only OLEStartDrag calls.
        /// </summary>
        public void add_OLEStartDrag(__CoolBar_OLEStartDragEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_OLEStartDragDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Scans upward from index 0, so among several equal handlers the earliest one added is
        /// removed first.
        /// </summary>
        public void remove_OLEStartDrag(__CoolBar_OLEStartDragEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_OLEStartDragDelegate != null) && helper.m_OLEStartDragDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Resize handlers take no arguments; registration is otherwise the same as for the other
        /// events.
        /// </summary>
        public void add_Resize(__CoolBar_ResizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_ResizeDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The list and the connection point are read and changed inside the lock. A concurrent add
        /// therefore can't see the list nulled while the connection point is still set.
        /// </summary>
        public void remove_Resize(__CoolBar_ResizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ResizeDelegate != null) && helper.m_ResizeDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point, and the field is nulled at once so no later
                                // call goes through the released wrapper.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each MouseMove registration adds one more sink on the same connection point. Every sink
        /// receives each event the object raises but forwards only the kind whose delegate it
        /// holds.
        /// </summary>
        public void add_MouseMove(__CoolBar_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// RemoveAt keeps the remaining helpers in their original order, so later removals still
        /// find the earliest matching registration first.
        /// </summary>
        public void remove_MouseMove(__CoolBar_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registering a null handler still advises a helper, but that helper forwards nothing.
        /// remove_MouseDown can't find it either, because it skips helpers whose delegate is null.
        /// </summary>
        public void add_MouseDown(__CoolBar_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds and disconnects a single registration of the given MouseDown handler, leaving any
        /// duplicates registered.
        /// </summary>
        public void remove_MouseDown(__CoolBar_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// MouseUp registration uses the same steps as MouseDown, with its own helper and cookie.
        /// </summary>
        public void add_MouseUp(__CoolBar_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// If the handler is not found, the loop runs through all count entries and leaves both the
        /// list and the connection point as they were.
        /// </summary>
        public void remove_MouseUp(__CoolBar_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Click registration: lazy Init, then a helper with only m_ClickDelegate set.
        /// </summary>
        public void add_Click(__CoolBar_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Compares by delegate Equals, so removing with an unequal delegate instance, such as one
        /// bound to another target, leaves the registration active.
        /// </summary>
        public void remove_Click(__CoolBar_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// DblClick registration is independent of Click; each keeps its own helper and cookie.
        /// </summary>
        public void add_DblClick(__CoolBar_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock is released in the finally block even if Unadvise or ReleaseComObject throws.
        /// </summary>
        public void remove_DblClick(__CoolBar_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// HeightChanged registrations follow the same lazy-connect and per-handler-sink scheme as
        /// every other event here.
        /// </summary>
        public void add_HeightChanged(__CoolBar_HeightChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CoolBar_SinkHelper item = new __CoolBar_SinkHelper();
                this.m_ConnectionPoint.Advise(item, out item.m_dwCookie);
                item.m_HeightChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removing the last remaining helper here releases the shared connection point, whatever
        /// events the earlier helpers were for.
        /// </summary>
        public void remove_HeightChanged(__CoolBar_HeightChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __CoolBar_SinkHelper helper = (__CoolBar_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_HeightChangedDelegate != null) && helper.m_HeightChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count > 1)
                                {
                                    break;
                                }
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The container is cast without a check, so an object that doesn't implement
        /// IConnectionPointContainer makes the constructor throw InvalidCastException. No
        /// connection is made until the first add.
        /// </summary>
        public __CoolBar_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// C# code can't call Finalize directly, so it is looked up through reflection and invoked
        /// on this instance. SuppressFinalize then stops the garbage collector from running it a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
