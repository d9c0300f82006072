// Stand-in for the ActiveX host (System.Windows.Forms.AxHost), which Mono does not implement.
// AxPicShowX3 : AxHost binds to this type because it is declared in AxPicShowX3XControl1.
namespace AxPicShowX3XControl1
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public abstract class AxHost : Control
    {
        private readonly Guid clsid;

        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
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

        public class ConnectionPointCookie
        {
            public ConnectionPointCookie(object source, object sink, Type eventInterface) { }
            public void Disconnect() { }
        }

        public new virtual bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        protected virtual void AttachInterfaces() { }
        protected virtual void CreateSink() { }
        protected virtual void DetachSink() { }
        public object GetOcx() { return null; }
        public bool PropsValid() { return true; }
        protected static Color GetColorFromOleColor(uint color) { return ColorTranslator.FromOle((int)color); }
        protected static uint GetOleColorFromColor(Color color) { return (uint)ColorTranslator.ToOle(color); }
        protected static Image GetPictureFromIPicture(object picture) { return null; }
        protected static object GetIPictureFromPicture(Image image) { return null; }
    }
}
