// Stand-in for the ActiveX host (System.Windows.Forms.AxHost), which Mono does not implement.
// AxPicShowX3 : AxHost binds to this type because it is declared in AxPicShowX3XControl1.
// The control registered for a CLSID is the class in this assembly carrying that [Guid].
namespace AxPicShowX3XControl1
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public abstract class AxHost : Control, ISupportInitialize
    {
        private readonly Guid clsid;
        private object instance;

        /// <summary>
        /// Creates the control, shows its window (when it has one) filling the host, then lets
        /// the wrapper attach its interfaces and its event sink.
        /// </summary>
        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
            Control view = GetOcx() as Control;
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                Controls.Add(view);
            }
            AttachInterfaces();
            CreateSink();
        }

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid) { Value = clsid; }
            public string Value { get; private set; }
        }

        public enum ActiveXInvokeKind { MethodInvoke, PropertyGet, PropertySet }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(name + " " + kind + ": the ActiveX control is not created") { }
        }

        /// <summary>
        /// Advises the sink on the source's connection point for the event interface.
        /// </summary>
        public class ConnectionPointCookie
        {
            private IConnectionPoint point;
            private int cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                Guid iid = eventInterface.GUID;
                ((IConnectionPointContainer)source).FindConnectionPoint(ref iid, out point);
                point.Advise(sink, out cookie);
            }

            public void Disconnect()
            {
                if (point == null) return;
                point.Unadvise(cookie);
                point = null;
            }
        }

        public new virtual bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void AttachInterfaces() { }
        protected virtual void CreateSink() { }
        protected virtual void DetachSink() { }

        /// <summary>
        /// The hosted control, created on first use from the class registered for the CLSID.
        /// </summary>
        public object GetOcx()
        {
            if (instance == null)
            {
                foreach (Type t in typeof(AxHost).Assembly.GetTypes())
                {
                    if (t.IsClass && !t.IsAbstract && !t.IsImport && t.GUID == clsid)
                    {
                        instance = Activator.CreateInstance(t);
                        break;
                    }
                }
                if (instance == null) throw new COMException("Class not registered: " + clsid.ToString("B"), unchecked((int)0x80040154));
            }
            return instance;
        }

        public bool PropsValid() { return instance != null; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && instance != null)
            {
                DetachSink();
                instance = null;
            }
            base.Dispose(disposing);
        }

        protected static Color GetColorFromOleColor(uint color) { return ColorTranslator.FromOle((int)color); }
        protected static uint GetOleColorFromColor(Color color) { return (uint)ColorTranslator.ToOle(color); }

        protected static Image GetPictureFromIPicture(object picture)
        {
            stdole.IPictureDisp p = (stdole.IPictureDisp)picture;
            return p == null ? null : p.Image;
        }

        protected static object GetIPictureFromPicture(Image image)
        {
            return image == null ? null : new stdole.StdPicture(image);
        }
    }
}
