/*
 * Coordinates a shutdown request between processes through two named, auto-reset kernel events
 * whose names come from a port number. One side calls WaitShutDownEvent to start a background loop
 * that polls the request event every 100 ms, runs the callback, sets the response event and raises
 * a global flag. The other side calls Notify to set the request event and, optionally, block until
 * the response arrives. Both handles are created or opened on first use and then cached, and
 * StopWaitShutDown cancels the loop.
 */
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace DICOMIZER
{
    class ListenerNamedEventsHandler
    {
        /// <summary>
        /// The Global prefix puts the events in the machine-wide kernel namespace, so processes in
        /// other sessions open the same events.
        /// </summary>
        readonly string eventNamePrefix = @"Global\MPLUS_EVENT_";

        System.Threading.Tasks.Task waiterTsk = null;
        System.Threading.CancellationTokenSource waiterTskCancellationTokenSource;
        System.Threading.CancellationToken waiterTskCancellationToken;

        /// <summary>
        /// Makes the event names unique per port; it stays -1 only until the constructor assigns
        /// it.
        /// </summary>
        private int _port = -1;

        EventWaitHandle _shutDownEvent;
        EventWaitHandle _shutDownResponseEvent;

        public ListenerNamedEventsHandler(int port)
        {
            _port = port;
        }

        /// <summary>
        /// For port 104 this yields Global\MPLUS_EVENT_104, and the response event name is the same
        /// with _OK appended.
        /// </summary>
        string RequestShutDownEventName => eventNamePrefix + _port.ToString();
        /// <summary>
        /// Created or opened on first access and then reused for the lifetime of this instance.
        /// </summary>
        EventWaitHandle ShutDownEvent => _shutDownEvent == null? _shutDownEvent= GetWaitEventHandle(RequestShutDownEventName): _shutDownEvent;

        string RequestShutDownResponseEventName => RequestShutDownEventName + "_OK";
        EventWaitHandle ShutDownResponseEvent => _shutDownResponseEvent == null ? _shutDownResponseEvent = GetWaitEventHandle(RequestShutDownResponseEventName) : _shutDownResponseEvent;

        /// <summary>
        /// timeOut is in seconds and is multiplied by 1000, so the default -1 becomes -1000, which
        /// WaitShutDownResponse treats as an infinite wait. It returns false if the set fails or
        /// the response does not arrive in time.
        /// </summary>
        public bool Notify(bool waitResponse = true, int timeOut = -1)
            { var retVal = ShutDownEvent.Set(); if (retVal & waitResponse) return WaitShutDownResponse(timeOut*1000); else return retVal; }

        bool SendShutDownResponse() => ShutDownResponseEvent.Set();

        /// <summary>
        /// A positive value is in milliseconds; zero or a negative value blocks until the response
        /// event is set.
        /// </summary>
        bool WaitShutDownResponse(int timeOut)
        {
            if (timeOut > 0)
                return ShutDownResponseEvent.WaitOne(timeOut);
            else
                return ShutDownResponseEvent.WaitOne();
        }

        public delegate void OnEventReceived();

        /// <summary>
        /// Cancels only while a waiter exists and is not already cancelled, completed or faulted;
        /// the loop notices within one 100 ms poll.
        /// </summary>
        public void StopWaitShutDown()
        {
            if (waiterTskCancellationTokenSource != null && waiterTskCancellationToken != null && waiterTsk != null && !waiterTskCancellationTokenSource.IsCancellationRequested && !waiterTsk.IsCanceled && waiterTsk.Status != System.Threading.Tasks.TaskStatus.RanToCompletion && waiterTsk.Status != System.Threading.Tasks.TaskStatus.Faulted)
                waiterTskCancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Each call replaces the stored token source and task, so StopWaitShutDown can only stop
        /// the most recent waiter.
        /// </summary>
        public void WaitShutDownEvent(OnEventReceived cb)
        {
            var ev = ShutDownEvent;

            waiterTskCancellationTokenSource = new System.Threading.CancellationTokenSource();
            waiterTskCancellationToken = waiterTskCancellationTokenSource.Token;

            waiterTsk = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                while (!waiterTskCancellationToken.IsCancellationRequested)
                {
                    // The short timeout lets the loop re-check cancellation between waits. The
                    // loop keeps running after a request, so a later Set is handled again.
                    if (ev.WaitOne(100))
                    {
                        // DoAction
                        cb?.Invoke();

                        // Send Shutdown Confirmation
                        SendShutDownResponse();
                        DICOMCommon.GlobalObjects.WasListenerShutDownByOtherUser = true;
                    }
                }
            }
            );
        }


        static EventWaitHandle GetWaitEventHandle(string eventName)
        {
            // Setup the soon to be event so that everyone has full control
            EventWaitHandleSecurity security = new EventWaitHandleSecurity();
            // WorldSid covers every account, so processes running under other users can open and
            // set the event.
            security.AddAccessRule(new EventWaitHandleAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                                              EventWaitHandleRights.FullControl, AccessControlType.Allow));
            
            bool createdNew;
            // Opens the event if another process already created it. The security argument takes
            // effect only when the event is newly created, and createdNew is ignored.
            return new EventWaitHandle(false, EventResetMode.AutoReset, eventName, out createdNew, security);
        }
    }
}
