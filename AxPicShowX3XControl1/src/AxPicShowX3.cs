/*
 * Hosts a COM control inside Windows Forms through AxHost and exposes its IPicShowX3 interface as
 * ordinary .NET properties, methods and events. AxHost creates the COM object from the class ID
 * passed to the base constructor. AttachInterfaces then stores the interface in ocx, and
 * CreateSink registers a multicaster on the control's IPicShowX3Events connection point so
 * incoming COM events come back through the internal Raise methods. Every property and method
 * forwards straight to ocx, converting only colours (Color to and from a 32-bit OLE colour) and
 * pictures (Image to and from IPictureDisp) on the way. Apart from Enabled, every wrapper throws
 * InvalidActiveXStateException while ocx is null. Event handlers are kept in private delegate
 * fields, one per event, that only this class reads.
 */
namespace AxPicShowX3XControl1
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using PicShowX3XControl1;
    using StdVCL;
    
    
    /// <summary>
    /// DesignTimeVisible(true) lets the control appear in designer toolboxes, and the Clsid
    /// attribute carries the same class ID that the constructor hands to AxHost.
    /// </summary>
    [DesignTimeVisibleAttribute(true)]
    [AxHost.ClsidAttribute("{e81763d1-9f74-458c-ac38-b1d12fc537e4}")]
    public class AxPicShowX3 : AxHost
    {

        /// <summary>
        /// The only route by which the wrappers reach the COM object; it stays null from
        /// construction until AttachInterfaces succeeds, and a null here is exactly what makes the
        /// guarded members throw.
        /// </summary>
        private IPicShowX3 ocx;

        /// <summary>
        /// Sink object built in CreateSink with a reference back to this control; it is the object
        /// registered with the COM connection point for IPicShowX3Events.
        /// </summary>
        private AxPicShowX3EventMulticaster eventMulticaster;

        /// <summary>
        /// Handle for the event connection made in CreateSink and undone in DetachSink; it remains
        /// null if CreateSink failed before the cookie was built.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The class ID string is given without braces; AxHost uses it to create the COM object,
        /// and nothing else is set up here, so ocx is still null right after construction.
        /// </summary>
        public AxPicShowX3() : 
                base("e81763d1-9f74-458c-ac38-b1d12fc537e4")
        {
        }

        /// <summary>
        /// Named CtlAutoSize so it does not collide with the inherited Control.AutoSize; it reads
        /// and writes only the COM control's AutoSize, leaving the Windows Forms AutoSize of the
        /// host untouched.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(201)]
        public virtual bool CtlAutoSize
        {
            get
            {
                // The ActiveXInvokeKind tells the exception whether a property get, a property set
                // or a method call was attempted before attachment; the same guard opens every
                // wrapper below except Enabled.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoSize;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoSize = value;
            }
        }

        /// <summary>
        /// BevelInner and BevelOuter share the TxBevelCut enum, and the value passes to the COM
        /// control unchanged, with no conversion or range check on this side.
        /// </summary>
        [DispIdAttribute(202)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual PicShowX3XControl1.TxBevelCut BevelInner
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BevelInner", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BevelInner;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BevelInner", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BevelInner = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(203)]
        public virtual PicShowX3XControl1.TxBevelCut BevelOuter
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BevelOuter", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BevelOuter;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BevelOuter", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BevelOuter = value;
            }
        }

        /// <summary>
        /// Enum value forwarded as is in both directions; the getter returns whatever the COM
        /// control currently reports, not a cached copy.
        /// </summary>
        [DispIdAttribute(204)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual PicShowX3XControl1.TxBevelKind BevelKind
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BevelKind", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BevelKind;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BevelKind", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BevelKind = value;
            }
        }

        /// <summary>
        /// Same TxBackgroundMode enum that SetBgMode takes, so the property setter and that method
        /// both write the mode through ocx.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(205)]
        public virtual PicShowX3XControl1.TxBackgroundMode BgMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BgMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BgMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BgMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BgMode = value;
            }
        }

        /// <summary>
        /// ComAliasName records that the COM side uses stdole.IPictureDisp while .NET callers see
        /// System.Drawing.Image.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(206)]
        [ComAliasNameAttribute("stdole.IPictureDisp")]
        public virtual System.Drawing.Image BgPicture
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BgPicture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // AxHost.GetPictureFromIPicture turns the COM picture object into an Image, and a
                // new conversion runs on each read.
                return GetPictureFromIPicture(this.ocx.BgPicture);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BgPicture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetIPictureFromPicture returns a general object, so the result is cast to
                // IPictureDisp, the type the COM property is declared with; the image is converted
                // afresh each time it is set.
                this.ocx.BgPicture = ((stdole.IPictureDisp)(GetIPictureFromPicture(value)));
            }
        }

        /// <summary>
        /// Plain boolean pass-through with no local copy kept on this side.
        /// </summary>
        [DispIdAttribute(207)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool Center
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Center", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Center;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Center", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Center = value;
            }
        }

        /// <summary>
        /// Dispatch ID -501 is the stock OLE back-colour ID, and the UInt32 alias marks the COM
        /// value as a 32-bit OLE colour rather than a .NET Color.
        /// </summary>
        [ComAliasNameAttribute("System.UInt32")]
        [DispIdAttribute(-501)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Color Color
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor unpacks the 32-bit value; for example 0x000000FF, with red
                // in the low byte, comes back as Color.Red.
                return GetColorFromOleColor(this.ocx.Color);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor packs in the reverse order, so Color.Red is sent as
                // 0x000000FF and Color.Blue as 0x00FF0000.
                this.ocx.Color = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Typed ushort, so only 0 to 65535 can be assigned directly; an explicit cast of a larger
        /// int wraps around, for example (ushort)70000 becomes 4464.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(208)]
        public virtual ushort Delay
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Delay", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Delay;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Delay", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Delay = value;
            }
        }

        /// <summary>
        /// Boolean forwarded without conversion; reading it before attachment throws rather than
        /// returning a default.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(209)]
        public virtual bool DockSite
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DockSite", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DockSite;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DockSite", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DockSite = value;
            }
        }

        /// <summary>
        /// Typed short on both sides and forwarded unchanged, so any value in the short range
        /// reaches the COM control.
        /// </summary>
        [DispIdAttribute(210)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual short DragCursor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DragCursor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DragCursor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DragCursor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DragCursor = value;
            }
        }

        /// <summary>
        /// TxDragMode enum value is forwarded as is in both directions.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(211)]
        public virtual PicShowX3XControl1.TxDragMode DragMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DragMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DragMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DragMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DragMode = value;
            }
        }

        /// <summary>
        /// Overrides Control.Enabled and uses dispatch ID -514, the stock OLE Enabled ID;
        /// Browsable(true) keeps it in the property grid even though it is hidden from designer
        /// serialization.
        /// </summary>
        [DispIdAttribute(-514)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public override bool Enabled
        {
            get
            {
                // The COM value is read only when ocx exists and AxHost reports its properties as
                // valid; otherwise base.Enabled is returned, so unlike the other members this
                // getter never throws.
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    return this.ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                // The base value is set first so the Windows Forms state changes even while ocx is
                // null; the COM control receives the value only if it is attached at the moment of
                // the call.
                base.Enabled = value;
                if ((this.ocx != null))
                {
                    this.ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Boolean pass-through to the COM control's ExactTiming flag.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(212)]
        public virtual bool ExactTiming
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ExactTiming", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExactTiming;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ExactTiming", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ExactTiming = value;
            }
        }

        /// <summary>
        /// Uses the same OLE-colour conversion as Color; SetFrameColor below writes the same kind
        /// of setting but takes the raw uint instead.
        /// </summary>
        [ComAliasNameAttribute("System.UInt32")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(213)]
        public virtual System.Drawing.Color FrameColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FrameColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.FrameColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FrameColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Typed int here and in SetFrameWidth; neither path checks for negative values before
        /// passing them on.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(214)]
        public virtual int FrameWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FrameWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("FrameWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameWidth = value;
            }
        }

        /// <summary>
        /// Boolean forwarded unchanged.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(215)]
        public virtual bool Manual
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Manual", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Manual;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Manual", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Manual = value;
            }
        }

        /// <summary>
        /// Boolean forwarded unchanged; the getter always asks the COM control rather than a local
        /// field.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(216)]
        public virtual bool OverDraw
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("OverDraw", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OverDraw;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("OverDraw", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OverDraw = value;
            }
        }

        /// <summary>
        /// Boolean forwarded unchanged.
        /// </summary>
        [DispIdAttribute(217)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ParentColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ParentColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ParentColor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ParentColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ParentColor = value;
            }
        }

        /// <summary>
        /// Dispatch ID -523 is the stock OLE Picture ID; the getter and setter use the same Image
        /// and IPictureDisp conversions as BgPicture, and SetPicture below sends through the same
        /// conversion.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(-523)]
        [ComAliasNameAttribute("stdole.IPictureDisp")]
        public virtual System.Drawing.Image Picture
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetPictureFromIPicture(this.ocx.Picture);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Picture = ((stdole.IPictureDisp)(GetIPictureFromPicture(value)));
            }
        }

        /// <summary>
        /// Proportional, Reverse and Stretch below are all direct boolean pass-throughs with the
        /// same null guard.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(218)]
        public virtual bool Proportional
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Proportional", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Proportional;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Proportional", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Proportional = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(219)]
        public virtual bool Reverse
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Reverse", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Reverse;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Reverse", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Reverse = value;
            }
        }

        [DispIdAttribute(220)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool Stretch
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Stretch", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Stretch;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Stretch", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Stretch = value;
            }
        }

        /// <summary>
        /// Typed ushort like Delay, so values are limited to 0 to 65535 unless cast, which wraps.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(221)]
        public virtual ushort Step
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Step", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Step;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Step", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Step = value;
            }
        }

        /// <summary>
        /// Typed byte, so only 0 to 255 can be stored; StyleName below is a separate string
        /// property, and this wrapper forwards each one independently.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(222)]
        public virtual byte Style
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Style", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Style;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Style", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Style = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(223)]
        public virtual string StyleName
        {
            // The string comes straight from the COM control, so what it holds for an unset style
            // is decided there.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("StyleName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StyleName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("StyleName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StyleName = value;
            }
        }

        /// <summary>
        /// Boolean forwarded unchanged; ThreadPriority below is forwarded independently of it.
        /// </summary>
        [DispIdAttribute(224)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool Threaded
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Threaded", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Threaded;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Threaded", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Threaded = value;
            }
        }

        /// <summary>
        /// TxThreadPriority enum value passed through unchanged in both directions.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(225)]
        public virtual PicShowX3XControl1.TxThreadPriority ThreadPriority
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ThreadPriority", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ThreadPriority;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ThreadPriority", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ThreadPriority = value;
            }
        }

        /// <summary>
        /// Named CtlVisible so it does not hide Control.Visible; setting it changes only the COM
        /// control's own Visible flag, not whether this host control is shown by Windows Forms.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(226)]
        public virtual bool CtlVisible
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Visible;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Visible = value;
            }
        }

        /// <summary>
        /// Read-only and hidden from the property grid; each read asks the COM control again, so
        /// the value can change between two reads.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [DispIdAttribute(231)]
        public virtual bool Busy
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Busy", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Busy;
            }
        }

        /// <summary>
        /// Read-only query forwarded to the COM control on every access.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [DispIdAttribute(232)]
        public virtual bool Empty
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Empty", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Empty;
            }
        }

        /// <summary>
        /// Hidden from the property grid yet still settable; the short value is written to the COM
        /// control without any range check.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [DispIdAttribute(233)]
        public virtual short Progress
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Progress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Progress;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Progress", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Progress = value;
            }
        }

        /// <summary>
        /// Shares its name with Control's own DoubleBuffered property, but this one reads and
        /// writes the COM control's flag and does not change the Windows Forms double buffering of
        /// the host.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [DispIdAttribute(241)]
        public virtual bool DoubleBuffered
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DoubleBuffered", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DoubleBuffered;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("DoubleBuffered", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DoubleBuffered = value;
            }
        }

        /// <summary>
        /// Read-only and browsable nowhere; forwarded on each read.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [DispIdAttribute(242)]
        public virtual bool AlignDisabled
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AlignDisabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AlignDisabled;
            }
        }

        /// <summary>
        /// Read-only count reported by the COM control, returned as an int without adjustment.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [DispIdAttribute(243)]
        public virtual int VisibleDockClientCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("VisibleDockClientCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VisibleDockClientCount;
            }
        }

        /// <summary>
        /// Forwards the string unchanged; before attachment the guard reports a MethodInvoke
        /// failure instead of a property access.
        /// </summary>
        public virtual void setkey(string str)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("setkey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setkey(str);
        }

        /// <summary>
        /// The path string is handed to the COM control as is; no file check or path handling
        /// happens on this side.
        /// </summary>
        public virtual void LoadPictureFile(string str)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("LoadPictureFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadPictureFile(str);
        }

        /// <summary>
        /// Converts the Image to IPictureDisp the same way the Picture setter does, then calls the
        /// COM method instead of setting the property.
        /// </summary>
        public virtual void SetPicture(System.Drawing.Image value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPicture((stdole.IPictureDisp)GetIPictureFromPicture(value));
        }

        /// <summary>
        /// Same conversion as the BgPicture setter, delivered through the COM method instead of the
        /// property.
        /// </summary>
        public virtual void SetBgPicture(System.Drawing.Image value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBgPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetBgPicture((stdole.IPictureDisp)GetIPictureFromPicture(value));
        }

        /// <summary>
        /// Passes the enum straight through, the same value type the BgMode property uses.
        /// </summary>
        public virtual void SetBgMode(PicShowX3XControl1.TxBackgroundMode value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetBgMode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetBgMode(value);
        }

        /// <summary>
        /// Takes a raw uint rather than a Color; to send what the FrameColor setter would send,
        /// pass the GetOleColorFromColor form, for example 0x000000FF for Color.Red rather than the
        /// 0xFFFF0000 that Color.Red.ToArgb() gives.
        /// </summary>
        public virtual void SetFrameColor(uint value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetFrameColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFrameColor(value);
        }

        /// <summary>
        /// Int value forwarded unchanged, the same type the FrameWidth property uses.
        /// </summary>
        public virtual void SetFrameWidth(int value)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetFrameWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFrameWidth(value);
        }

        /// <summary>
        /// Returns the COM control's int result unchanged, with no interpretation of its flag bits
        /// here.
        /// </summary>
        public virtual int DrawTextBiDiModeFlagsReadingOnly()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DrawTextBiDiModeFlagsReadingOnly", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DrawTextBiDiModeFlagsReadingOnly();
        }

        /// <summary>
        /// No arguments and no result; only the attachment guard runs locally.
        /// </summary>
        public virtual void InitiateAction()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InitiateAction", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InitiateAction();
        }

        /// <summary>
        /// IsRightToLeft and the two UseRightToLeft queries below each return the COM control's
        /// bool directly.
        /// </summary>
        public virtual bool IsRightToLeft()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("IsRightToLeft", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsRightToLeft();
        }

        public virtual bool UseRightToLeftReading()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UseRightToLeftReading", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.UseRightToLeftReading();
        }

        public virtual bool UseRightToLeftScrollBar()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UseRightToLeftScrollBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.UseRightToLeftScrollBar();
        }

        /// <summary>
        /// The bool is forwarded without local state, so this wrapper keeps no record of the value
        /// that was set.
        /// </summary>
        public virtual void SetSubComponent(bool isSubComponent)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetSubComponent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSubComponent(isSubComponent);
        }

        /// <summary>
        /// Execute, Stop and Clear below take no arguments and return nothing; each one only guards
        /// and forwards.
        /// </summary>
        public virtual void Execute()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Execute", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Execute();
        }

        public virtual void Stop()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }

        public virtual void Clear()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Clear", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Clear();
        }

        /// <summary>
        /// The caller supplies the StdVCL IStrings collection that the COM control works on, and
        /// the int result is passed back as is.
        /// </summary>
        public virtual int GetStyleNames(StdVCL.IStrings names)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetStyleNames", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetStyleNames(names);
        }

        /// <summary>
        /// Backing delegate for OnCanResize; it is null while no handler is attached, which the
        /// matching Raise method checks.
        /// </summary>
        private IPicShowX3Events_OnCanResizeEventHandler OnOnCanResizeEvent;

        /// <summary>
        /// Explicit accessors let the class keep the handlers in its own field, which the internal
        /// Raise method then invokes.
        /// </summary>
        public event IPicShowX3Events_OnCanResizeEventHandler OnCanResize
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot
            // overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new delegate, so the field is replaced, never changed
                // in place; adding the same handler twice makes it run twice.
                this.OnOnCanResizeEvent = ((IPicShowX3Events_OnCanResizeEventHandler)(System.Delegate.Combine(this.OnOnCanResizeEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last matching entry; removing a handler that was never
                // added leaves the field as it was, and removing the only one sets it back to
                // null.
                this.OnOnCanResizeEvent = ((IPicShowX3Events_OnCanResizeEventHandler)(System.Delegate.Remove(this.OnOnCanResizeEvent, value)));
            }
        }

        /// <summary>
        /// Plain EventHandler field; the events typed EventHandler carry only EventArgs, not
        /// event-specific data.
        /// </summary>
        private System.EventHandler OnOnClickEvent;

        public event System.EventHandler OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnClickEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnClickEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnClickEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnClickEvent, value)));
            }
        }

        private System.EventHandler OnOnChangeEvent;

        public event System.EventHandler OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnChangeEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnChangeEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnChangeEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnChangeEvent, value)));
            }
        }

        private System.EventHandler OnOnCompleteEvent;

        public event System.EventHandler OnComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnCompleteEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnCompleteEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnCompleteEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnCompleteEvent, value)));
            }
        }

        private IPicShowX3Events_OnConstrainedResizeEventHandler OnOnConstrainedResizeEvent;

        /// <summary>
        /// This event and OnCanResize and OnKeyPress use their own handler types, so their handlers
        /// receive event-argument objects specific to the COM control rather than plain EventArgs.
        /// </summary>
        public event IPicShowX3Events_OnConstrainedResizeEventHandler OnConstrainedResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnConstrainedResizeEvent = ((IPicShowX3Events_OnConstrainedResizeEventHandler)(System.Delegate.Combine(this.OnOnConstrainedResizeEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnConstrainedResizeEvent = ((IPicShowX3Events_OnConstrainedResizeEventHandler)(System.Delegate.Remove(this.OnOnConstrainedResizeEvent, value)));
            }
        }

        private System.EventHandler OnOnDblClickEvent;

        public event System.EventHandler OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnDblClickEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnDblClickEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnDblClickEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnDblClickEvent, value)));
            }
        }

        private System.EventHandler OnOnMouseEnterEvent;

        public event System.EventHandler OnMouseEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnMouseEnterEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnMouseEnterEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnMouseEnterEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnMouseEnterEvent, value)));
            }
        }

        private System.EventHandler OnOnMouseLeaveEvent;

        public event System.EventHandler OnMouseLeave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnMouseLeaveEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnMouseLeaveEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnMouseLeaveEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnMouseLeaveEvent, value)));
            }
        }

        private IPicShowX3Events_OnKeyPressEventHandler OnOnKeyPressEvent;

        public event IPicShowX3Events_OnKeyPressEventHandler OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnKeyPressEvent = ((IPicShowX3Events_OnKeyPressEventHandler)(System.Delegate.Combine(this.OnOnKeyPressEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnKeyPressEvent = ((IPicShowX3Events_OnKeyPressEventHandler)(System.Delegate.Remove(this.OnOnKeyPressEvent, value)));
            }
        }

        private System.EventHandler OnOnProgressEvent;

        public event System.EventHandler OnProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnProgressEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnProgressEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnProgressEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnProgressEvent, value)));
            }
        }

        private System.EventHandler OnOnResizeEvent;

        public event System.EventHandler OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnResizeEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnResizeEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnResizeEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnResizeEvent, value)));
            }
        }

        private System.EventHandler OnOnStopEvent;

        public event System.EventHandler OnStop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnOnStopEvent = ((System.EventHandler)(System.Delegate.Combine(this.OnOnStopEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnOnStopEvent = ((System.EventHandler)(System.Delegate.Remove(this.OnOnStopEvent, value)));
            }
        }

        /// <summary>
        /// Builds the event path from COM to .NET: first the multicaster that will receive the COM
        /// calls, then the connection-point cookie that registers it with ocx.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxPicShowX3EventMulticaster(this);
                // Connects ocx's IPicShowX3Events connection point to the multicaster; this
                // depends on AttachInterfaces having already set ocx.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(PicShowX3XControl1.IPicShowX3Events));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Undoes CreateSink by disconnecting the cookie; if the cookie was never built, the
        /// resulting NullReferenceException is caught along with any other failure.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this to let the wrapper cache its typed interface; GetOcx returns the COM
        /// object, and the cast makes it usable as IPicShowX3.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast or GetOcx throws, the exception is swallowed and ocx stays null, so
                // every guarded member afterwards throws InvalidActiveXStateException.
                this.ocx = ((PicShowX3XControl1.IPicShowX3)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can fire the event; CreateSink hands this
        /// control to the multicaster for that purpose, and the COM event-argument object is passed
        /// to handlers unchanged.
        /// </summary>
        internal void RaiseOnOnCanResize(object sender, IPicShowX3Events_OnCanResizeEvent e)
        {
            if ((this.OnOnCanResizeEvent != null))
            {
                this.OnOnCanResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached; otherwise every combined handler runs in the
        /// order it was added.
        /// </summary>
        internal void RaiseOnOnClick(object sender, System.EventArgs e)
        {
            if ((this.OnOnClickEvent != null))
            {
                this.OnOnClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Same null check and invoke pattern as the other Raise methods, with plain EventArgs.
        /// </summary>
        internal void RaiseOnOnChange(object sender, System.EventArgs e)
        {
            if ((this.OnOnChangeEvent != null))
            {
                this.OnOnChangeEvent(sender, e);
            }
        }

        /// <summary>
        /// Fires OnComplete handlers with the sender and arguments it was given, without changing
        /// them.
        /// </summary>
        internal void RaiseOnOnComplete(object sender, System.EventArgs e)
        {
            if ((this.OnOnCompleteEvent != null))
            {
                this.OnOnCompleteEvent(sender, e);
            }
        }

        /// <summary>
        /// Passes the COM-specific constrained-resize argument object through untouched to the
        /// handlers.
        /// </summary>
        internal void RaiseOnOnConstrainedResize(object sender, IPicShowX3Events_OnConstrainedResizeEvent e)
        {
            if ((this.OnOnConstrainedResizeEvent != null))
            {
                this.OnOnConstrainedResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// Null check then invoke, the same pattern as RaiseOnOnClick.
        /// </summary>
        internal void RaiseOnOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.OnOnDblClickEvent != null))
            {
                this.OnOnDblClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Fires OnMouseEnter handlers; this is the control's own event field, separate from the
        /// inherited Control.MouseEnter.
        /// </summary>
        internal void RaiseOnOnMouseEnter(object sender, System.EventArgs e)
        {
            if ((this.OnOnMouseEnterEvent != null))
            {
                this.OnOnMouseEnterEvent(sender, e);
            }
        }

        /// <summary>
        /// Fires OnMouseLeave handlers; this is separate from the inherited Control.MouseLeave.
        /// </summary>
        internal void RaiseOnOnMouseLeave(object sender, System.EventArgs e)
        {
            if ((this.OnOnMouseLeaveEvent != null))
            {
                this.OnOnMouseLeaveEvent(sender, e);
            }
        }

        /// <summary>
        /// Hands the COM key-press argument object to the handlers as is.
        /// </summary>
        internal void RaiseOnOnKeyPress(object sender, IPicShowX3Events_OnKeyPressEvent e)
        {
            if ((this.OnOnKeyPressEvent != null))
            {
                this.OnOnKeyPressEvent(sender, e);
            }
        }

        /// <summary>
        /// Uses plain EventArgs; handlers that need the current value can read the Progress
        /// property.
        /// </summary>
        internal void RaiseOnOnProgress(object sender, System.EventArgs e)
        {
            if ((this.OnOnProgressEvent != null))
            {
                this.OnOnProgressEvent(sender, e);
            }
        }

        /// <summary>
        /// Fires OnResize handlers only; it does not involve the Windows Forms Resize event of the
        /// host.
        /// </summary>
        internal void RaiseOnOnResize(object sender, System.EventArgs e)
        {
            if ((this.OnOnResizeEvent != null))
            {
                this.OnOnResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// The last of the Raise methods; it has the same null check, so it does nothing when no
        /// OnStop handler is attached.
        /// </summary>
        internal void RaiseOnOnStop(object sender, System.EventArgs e)
        {
            if ((this.OnOnStopEvent != null))
            {
                this.OnOnStopEvent(sender, e);
            }
        }
    }
}
