/*
 * Declares the .NET interop layer for an ActiveX picture-display control. Callers create it
 * through the PicShowX3 interface, which the CoClass attribute redirects to PicShowX3Class. Every
 * property and method on that class is an extern stub that the runtime sends to the COM object by
 * dispatch id. Events go the other way: subscribing to a .NET event on IPicShowX3Events_Event goes
 * through the event provider, which connects a sink for IPicShowX3Events, and the control calls
 * that sink by dispatch id. The enums give names to the integer values that some properties take.
 */
namespace PicShowX3XControl1
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using StdVCL;
    using stdole;

    /// <summary>
    /// This is a dispatch-only source interface, so the control calls these members by DispId
    /// alone. The numbers, not the names or their order, must match the control's type library.
    /// PreserveSig keeps each signature as declared instead of rewriting it to return an HRESULT.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("0824BE7D-C634-43FE-9383-CF9CA8A58939")]
    public interface IPicShowX3Events
    {
        /// <summary>
        /// All three parameters are in/out by reference, so a handler can change the proposed width
        /// and height or clear Resize, and those values go back to the control when the call
        /// returns.
        /// </summary>
        [DispId(201), PreserveSig]
        void OnCanResize([In, Out] ref int NewWidth, [In, Out] ref int NewHeight, [In, Out] ref bool Resize);

        [DispId(202), PreserveSig]
        void OnClick();

        [DispId(203), PreserveSig]
        void OnChange();

        [DispId(204), PreserveSig]
        void OnComplete();

        /// <summary>
        /// All four bounds are passed by reference in both directions, so a handler may tighten or
        /// widen any of them, and the changed values reach the control when the handler returns.
        /// </summary>
        [DispId(205), PreserveSig]
        void OnConstrainedResize([In, Out] ref int MinWidth, [In, Out] ref int MinHeight, [In, Out] ref int MaxWidth, [In, Out] ref int MaxHeight);

        [DispId(206), PreserveSig]
        void OnDblClick();

        [DispId(207), PreserveSig]
        void OnMouseEnter();

        [DispId(208), PreserveSig]
        void OnMouseLeave();

        /// <summary>
        /// The key code is a 16-bit short passed by reference, so a handler can replace it before
        /// the control goes on.
        /// </summary>
        [DispId(209), PreserveSig]
        void OnKeyPress([In, Out] ref short Key);

        [DispId(210), PreserveSig]
        void OnProgress();

        [DispId(211), PreserveSig]
        void OnResize();

        [DispId(212), PreserveSig]
        void OnStop();
    }

    /// <summary>
    /// These delegates are for .NET only (ComVisible false). Each one copies the signature of the
    /// event method with the same name, including the ref parameters, so a handler's writes reach
    /// the sink and from there the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnCanResizeEventHandler([In, Out] ref int NewWidth, [In, Out] ref int NewHeight, [In, Out] ref bool Resize);

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnClickEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnChangeEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnCompleteEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnConstrainedResizeEventHandler([In, Out] ref int MinWidth, [In, Out] ref int MinHeight, [In, Out] ref int MaxWidth, [In, Out] ref int MaxHeight);

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnDblClickEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnMouseEnterEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnMouseLeaveEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnKeyPressEventHandler([In, Out] ref short Key);

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnProgressEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnResizeEventHandler();

    [ComVisible(false)]
    public delegate void IPicShowX3Events_OnStopEventHandler();

    /// <summary>
    /// The control's events as .NET events; IPicShowX3Events_EventProvider connects them.
    /// </summary>
    [ComEventInterface(typeof(IPicShowX3Events), typeof(IPicShowX3Events_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPicShowX3Events_Event
    {
        /// <summary>
        /// Each event here pairs with the method of the same name in IPicShowX3Events. The
        /// ComEventInterface attribute above sends add and remove to the provider type, so adding
        /// the first handler is what sets up the COM connection.
        /// </summary>
        event IPicShowX3Events_OnCanResizeEventHandler OnCanResize;
        event IPicShowX3Events_OnClickEventHandler OnClick;
        event IPicShowX3Events_OnChangeEventHandler OnChange;
        event IPicShowX3Events_OnCompleteEventHandler OnComplete;
        event IPicShowX3Events_OnConstrainedResizeEventHandler OnConstrainedResize;
        event IPicShowX3Events_OnDblClickEventHandler OnDblClick;
        event IPicShowX3Events_OnMouseEnterEventHandler OnMouseEnter;
        event IPicShowX3Events_OnMouseLeaveEventHandler OnMouseLeave;
        event IPicShowX3Events_OnKeyPressEventHandler OnKeyPress;
        event IPicShowX3Events_OnProgressEventHandler OnProgress;
        event IPicShowX3Events_OnResizeEventHandler OnResize;
        event IPicShowX3Events_OnStopEventHandler OnStop;
    }

    /// <summary>
    /// The coclass interface: creating it creates PicShowX3Class.
    /// </summary>
    [ComImport, Guid("F5FF0D8F-7895-4226-BAD8-5BB3A9484A54"), CoClass(typeof(PicShowX3Class))]
    public interface PicShowX3 : IPicShowX3, IPicShowX3Events_Event
    {
    }

    /// <summary>
    /// ClassInterface None means no automatic class interface is made, so members are reached only
    /// through the interfaces listed. The ComSourceInterfaces string is a NUL-delimited list of
    /// full interface names ending in a double NUL, and here it names only IPicShowX3Events. The
    /// type library flags mark the class as creatable and as a control.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("PicShowX3XControl1.IPicShowX3Events\0\0"), Guid("E81763D1-9F74-458C-AC38-B1D12FC537E4"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class PicShowX3Class : IPicShowX3, PicShowX3, IPicShowX3Events_Event
    {
        /// <summary>
        /// Every member of this class is virtual extern with InternalCall. None has a body, and the
        /// runtime forwards each call to the underlying COM object through the matching interface
        /// slot.
        /// </summary>
        [DispId(201)]
        public virtual extern bool AutoSize { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(202)]
        public virtual extern TxBevelCut BevelInner { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(203)]
        public virtual extern TxBevelCut BevelOuter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(204)]
        public virtual extern TxBevelKind BevelKind { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(205)]
        public virtual extern TxBackgroundMode BgMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The picture travels as a COM IPictureDisp interface. ComAliasName only records the type
        /// library alias for the declared type.
        /// </summary>
        [DispId(206), ComAliasName("stdole.IPictureDisp")]
        public virtual extern stdole.IPictureDisp BgPicture { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(207)]
        public virtual extern bool Center { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Negative dispatch ids are the reserved OLE ids for stock properties; -501 is the stock
        /// back-colour id, which containers recognise. OLE_COLOR is carried as a raw 32-bit
        /// unsigned value and is not changed on the .NET side.
        /// </summary>
        [DispId(-501), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Declared as ushort, so callers can only pass values from 0 to 65535. Step below uses the
        /// same type.
        /// </summary>
        [DispId(208)]
        public virtual extern ushort Delay { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(209)]
        public virtual extern bool DockSite { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(210)]
        public virtual extern short DragCursor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(211)]
        public virtual extern TxDragMode DragMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Like -501 above, -514 is a reserved stock id (the stock Enabled property), not one from
        /// the control's own 2xx range.
        /// </summary>
        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(212)]
        public virtual extern bool ExactTiming { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(213), ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint FrameColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(214)]
        public virtual extern int FrameWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(215)]
        public virtual extern bool Manual { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(216)]
        public virtual extern bool OverDraw { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(217)]
        public virtual extern bool ParentColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The main picture uses the stock id -523. BgPicture uses the control's own id 206.
        /// </summary>
        [DispId(-523), ComAliasName("stdole.IPictureDisp")]
        public virtual extern stdole.IPictureDisp Picture { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(218)]
        public virtual extern bool Proportional { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(219)]
        public virtual extern bool Reverse { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(220)]
        public virtual extern bool Stretch { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(221)]
        public virtual extern ushort Step { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The byte type limits Style to the range 0 to 255. StyleName is a separate string
        /// property with its own dispatch id.
        /// </summary>
        [DispId(222)]
        public virtual extern byte Style { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(223)]
        public virtual extern string StyleName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(224)]
        public virtual extern bool Threaded { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Takes a TxThreadPriority value, which crosses COM as its underlying integer.
        /// </summary>
        [DispId(225)]
        public virtual extern TxThreadPriority ThreadPriority { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(226)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(227), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Execute();
        [DispId(228), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        [DispId(229), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// The caller must create the StdVCL IStrings object and pass it in. It is marshalled as an
        /// interface pointer, and the control works on that object directly. The int result comes
        /// back separately.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetStyleNames([In, MarshalAs(UnmanagedType.Interface)] StdVCL.IStrings Names);
        /// <summary>
        /// Busy and Empty have getters only, so any attempt to assign them from .NET fails at
        /// compile time.
        /// </summary>
        [DispId(231)]
        public virtual extern bool Busy { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(232)]
        public virtual extern bool Empty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Progress is a signed 16-bit value that can be both read and written, unlike Busy and
        /// Empty above.
        /// </summary>
        [DispId(233)]
        public virtual extern short Progress { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The argument is marshalled as a BSTR, so a .NET string is copied into a COM string for
        /// the call.
        /// </summary>
        [DispId(234), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setkey([In, MarshalAs(UnmanagedType.BStr)] string str);
        /// <summary>
        /// Like setkey, the argument is marshalled as a BSTR.
        /// </summary>
        [DispId(235), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadPictureFile([In, MarshalAs(UnmanagedType.BStr)] string str);
        /// <summary>
        /// SetPicture and the other Set methods below are their own dispatch members with their own
        /// ids. Nothing here makes them share behaviour with the properties of similar names.
        /// </summary>
        [DispId(236), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPicture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Value);
        [DispId(237), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBgPicture([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Value);
        /// <summary>
        /// Takes the same TxBackgroundMode values that the BgMode property uses.
        /// </summary>
        [DispId(238), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBgMode([In] TxBackgroundMode Value);
        /// <summary>
        /// The colour parameter is an OLE_COLOR carried as uint, the same as FrameColor.
        /// </summary>
        [DispId(239), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFrameColor([In, ComAliasName("stdole.OLE_COLOR")] uint Value);
        [DispId(240), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFrameWidth([In] int Value);
        [DispId(241)]
        public virtual extern bool DoubleBuffered { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// AlignDisabled and VisibleDockClientCount are read-only and come straight from the
        /// control on each read.
        /// </summary>
        [DispId(242)]
        public virtual extern bool AlignDisabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(243)]
        public virtual extern int VisibleDockClientCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Like every other member here, this method has no .NET body and is dispatched to the
        /// control by its id.
        /// </summary>
        [DispId(244), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DrawTextBiDiModeFlagsReadingOnly();
        [DispId(245), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitiateAction();
        [DispId(246), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsRightToLeft();
        [DispId(247), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UseRightToLeftReading();
        [DispId(248), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UseRightToLeftScrollBar();
        /// <summary>
        /// The flag is passed by value as a COM boolean.
        /// </summary>
        [DispId(249), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSubComponent([In] bool IsSubComponent);
        /// <summary>
        /// These extern events carry no dispatch ids. Their add and remove are carried out by the
        /// runtime through the ComEventInterface mapping, not by the control's dispatch table.
        /// </summary>
        public virtual extern event IPicShowX3Events_OnCanResizeEventHandler OnCanResize;
        public virtual extern event IPicShowX3Events_OnClickEventHandler OnClick;
        public virtual extern event IPicShowX3Events_OnChangeEventHandler OnChange;
        public virtual extern event IPicShowX3Events_OnCompleteEventHandler OnComplete;
        public virtual extern event IPicShowX3Events_OnConstrainedResizeEventHandler OnConstrainedResize;
        public virtual extern event IPicShowX3Events_OnDblClickEventHandler OnDblClick;
        public virtual extern event IPicShowX3Events_OnMouseEnterEventHandler OnMouseEnter;
        public virtual extern event IPicShowX3Events_OnMouseLeaveEventHandler OnMouseLeave;
        public virtual extern event IPicShowX3Events_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event IPicShowX3Events_OnProgressEventHandler OnProgress;
        public virtual extern event IPicShowX3Events_OnResizeEventHandler OnResize;
        public virtual extern event IPicShowX3Events_OnStopEventHandler OnStop;
    }

    /// <summary>
    /// The values of each enum in this namespace cross COM as plain integers. Renumbering a member
    /// would change the value the control receives.
    /// </summary>
    [Guid("76C77C4A-07AD-4D65-BB22-58EEC06BAFBA")]
    public enum TxBevelCut
    {
        bvNone = 0,
        bvLowered = 1,
        bvRaised = 2,
        bvSpace = 3
    }

    [Guid("314E1387-1AAE-4ADD-AEE4-8BC012E7A720")]
    public enum TxBevelKind
    {
        bkNone = 0,
        bkTile = 1,
        bkSoft = 2,
        bkFlat = 3
    }

    [Guid("CB567790-DE84-495A-8EF0-B9CA83907E35")]
    public enum TxMouseButton
    {
        mbLeft = 0,
        mbRight = 1,
        mbMiddle = 2
    }

    /// <summary>
    /// Used by the ThreadPriority property. The seven values run from 0 to 6 in order of rising
    /// priority.
    /// </summary>
    [Guid("56563F2D-B754-4943-A2FE-5EA74FC5CE69")]
    public enum TxThreadPriority
    {
        tpIdle = 0,
        tpLowest = 1,
        tpLower = 2,
        tpNormal = 3,
        tpHigher = 4,
        tpHighest = 5,
        tpTimeCritical = 6
    }

    /// <summary>
    /// Used by DragMode. There are only two values, 0 and 1.
    /// </summary>
    [Guid("03A4A871-95E7-4649-B40E-8B995F2C47C1")]
    public enum TxDragMode
    {
        dmManual = 0,
        dmAutomatic = 1
    }

    /// <summary>
    /// Used by BgMode and SetBgMode. bmNone is zero, so an integer that was never set reads as no
    /// background mode.
    /// </summary>
    [Guid("99EC649D-8EF3-425B-B6E5-817CA4716E77")]
    public enum TxBackgroundMode
    {
        bmNone = 0,
        bmTiled = 1,
        bmStretched = 2,
        bmCentered = 3
    }
}
