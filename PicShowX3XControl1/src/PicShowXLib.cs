/*
 * Connects .NET code to a COM picture-display control. IPicShowX3 declares the dual interface used
 * to read and write the control's properties and call its commands. The other two classes deliver
 * the control's outgoing events to .NET delegates. IPicShowX3Events_EventProvider holds the
 * control's IConnectionPointContainer, looks up one connection point on the first add, and for
 * every add creates a fresh IPicShowX3Events_SinkHelper, registers it with Advise and keeps it in
 * a list along with its cookie. When the control raises an event, the connection point calls each
 * registered sink, and each sink forwards the call to the one delegate it holds. A remove
 * unadvises the first sink holding an equal delegate and releases the connection point once the
 * last sink is gone, with every add and remove serialized by a lock on the provider.
 */
namespace PicShowX3XControl1
{
    using System.Runtime.InteropServices;
    using StdVCL;
    using stdole;

    /// <summary>
    /// ComImport means the runtime gives no body to these members: every call goes to the COM
    /// object behind the reference, either through its vtable or by DispId through IDispatch, as
    /// the dual and dispatchable flags allow. For such an interface the declaration order fixes the
    /// vtable slots, so members must not be reordered, inserted or removed unless the server
    /// changes the same way, and each DispId must equal the id the server assigns.
    /// </summary>
    [ComImport, Guid("f5ff0d8f-7895-4226-bad8-5bb3a9484a54"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPicShowX3
    {
        /// <summary>
        /// No member here is marked PreserveSig, so a failing HRESULT from the control is thrown as
        /// an exception instead of being returned. Every bool travels as a COM VARIANT_BOOL, the
        /// default for COM interfaces.
        /// </summary>
        [DispId(0xc9)]
        bool AutoSize { get; set; }
        /// <summary>
        /// The enum-typed properties cross the COM boundary as their underlying integers, so a
        /// value outside the enum's named members is passed along without a check on this side.
        /// </summary>
        [DispId(0xca)]
        TxBevelCut BevelInner { get; set; }
        [DispId(0xcb)]
        TxBevelCut BevelOuter { get; set; }
        [DispId(0xcc)]
        TxBevelKind BevelKind { get; set; }
        [DispId(0xcd)]
        TxBackgroundMode BgMode { get; set; }
        /// <summary>
        /// ComAliasName only records the type library's alias for tools. The managed type is the
        /// stdole IPictureDisp interface itself, and the control receives a reference to the
        /// caller's picture object.
        /// </summary>
        [DispId(0xce), ComAliasName("stdole.IPictureDisp")]
        IPictureDisp BgPicture { get; set; }
        [DispId(0xcf)]
        bool Center { get; set; }
        /// <summary>
        /// OLE_COLOR crosses as a plain 32-bit unsigned integer. Converting to or from
        /// System.Drawing.Color is left to the caller, for example with ColorTranslator.ToOle and
        /// FromOle.
        /// </summary>
        [DispId(-501), ComAliasName("stdole.OLE_COLOR")]
        uint Color { get; set; }
        /// <summary>
        /// Delay, and Step further down, are 16-bit unsigned values, so they hold only 0 through
        /// 65535. A larger int must be narrowed by the caller before it is assigned.
        /// </summary>
        [DispId(0xd0)]
        ushort Delay { get; set; }
        [DispId(0xd1)]
        bool DockSite { get; set; }
        /// <summary>
        /// DragCursor is a signed 16-bit value, so it ranges from -32768 to 32767.
        /// </summary>
        [DispId(0xd2)]
        short DragCursor { get; set; }
        [DispId(0xd3)]
        TxDragMode DragMode { get; set; }
        [DispId(-514)]
        bool Enabled { get; set; }
        [DispId(0xd4)]
        bool ExactTiming { get; set; }
        [DispId(0xd5), ComAliasName("stdole.OLE_COLOR")]
        uint FrameColor { get; set; }
        /// <summary>
        /// FrameWidth is a full 32-bit int, unlike the 16-bit Delay and Step.
        /// </summary>
        [DispId(0xd6)]
        int FrameWidth { get; set; }
        [DispId(0xd7)]
        bool Manual { get; set; }
        [DispId(0xd8)]
        bool OverDraw { get; set; }
        [DispId(0xd9)]
        bool ParentColor { get; set; }
        [DispId(-523), ComAliasName("stdole.IPictureDisp")]
        IPictureDisp Picture { get; set; }
        [DispId(0xda)]
        bool Proportional { get; set; }
        [DispId(0xdb)]
        bool Reverse { get; set; }
        [DispId(0xdc)]
        bool Stretch { get; set; }
        [DispId(0xdd)]
        ushort Step { get; set; }
        /// <summary>
        /// Style holds a single byte, 0 through 255. StyleName is a separate string property with
        /// its own DispId.
        /// </summary>
        [DispId(0xde)]
        byte Style { get; set; }
        [DispId(0xdf)]
        string StyleName { get; set; }
        [DispId(0xe0)]
        bool Threaded { get; set; }
        [DispId(0xe1)]
        TxThreadPriority ThreadPriority { get; set; }
        [DispId(0xe2)]
        bool Visible { get; set; }
        /// <summary>
        /// Execute, Stop and Clear take no arguments and return nothing; their effect is seen only
        /// through the control's state and events.
        /// </summary>
        [DispId(0xe3)]
        void Execute();
        [DispId(0xe4)]
        void Stop();
        [DispId(0xe5)]
        void Clear();
        /// <summary>
        /// Names is passed as a COM interface pointer to the caller's IStrings object. The int
        /// result is the method's own return value, separate from anything written into Names.
        /// </summary>
        [DispId(0xe6)]
        int GetStyleNames([In, MarshalAs(UnmanagedType.Interface)] IStrings Names);
        /// <summary>
        /// Busy and Empty declare only getters, so neither early nor late-bound callers can assign
        /// them through this interface.
        /// </summary>
        [DispId(0xe7)]
        bool Busy { get; }
        [DispId(0xe8)]
        bool Empty { get; }
        /// <summary>
        /// Progress is a signed 16-bit value that can be written as well as read.
        /// </summary>
        [DispId(0xe9)]
        short Progress { get; set; }
        /// <summary>
        /// The string is marshalled as a BSTR. A null string reaches the control as a null BSTR.
        /// </summary>
        [DispId(0xea)]
        void setkey([In, MarshalAs(UnmanagedType.BStr)] string str);
        /// <summary>
        /// LoadPictureFile takes the path as a BSTR, the same way setkey takes its argument.
        /// </summary>
        [DispId(0xeb)]
        void LoadPictureFile([In, MarshalAs(UnmanagedType.BStr)] string str);
        /// <summary>
        /// SetPicture and the four Set methods after it are members in their own right, with
        /// DispIds distinct from the Picture, BgPicture, BgMode, FrameColor and FrameWidth property
        /// setters. A late-bound caller reaches them by these ids, not through the properties.
        /// </summary>
        [DispId(0xec)]
        void SetPicture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] IPictureDisp Value);
        [DispId(0xed)]
        void SetBgPicture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] IPictureDisp Value);
        [DispId(0xee)]
        void SetBgMode([In] TxBackgroundMode Value);
        /// <summary>
        /// The colour is passed as the same 32-bit OLE_COLOR value the FrameColor property uses.
        /// </summary>
        [DispId(0xef)]
        void SetFrameColor([In, ComAliasName("stdole.OLE_COLOR")] uint Value);
        /// <summary>
        /// The id is written in decimal where its neighbours use hex. 240 equals 0xf0, so the ids
        /// still run without a gap from 0xef to 0xf1.
        /// </summary>
        [DispId(240)]
        void SetFrameWidth([In] int Value);
        /// <summary>
        /// DoubleBuffered is read-write, unlike AlignDisabled and VisibleDockClientCount that
        /// follow, which declare only getters.
        /// </summary>
        [DispId(0xf1)]
        bool DoubleBuffered { get; set; }
        [DispId(0xf2)]
        bool AlignDisabled { get; }
        [DispId(0xf3)]
        int VisibleDockClientCount { get; }
        /// <summary>
        /// These methods take no arguments. The int and bool results come back as return values; a
        /// failure arrives as an exception.
        /// </summary>
        [DispId(0xf4)]
        int DrawTextBiDiModeFlagsReadingOnly();
        [DispId(0xf5)]
        void InitiateAction();
        [DispId(0xf6)]
        bool IsRightToLeft();
        [DispId(0xf7)]
        bool UseRightToLeftReading();
        [DispId(0xf8)]
        bool UseRightToLeftScrollBar();
        /// <summary>
        /// IsSubComponent is marshalled as a VARIANT_BOOL, like every other bool on this interface.
        /// </summary>
        [DispId(0xf9)]
        void SetSubComponent([In] bool IsSubComponent);
    }

    /// <summary>
    /// FHidden keeps the class out of type-library browsers. ClassInterfaceType.None means no class
    /// interface is generated, so COM reaches an instance only through IPicShowX3Events. The
    /// provider makes one instance per added handler and sets only one delegate field on it, so
    /// each sink acts as a single subscription.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class IPicShowX3Events_SinkHelper : IPicShowX3Events
    {
        /// <summary>
        /// Holds the cookie from IConnectionPoint.Advise. The remove methods pass it to Unadvise to
        /// end this sink's connection, so it must not be changed after the provider stores it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// All delegate fields start null. The connection point calls every event method on every
        /// sink, so a sink set up for one event finds the other fields null and ignores those
        /// calls.
        /// </summary>
        public IPicShowX3Events_OnCanResizeEventHandler m_OnCanResizeDelegate = null;
        public IPicShowX3Events_OnChangeEventHandler m_OnChangeDelegate = null;
        public IPicShowX3Events_OnClickEventHandler m_OnClickDelegate = null;
        public IPicShowX3Events_OnCompleteEventHandler m_OnCompleteDelegate = null;
        public IPicShowX3Events_OnConstrainedResizeEventHandler m_OnConstrainedResizeDelegate = null;
        public IPicShowX3Events_OnDblClickEventHandler m_OnDblClickDelegate = null;
        public IPicShowX3Events_OnKeyPressEventHandler m_OnKeyPressDelegate = null;
        public IPicShowX3Events_OnMouseEnterEventHandler m_OnMouseEnterDelegate = null;
        public IPicShowX3Events_OnMouseLeaveEventHandler m_OnMouseLeaveDelegate = null;
        public IPicShowX3Events_OnProgressEventHandler m_OnProgressDelegate = null;
        public IPicShowX3Events_OnResizeEventHandler m_OnResizeDelegate = null;
        public IPicShowX3Events_OnStopEventHandler m_OnStopDelegate = null;

        /// <summary>
        /// Only code in this assembly can create a sink. The cookie stays 0 until the provider
        /// stores the value Advise returns.
        /// </summary>
        internal IPicShowX3Events_SinkHelper()
        {
            this.m_dwCookie = 0;
        }

        /// <summary>
        /// All three arguments are by reference. A handler can change the proposed width and height
        /// or the Resize flag, and the changed values go back to the control when this returns.
        /// With no handler they go back unchanged.
        /// </summary>
        public void OnCanResize(ref int NewWidth, ref int NewHeight, ref bool Resize)
        {
            if (this.m_OnCanResizeDelegate != null)
            {
                this.m_OnCanResizeDelegate(ref NewWidth, ref NewHeight, ref Resize);
            }
        }

        /// <summary>
        /// Parameterless events carry no data. A handler reads any state it needs from the control
        /// afterwards.
        /// </summary>
        public void OnChange()
        {
            if (this.m_OnChangeDelegate != null)
            {
                this.m_OnChangeDelegate();
            }
        }

        /// <summary>
        /// Forwards only when a click handler was stored in this sink; otherwise the call returns
        /// at once.
        /// </summary>
        public void OnClick()
        {
            if (this.m_OnClickDelegate != null)
            {
                this.m_OnClickDelegate();
            }
        }

        /// <summary>
        /// Like every forwarding method here, this runs on whatever thread the control uses to
        /// raise the event.
        /// </summary>
        public void OnComplete()
        {
            if (this.m_OnCompleteDelegate != null)
            {
                this.m_OnCompleteDelegate();
            }
        }

        /// <summary>
        /// The four bounds are by reference, so a handler can replace any of the minimum or maximum
        /// sizes. The control receives the edited values when the call returns.
        /// </summary>
        public void OnConstrainedResize(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight)
        {
            if (this.m_OnConstrainedResizeDelegate != null)
            {
                this.m_OnConstrainedResizeDelegate(ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
            }
        }

        public void OnDblClick()
        {
            if (this.m_OnDblClickDelegate != null)
            {
                this.m_OnDblClickDelegate();
            }
        }

        /// <summary>
        /// Key is a 16-bit value passed by reference. A handler can overwrite it, and the control
        /// sees the new value after the call.
        /// </summary>
        public void OnKeyPress(ref short Key)
        {
            if (this.m_OnKeyPressDelegate != null)
            {
                this.m_OnKeyPressDelegate(ref Key);
            }
        }

        public void OnMouseEnter()
        {
            if (this.m_OnMouseEnterDelegate != null)
            {
                this.m_OnMouseEnterDelegate();
            }
        }

        public void OnMouseLeave()
        {
            if (this.m_OnMouseLeaveDelegate != null)
            {
                this.m_OnMouseLeaveDelegate();
            }
        }

        /// <summary>
        /// OnProgress passes no value. A handler that needs the current figure can read the
        /// Progress property.
        /// </summary>
        public void OnProgress()
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate();
            }
        }

        /// <summary>
        /// Resize notifications, like the other parameterless events, need no argument handling
        /// before forwarding.
        /// </summary>
        public void OnResize()
        {
            if (this.m_OnResizeDelegate != null)
            {
                this.m_OnResizeDelegate();
            }
        }

        /// <summary>
        /// Forwards the stop notification only when this sink was created for OnStop.
        /// </summary>
        public void OnStop()
        {
            if (this.m_OnStopDelegate != null)
            {
                this.m_OnStopDelegate();
            }
        }
    }

    internal sealed partial class IPicShowX3Events_EventProvider : IPicShowX3Events_Event, System.IDisposable
    {
        /// <summary>
        /// Holds one sink per added handler, in the order they were added. It is null before the
        /// first add and again after the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The single connection point that every sink is advised on. It is created and cleared
        /// together with the sink list, so checking one of them for null stands for both.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once by the constructor and kept for the provider's lifetime, so Init can look up
        /// the connection point again after a full release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Runs under the provider lock, so concurrent adds and removes cannot corrupt the list.
        /// Adding the same handler twice creates two sinks, and the handler then runs twice per
        /// event until it is removed twice. A null handler still gets a sink and a connection, but
        /// no remove can ever match it, because removal skips sinks whose delegate is null.
        /// </summary>
        public void add_OnCanResize(IPicShowX3Events_OnCanResizeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    // The connection is made lazily on the first add, so a provider that never
                    // gets a handler never asks the control for a connection point.
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the delegate is stored, so an event arriving in between finds
                // a null field and is dropped. If Advise throws, the sink never reaches the list.
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                // The cookie must be kept, because Unadvise accepts nothing else to end this
                // particular connection.
                sink.m_dwCookie = pdwCookie;
                sink.m_OnCanResizeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Follows the same steps as add_OnCanResize, setting only the change delegate on its new
        /// sink.
        /// </summary>
        public void add_OnChange(IPicShowX3Events_OnChangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                // Each add gets its own cookie, so several change handlers can be unadvised one at
                // a time.
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Creates one sink for the click handler; repeated adds of the same delegate make repeated
        /// sinks.
        /// </summary>
        public void add_OnClick(IPicShowX3Events_OnClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Same lazy Init, Advise and record steps, storing the handler in m_OnCompleteDelegate.
        /// </summary>
        public void add_OnComplete(IPicShowX3Events_OnCompleteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// The new sink forwards the four by-reference bounds straight to this handler.
        /// </summary>
        public void add_OnConstrainedResize(IPicShowX3Events_OnConstrainedResizeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnConstrainedResizeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// One connection per double-click handler, kept in the same shared list as every other
        /// event's sinks.
        /// </summary>
        public void add_OnDblClick(IPicShowX3Events_OnDblClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnDblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// The key-press sink passes Key by reference, so this handler can rewrite it.
        /// </summary>
        public void add_OnKeyPress(IPicShowX3Events_OnKeyPressEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnKeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Same steps again, storing the handler in m_OnMouseEnterDelegate.
        /// </summary>
        public void add_OnMouseEnter(IPicShowX3Events_OnMouseEnterEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnMouseEnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Only the mouse-leave field of the new sink is set; the sink ignores every other
        /// callback.
        /// </summary>
        public void add_OnMouseLeave(IPicShowX3Events_OnMouseLeaveEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnMouseLeaveDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Same steps, storing the handler in m_OnProgressDelegate.
        /// </summary>
        public void add_OnProgress(IPicShowX3Events_OnProgressEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnProgressDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Same steps, storing the handler in m_OnResizeDelegate.
        /// </summary>
        public void add_OnResize(IPicShowX3Events_OnResizeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnResizeDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Same steps, storing the handler in m_OnStopDelegate.
        /// </summary>
        public void add_OnStop(IPicShowX3Events_OnStopEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IPicShowX3Events_SinkHelper sink = new IPicShowX3Events_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sink, out pdwCookie);
                sink.m_dwCookie = pdwCookie;
                sink.m_OnStopDelegate = handler;
                this.m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Finds a non-public instance method named Finalize by reflection and invokes it directly,
        /// then calls SuppressFinalize so the garbage collector does not run finalization a second
        /// time. It does not take the provider lock.
        /// </summary>
        public void Dispose()
        {
            typeof(IPicShowX3Events_EventProvider)
                .GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called only under the lock, when no connection point is held. Each call makes a fresh
        /// sink list, which matches the rule that the list and the connection point are null
        /// together.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
            // Identifies the event interface whose connection point is requested. The Guid
            // constructor requires exactly 16 bytes.
            System.Guid riid = new System.Guid(new byte[] { 
                0x7d, 0xbe, 0x24, 0x08, 0x34, 0xc6, 0xfe, 0x43, 0x93, 0x83, 0xcf, 0x9c, 0xa8, 0xa5, 0x89, 0x39
             });
            // If the container has no connection point for this id, the call throws. Both fields
            // then stay null, and the next add tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// A pointContainer that does not implement IConnectionPointContainer makes this cast
        /// throw, so a provider is never built without a container. No connection is made here.
        /// </summary>
        public IPicShowX3Events_EventProvider(object pointContainer)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pointContainer;
        }

        /// <summary>
        /// Runs under the lock. Does nothing when no sink exists. Otherwise it scans sinks in the
        /// order they were added and removes only the first whose CanResize delegate equals
        /// handler; delegate equality compares target and method. A handler added twice therefore
        /// needs two remove calls, and an unknown handler changes nothing.
        /// </summary>
        public void remove_OnCanResize(IPicShowX3Events_OnCanResizeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is taken once before the loop. That is safe because the only
                    // RemoveAt is followed straight away by return, so the loop never reads past
                    // the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnCanResizeDelegate != null) && helper.m_OnCanResizeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Ends this sink's connection by its cookie, so the control stops
                            // calling it.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so count <= 1 means the list is
                            // now empty. With two sinks, count is 2 and the connection stays.
                            // Removing the remaining one later sees count 1, releases the point
                            // and nulls both fields, so the next add runs Init again.
                            if (count <= 1)
                            {
                                // Drops the runtime wrapper's reference to the connection point
                                // once no sink needs it.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search-and-remove as remove_OnCanResize, matching on m_OnChangeDelegate. A sink for
        /// another event is never removed here, even if it holds an equal delegate object.
        /// </summary>
        public void remove_OnChange(IPicShowX3Events_OnChangeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnChangeDelegate != null) && helper.m_OnChangeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The sink leaves the list before Unadvise. If Unadvise throws, the
                            // sink is already gone from the list.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches only sinks whose click delegate equals handler; the first match ends the search.
        /// </summary>
        public void remove_OnClick(IPicShowX3Events_OnClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnClickDelegate != null) && helper.m_OnClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for completion handlers; each call undoes at most one add_OnComplete.
        /// </summary>
        public void remove_OnComplete(IPicShowX3Events_OnCompleteEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnCompleteDelegate != null) && helper.m_OnCompleteDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for OnConstrainedResize sinks.
        /// </summary>
        public void remove_OnConstrainedResize(IPicShowX3Events_OnConstrainedResizeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnConstrainedResizeDelegate != null) && helper.m_OnConstrainedResizeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Only removing the last remaining sink of any event type releases the
                            // shared connection point, since the list holds sinks of all events.
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for double-click sinks.
        /// </summary>
        public void remove_OnDblClick(IPicShowX3Events_OnDblClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnDblClickDelegate != null) && helper.m_OnDblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for key-press sinks.
        /// </summary>
        public void remove_OnKeyPress(IPicShowX3Events_OnKeyPressEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnKeyPressDelegate != null) && helper.m_OnKeyPressDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for mouse-enter sinks.
        /// </summary>
        public void remove_OnMouseEnter(IPicShowX3Events_OnMouseEnterEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnMouseEnterDelegate != null) && helper.m_OnMouseEnterDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for mouse-leave sinks.
        /// </summary>
        public void remove_OnMouseLeave(IPicShowX3Events_OnMouseLeaveEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnMouseLeaveDelegate != null) && helper.m_OnMouseLeaveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for progress sinks.
        /// </summary>
        public void remove_OnProgress(IPicShowX3Events_OnProgressEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for resize sinks.
        /// </summary>
        public void remove_OnResize(IPicShowX3Events_OnResizeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnResizeDelegate != null) && helper.m_OnResizeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for stop sinks. A call before any add, or after a full release, finds a
        /// null list and returns without work.
        /// </summary>
        public void remove_OnStop(IPicShowX3Events_OnStopEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IPicShowX3Events_SinkHelper helper = (IPicShowX3Events_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnStopDelegate != null) && helper.m_OnStopDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The events of IPicShowX3Events_Event, each joined to its add and remove method.
    /// </summary>
    internal sealed partial class IPicShowX3Events_EventProvider
    {
        /// <summary>
        /// Explicit interface events, so they are reachable only through an IPicShowX3Events_Event
        /// reference. Each += calls the matching add method and creates one sink; each -= calls the
        /// matching remove method and drops one.
        /// </summary>
        event IPicShowX3Events_OnCanResizeEventHandler IPicShowX3Events_Event.OnCanResize { add { add_OnCanResize(value); } remove { remove_OnCanResize(value); } }
        event IPicShowX3Events_OnClickEventHandler IPicShowX3Events_Event.OnClick { add { add_OnClick(value); } remove { remove_OnClick(value); } }
        event IPicShowX3Events_OnChangeEventHandler IPicShowX3Events_Event.OnChange { add { add_OnChange(value); } remove { remove_OnChange(value); } }
        event IPicShowX3Events_OnCompleteEventHandler IPicShowX3Events_Event.OnComplete { add { add_OnComplete(value); } remove { remove_OnComplete(value); } }
        event IPicShowX3Events_OnConstrainedResizeEventHandler IPicShowX3Events_Event.OnConstrainedResize { add { add_OnConstrainedResize(value); } remove { remove_OnConstrainedResize(value); } }
        event IPicShowX3Events_OnDblClickEventHandler IPicShowX3Events_Event.OnDblClick { add { add_OnDblClick(value); } remove { remove_OnDblClick(value); } }
        event IPicShowX3Events_OnMouseEnterEventHandler IPicShowX3Events_Event.OnMouseEnter { add { add_OnMouseEnter(value); } remove { remove_OnMouseEnter(value); } }
        event IPicShowX3Events_OnMouseLeaveEventHandler IPicShowX3Events_Event.OnMouseLeave { add { add_OnMouseLeave(value); } remove { remove_OnMouseLeave(value); } }
        event IPicShowX3Events_OnKeyPressEventHandler IPicShowX3Events_Event.OnKeyPress { add { add_OnKeyPress(value); } remove { remove_OnKeyPress(value); } }
        event IPicShowX3Events_OnProgressEventHandler IPicShowX3Events_Event.OnProgress { add { add_OnProgress(value); } remove { remove_OnProgress(value); } }
        event IPicShowX3Events_OnResizeEventHandler IPicShowX3Events_Event.OnResize { add { add_OnResize(value); } remove { remove_OnResize(value); } }
        /// <summary>
        /// OnStop maps to add_OnStop and remove_OnStop like the other events, so subscribing to it
        /// also brings up the shared connection point if none is held.
        /// </summary>
        event IPicShowX3Events_OnStopEventHandler IPicShowX3Events_Event.OnStop { add { add_OnStop(value); } remove { remove_OnStop(value); } }
    }
}
