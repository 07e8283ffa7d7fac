/*
 * Connects .NET handlers for the WritingResult event to a COM object's connection point. The first
 * add looks up the connection point. Each added handler then gets its own sink helper, which is
 * advised separately and keeps the cookie it gets back. A remove unadvises the first helper
 * holding an equal delegate. Removing the last helper releases the connection point and resets the
 * state, so a later add connects again. Every path that changes this state locks on the provider
 * instance.
 */
namespace HANDWRITINGLib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed class _DHandwritingEvents_EventProvider : _DHandwritingEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, in the order added. It is null before the first
        /// add and again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means there is no connection yet, and add_WritingResult checks it to decide
        /// whether to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            Guid iid = typeof(_DHandwritingEvents).GUID;
            // The connection point is found by the GUID of the event interface, so the COM object
            // must expose that exact source interface.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_WritingResult(_DHandwritingEvents_WritingResultEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DHandwritingEvents_SinkHelper helper = new _DHandwritingEvents_SinkHelper();
                // The helper is added to the list only after Advise returns, so a throwing Advise
                // leaves the list unchanged.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_WritingResultDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_WritingResult(_DHandwritingEvents_WritingResultEventHandler value)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is read before removal, so count == 1 means the matched helper was
                    // the only one. For example, after one add and one remove, the list is
                    // emptied, the connection point is released and both fields become null.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DHandwritingEvents_SinkHelper helper = (_DHandwritingEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate Equals compares target and method. Only the first match is
                        // removed, so a handler added twice needs two removes.
                        if ((helper.m_WritingResultDelegate != null) && helper.m_WritingResultDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public _DHandwritingEvents_EventProvider(object RCWWithEvents)
        {
            // The cast queries the COM object for IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWWithEvents;
        }

        public void Dispose()
        {
            typeof(_DHandwritingEvents_EventProvider).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // The cleanup has already run by this point, so suppressing finalization stops it from
            // running a second time.
            GC.SuppressFinalize(this);
        }

        event _DHandwritingEvents_WritingResultEventHandler _DHandwritingEvents_Event.WritingResult
        {
            add
            {
                this.add_WritingResult(value);
            }
            remove
            {
                this.remove_WritingResult(value);
            }
        }

        /// <summary>
        /// Dispose calls this by reflection. Each sink still in the list is disconnected by its
        /// cookie and the connection point is released; a finalizer must not throw, so failures
        /// are swallowed.
        /// </summary>
        ~_DHandwritingEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    // The connection point is null when no handler was ever added or after all
                    // handlers were removed, and then there is nothing to disconnect.
                    if (this.m_ConnectionPoint != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DHandwritingEvents_SinkHelper helper = (_DHandwritingEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
