/*
 * Connects managed event subscriptions on the camera component to its COM connection point for
 * _DXElvimexCamEvents. The constructor stores only the container; Init looks up the connection
 * point the first time a handler is added. Each add, for any of the 21 events, creates a new sink
 * helper, advises it, and stores the returned cookie and the handler in that helper's field for
 * the event. The helper then goes into one list shared by all events. Each remove unadvises the
 * first helper holding an equal handler for that event and, once the list is empty, releases the
 * connection point so the next add starts over. Every accessor and the finalizer lock on the
 * provider instance, and Dispose runs the finalizer's cleanup at once.
 */
namespace XElvimexCM140MCLLib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _DXElvimexCamEvents_EventProvider : _DXElvimexCamEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never replaced; Init asks it for the connection point
        /// again each time one is needed.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds sink helpers for all 21 events together. It is null before the first add and after
        /// the last remove, and it is recreated by Init.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null whenever nothing is subscribed. The accessors use it as the test for whether Init
        /// must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the instance lock and only when m_ConnectionPoint is null. It resolves
        /// the connection point and starts a new, empty helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // Id of the outgoing interface to connect to.
            Guid riid = typeof(_DXElvimexCamEvents).GUID;
            // The ComTypes declaration returns void, so a failing HRESULT comes back as an
            // exception. That exception leaves add before any helper is created.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // A new list is needed here because the last remove sets the list to null together
            // with the connection point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscription to OnlineStatusChanged. Its add and remove follow the same pattern as every
        /// other event in this class and differ only in which helper field holds the handler.
        /// </summary>
        public event _DXElvimexCamEvents_OnlineStatusChangedEventHandler OnlineStatusChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                // The accessors and the finalizer all lock this instance, so two threads never
                // change the lazy setup, the list or the connection point at the same time.
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    // m_ConnectionPoint is null before the first add and again after the last
                    // helper is removed, so this is where the connection is set up or rebuilt.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // Every add gets its own helper and its own Advise, even for a handler that is
                    // already subscribed. Adding the same handler twice gives two connections and
                    // two list entries.
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    // Advise gives the helper to the component as a sink and returns a cookie. If
                    // Advise throws, the exception leaves the accessor after the finally block
                    // releases the lock, and nothing has been added to the list.
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    // The cookie is the only way to end this connection later, whether in remove
                    // or in the finalizer.
                    helper.m_dwCookie = cookie;
                    // Only this delegate field is set, so removes for other events never match
                    // this helper. A null handler is not rejected here; the helper is still
                    // advised with the field left null.
                    helper.m_OnlineStatusChangedDelegate = value;
                    // The same list holds helpers for every event, which matters for the count
                    // test in remove.
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            // Removes one subscription for this handler. A handler that was never added, or was
            // already removed, changes nothing.
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // Null before any add and after the last helper is gone; in that case there is
                    // nothing to search.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is read before any removal. The loop breaks right after it
                        // removes an entry, so it never reads past the shortened list.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // The null test skips helpers made for other events. Delegate equality
                            // compares target and method, so a new delegate built from the same
                            // instance method matches one added earlier.
                            if ((helper.m_OnlineStatusChangedDelegate != null) && helper.m_OnlineStatusChangedDelegate.Equals(value))
                            {
                                // The helper leaves the list before its connection is ended.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty. For example, with two helpers for any events,
                                // removing one sees count 2 and keeps the connection point;
                                // removing the other sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    // Releases this side's reference to the connection point. The
                                    // next add looks it up again through Init.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Setting the list to null as well tells later removes and the
                                    // finalizer that nothing is subscribed.
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first matching helper is removed, so a handler added
                                // twice needs two removes.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as OnlineStatusChanged. The handler is kept in
        /// m_SynchronizationStatusChangedDelegate and receives the synchronization flag.
        /// </summary>
        public event _DXElvimexCamEvents_SynchronizationStatusChangedEventHandler SynchronizationStatusChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        // Init replaces the list as well as the connection point, so an add after
                        // a full unsubscribe starts from an empty list.
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_SynchronizationStatusChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Helpers created by other events' add accessors leave this field null
                            // and are passed over.
                            if ((helper.m_SynchronizationStatusChangedDelegate != null) && helper.m_SynchronizationStatusChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes to the flag for sending to the camera. A second subscription of the same
        /// handler is a separate connection with its own cookie.
        /// </summary>
        public event _DXElvimexCamEvents_SendingToCameraStatusChangedEventHandler SendingToCameraStatusChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    // The cookie comes back through the out parameter and is kept on the helper,
                    // not in this class, so each subscription carries its own.
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_SendingToCameraStatusChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_SendingToCameraStatusChangedDelegate != null) && helper.m_SendingToCameraStatusChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // After this, m_aEventSinkHelpers is null until the next add,
                                    // and the null check at the top of remove makes later removes
                                    // do nothing.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes to the flag for receiving from the camera. It shares one connection point and
        /// one list with all other events.
        /// </summary>
        public event _DXElvimexCamEvents_ReceivingFromCameraStatusChangedEventHandler ReceivingFromCameraStatusChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                // Init, Advise and list growth all happen inside the try, so the finally block
                // releases the lock even when any of them throws.
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ReceivingFromCameraStatusChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ReceivingFromCameraStatusChangedDelegate != null) && helper.m_ReceivingFromCameraStatusChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise ends the connection for this one cookie only; other
                                // helpers on the same connection point stay advised.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to CommPortChanged. The handler receives the port id as a plain int.
        /// </summary>
        public event _DXElvimexCamEvents_CommPortChangedEventHandler CommPortChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_CommPortChangedDelegate = value;
                    // Appending at the end means remove scans older subscriptions first and takes
                    // the earliest equal one.
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_CommPortChangedDelegate != null) && helper.m_CommPortChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The release happens only when no helper for any event remains,
                                // not when the last handler of this event goes.
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to ModelNameChanged. Its handler receives the model name as a managed
        /// string.
        /// </summary>
        public event _DXElvimexCamEvents_ModelNameChangedEventHandler ModelNameChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // The helper's field type is the ModelNameChanged delegate, so only a handler
                    // of that type can be stored or matched here.
                    helper.m_ModelNameChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Equals on the stored delegate also compares invocation lists, so a
                            // combined delegate matches only an equally combined one.
                            if ((helper.m_ModelNameChangedDelegate != null) && helper.m_ModelNameChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to CameraIDChanged, handled the same way as the other string events.
        /// </summary>
        public event _DXElvimexCamEvents_CameraIDChangedEventHandler CameraIDChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Each helper stores one handler, so two different handlers for this event
                    // become two helpers and two connections.
                    helper.m_CameraIDChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_CameraIDChangedDelegate != null) && helper.m_CameraIDChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // With one CameraIDChanged helper and one GainLevelChanged helper,
                                // removing this one sees count 2, so the connection point stays
                                // for the other.
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to FirmwareVersionChanged; its handler receives the version text.
        /// </summary>
        public event _DXElvimexCamEvents_FirmwareVersionChangedEventHandler FirmwareVersionChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        // A first add for any event runs Init here; later adds reuse the same
                        // connection point until it is released.
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_FirmwareVersionChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_FirmwareVersionChangedDelegate != null) && helper.m_FirmwareVersionChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // If Unadvise throws, the exception leaves remove once the lock is
                                // released, and the helper is already out of the list.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to UserIDChanged; its handler receives the user id as a string.
        /// </summary>
        public event _DXElvimexCamEvents_UserIDChangedEventHandler UserIDChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // The delegate is stored after Advise has succeeded, so a helper in the list
                    // always has a valid cookie.
                    helper.m_UserIDChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // A null value never matches, because every helper with a null field
                            // for this event is skipped first.
                            if ((helper.m_UserIDChangedDelegate != null) && helper.m_UserIDChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to ShutterModeChanged; its handler receives a mode index.
        /// </summary>
        public event _DXElvimexCamEvents_ShutterModeChangedEventHandler ShutterModeChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    // Each call creates its own connection, so the component keeps one advised
                    // sink per subscription.
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ShutterModeChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ShutterModeChangedDelegate != null) && helper.m_ShutterModeChangedDelegate.Equals(value))
                            {
                                // The index i is used both to remove the entry and, through
                                // helper, to find its cookie, so the helper is read before
                                // RemoveAt.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to ShutterSpeedChanged; its handler receives the new speed value as an int.
        /// </summary>
        public event _DXElvimexCamEvents_ShutterSpeedChangedEventHandler ShutterSpeedChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // The helper is added to the list last, so the list only holds helpers that
                    // Advise accepted.
                    helper.m_ShutterSpeedChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ShutterSpeedChangedDelegate != null) && helper.m_ShutterSpeedChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count was taken before the loop; 1 here means this was the only
                                // subscription of any kind.
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to ProgrammableExposureChanged; its handler receives one int value.
        /// </summary>
        public event _DXElvimexCamEvents_ProgrammableExposureChangedEventHandler ProgrammableExposureChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ProgrammableExposureChangedDelegate = value;
                    // The list is not typed, so remove and the finalizer cast each entry back to
                    // the helper type.
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ProgrammableExposureChangedDelegate != null) && helper.m_ProgrammableExposureChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Marshal.ReleaseComObject decrements this wrapper's reference
                                    // count on the connection point. Using the released reference
                                    // again would fail, which is why the field is cleared at once.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to TriggerModeChanged; its handler receives a mode index.
        /// </summary>
        public event _DXElvimexCamEvents_TriggerModeChangedEventHandler TriggerModeChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Stored in m_TriggerModeChangedDelegate, which is separate from
                    // m_ShutterModeChangedDelegate even though both handlers take a mode index.
                    helper.m_TriggerModeChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // The first helper in list order whose trigger-mode handler equals
                            // value is the one unadvised.
                            if ((helper.m_TriggerModeChangedDelegate != null) && helper.m_TriggerModeChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to TriggerPolarityChanged; its handler receives the polarity as an int.
        /// </summary>
        public event _DXElvimexCamEvents_TriggerPolarityChangedEventHandler TriggerPolarityChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Between Advise and this assignment the helper's field is still null; both
                    // steps happen under the lock, before the helper is visible in the list.
                    helper.m_TriggerPolarityChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_TriggerPolarityChangedDelegate != null) && helper.m_TriggerPolarityChangedDelegate.Equals(value))
                            {
                                // Removal shifts later entries down by one. Because of the break,
                                // no index after i is read again.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to TriggerInputChanged; its handler receives one int value.
        /// </summary>
        public event _DXElvimexCamEvents_TriggerInputChangedEventHandler TriggerInputChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // One helper per subscription means the list grows by one for each add,
                    // whatever event it is for.
                    helper.m_TriggerInputChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_TriggerInputChangedDelegate != null) && helper.m_TriggerInputChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // If this removal empties the list, the connection point is
                                // released on the next step and the list is set to null.
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to BitAllocationChanged; its handler receives the new bit count as an int.
        /// </summary>
        public event _DXElvimexCamEvents_BitAllocationChangedEventHandler BitAllocationChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Stored in this event's field only; a removal for another event never matches
                    // this helper.
                    helper.m_BitAllocationChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Removing a BitAllocationChanged handler that was never added finds
                            // no match and leaves the list and connection point as they were.
                            if ((helper.m_BitAllocationChangedDelegate != null) && helper.m_BitAllocationChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to ScanFormatChanged; its handler receives a format index.
        /// </summary>
        public event _DXElvimexCamEvents_ScanFormatChangedEventHandler ScanFormatChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // The helper becomes reachable for removal and for the finalizer only after
                    // this Add.
                    helper.m_ScanFormatChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // The scan starts at index 0 on every call, so the cost grows with the
                            // number of helpers for all events.
                            if ((helper.m_ScanFormatChangedDelegate != null) && helper.m_ScanFormatChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to VBinningChanged; its handler receives the new binning mode as an int.
        /// </summary>
        public event _DXElvimexCamEvents_VBinningChangedEventHandler VBinningChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Like every add here, this relies on Init having run at least once since the
                    // last full release.
                    helper.m_VBinningChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_VBinningChangedDelegate != null) && helper.m_VBinningChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // After this, m_ConnectionPoint is also null, so the next add
                                    // for any event calls Init again.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to GainLevelChanged; its handler receives the new gain level.
        /// </summary>
        public event _DXElvimexCamEvents_GainLevelChangedEventHandler GainLevelChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Stored under the lock with the other steps, so a remove running at the same
                    // time sees either the whole helper or none of it.
                    helper.m_GainLevelChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // A handler added once for GainLevelChanged and once for
                            // BlackLevelChanged lives in two helpers; this test finds only the
                            // gain-level one.
                            if ((helper.m_GainLevelChangedDelegate != null) && helper.m_GainLevelChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to BlackLevelChanged; its handler receives the new black level.
        /// </summary>
        public event _DXElvimexCamEvents_BlackLevelChangedEventHandler BlackLevelChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // The cookie was stored just before this line, so the helper is complete when
                    // it enters the list.
                    helper.m_BlackLevelChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Matching uses only this event's field, even though the list also
                            // holds helpers for the other 20 events.
                            if ((helper.m_BlackLevelChangedDelegate != null) && helper.m_BlackLevelChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscription to EEPROMAreaChanged, the only event whose handler takes three ints: area
        /// number, offset and data.
        /// </summary>
        public event _DXElvimexCamEvents_EEPROMAreaChangedEventHandler EEPROMAreaChanged
        {
            add
            {
                _DXElvimexCamEvents_SinkHelper helper;
                Monitor.Enter(this);
                try
                {
                    int cookie;
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    helper = new _DXElvimexCamEvents_SinkHelper();
                    this.m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Each helper holds a single handler, so a helper's event is decided by which
                    // of its fields is non-null.
                    helper.m_EEPROMAreaChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Equal means the same target and method, so re-creating the delegate
                            // from the same method and instance is enough to remove it.
                            if ((helper.m_EEPROMAreaChangedDelegate != null) && helper.m_EEPROMAreaChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // For example, when this event's helper is the only one left,
                                    // count is 1, the connection point is released here, and both
                                    // fields go back to their state before any subscription.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if container does not expose
        /// IConnectionPointContainer. No COM call happens until the first add.
        /// </summary>
        public _DXElvimexCamEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Ends every subscription still held: unadvises each sink helper and releases the
        /// connection point. Errors from COM are swallowed, so none escapes the finalizer.
        /// </summary>
        ~_DXElvimexCamEvents_EventProvider()
        {
            // Takes the same lock as the accessors, so cleanup cannot run in the middle of an add
            // or remove.
            Monitor.Enter(this);
            try
            {
                // Null when nothing was ever subscribed or after the last remove; in both cases
                // there is nothing to end.
                if (this.m_ConnectionPoint != null)
                {
                    // The list is non-null whenever the connection point is, because Init sets
                    // both and remove clears both together.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DXElvimexCamEvents_SinkHelper helper = (_DXElvimexCamEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Ends each remaining subscription by the cookie stored when it was added.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Drops this side's reference to the connection point once every cookie has
                    // been unadvised.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The lock is released whether or not the COM calls succeeded.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the same cleanup as the finalizer, at once, and then keeps the garbage collector
        /// from running it again.
        /// </summary>
        public void Dispose()
        {
            // Finalize is protected, so it is reached through reflection with instance and
            // non-public binding flags. This runs the finalizer body above on the calling thread.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Without this, the finalizer would run again later, when the object is collected.
            GC.SuppressFinalize(this);
        }
    }
}
