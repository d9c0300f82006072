/*
 * Adapts callbacks from the PicShowX3XControl1.IPicShowX3Events COM interface into .NET events on
 * AxPicShowX3. AxPicShowX3EventMulticaster implements that interface and forwards each callback to
 * a RaiseOn method on its parent, passing the parent as sender. Callbacks with ref parameters copy
 * their values into a mutable event object with public fields, raise the event, then copy the
 * fields back, so handlers can change what the control receives. Callbacks without parameters pass
 * a fresh EventArgs.
 */
namespace AxPicShowX3XControl1
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    ///Support for early binding to the control
    ///</summary>
    public class IPicShowX3Events_OnCanResizeEvent
    {
        
        /// <summary>
        /// Proposed width; a handler may overwrite it, and OnCanResize copies the final value back
        /// to the control.
        /// </summary>
        public int newWidth;
        
        public int newHeight;
        
        /// <summary>
        /// Handlers set this to allow or refuse the resize; it starts as the value the control
        /// passed in.
        /// </summary>
        public bool resize;
        
        ///<summary> 
        ///Support for early binding
        ///</summary>
        public IPicShowX3Events_OnCanResizeEvent(int newWidth, int newHeight, bool resize)
        {
            this.newWidth = newWidth;
            this.newHeight = newHeight;
            this.resize = resize;
        }
    }
    
    public class IPicShowX3Events_OnConstrainedResizeEvent
    {
        
        /// <summary>
        /// All four bounds are read back after the event is raised, so handlers can adjust any of
        /// them.
        /// </summary>
        public int minWidth;
        
        public int minHeight;
        
        public int maxWidth;
        
        public int maxHeight;
        
        ///<summary> 
        ///Support for early binding
        ///</summary>
        public IPicShowX3Events_OnConstrainedResizeEvent(int minWidth, int minHeight, int maxWidth, int maxHeight)
        {
            this.minWidth = minWidth;
            this.minHeight = minHeight;
            this.maxWidth = maxWidth;
            this.maxHeight = maxHeight;
        }
    }
    
    public delegate void IPicShowX3Events_OnCanResizeEventHandler(object sender, IPicShowX3Events_OnCanResizeEvent e);
    
    public delegate void IPicShowX3Events_OnConstrainedResizeEventHandler(object sender, IPicShowX3Events_OnConstrainedResizeEvent e);
    
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM sees
    /// this object only through IPicShowX3Events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxPicShowX3EventMulticaster : PicShowX3XControl1.IPicShowX3Events
    {
        
        /// <summary>
        /// Control that receives every forwarded event; set once in the constructor.
        /// </summary>
        private AxPicShowX3 parent;
        
        public AxPicShowX3EventMulticaster(AxPicShowX3 parent)
        {
            this.parent = parent;
        }
        
        ///<summary>
        ///Support for early binding
        ///</summary>
        public virtual void OnCanResize(ref int newWidth, ref int newHeight, ref bool resize)
        {
            // Example: the control passes 200 and 100; a handler sets e.newWidth to 150; the
            // copy-back below hands 150, 100 and the unchanged resize flag back to the control.
            IPicShowX3Events_OnCanResizeEvent e = new IPicShowX3Events_OnCanResizeEvent(newWidth, newHeight, resize);
            parent.RaiseOnOnCanResize(parent, e);
            // Without these assignments the ref arguments would return to the control unchanged
            // and handler edits would be lost.
            newWidth = e.newWidth;
            newHeight = e.newHeight;
            resize = e.resize;
        }
        
        public virtual void OnClick()
        {
            parent.RaiseOnOnClick(parent, new System.EventArgs());
        }
        
        public virtual void OnChange()
        {
            parent.RaiseOnOnChange(parent, new System.EventArgs());
        }
        
        public virtual void OnComplete()
        {
            parent.RaiseOnOnComplete(parent, new System.EventArgs());
        }
        
        public virtual void OnConstrainedResize(ref int minWidth, ref int minHeight, ref int maxWidth, ref int maxHeight)
        {
            IPicShowX3Events_OnConstrainedResizeEvent e = new IPicShowX3Events_OnConstrainedResizeEvent(minWidth, minHeight, maxWidth, maxHeight);
            parent.RaiseOnOnConstrainedResize(parent, e);
            // Copies back whatever the handlers left in the fields, even values they did not
            // touch.
            minWidth = e.minWidth;
            minHeight = e.minHeight;
            maxWidth = e.maxWidth;
            maxHeight = e.maxHeight;
        }
        
        public virtual void OnDblClick()
        {
            parent.RaiseOnOnDblClick(parent, new System.EventArgs());
        }
        
        public virtual void OnMouseEnter()
        {
            parent.RaiseOnOnMouseEnter(parent, new System.EventArgs());
        }
        
        public virtual void OnMouseLeave()
        {
            parent.RaiseOnOnMouseLeave(parent, new System.EventArgs());
        }
        
        public virtual void OnKeyPress(ref short key)
        {
            // Same copy-in, raise, copy-back pattern as the resize callbacks, applied to a single
            // key code.
            IPicShowX3Events_OnKeyPressEvent e = new IPicShowX3Events_OnKeyPressEvent(key);
            parent.RaiseOnOnKeyPress(parent, e);
            // Lets a handler replace the key code that the control receives.
            key = e.key;
        }
        
        public virtual void OnProgress()
        {
            parent.RaiseOnOnProgress(parent, new System.EventArgs());
        }
        
        public virtual void OnResize()
        {
            parent.RaiseOnOnResize(parent, new System.EventArgs());
        }
        
        public virtual void OnStop()
        {
            parent.RaiseOnOnStop(parent, new System.EventArgs());
        }
    }
    
    public class IPicShowX3Events_OnKeyPressEvent
    {
        
        /// <summary>
        /// Key code from the control as a 16-bit value; writable so handlers can change it before
        /// OnKeyPress copies it back.
        /// </summary>
        public short key;
        
        ///<summary> 
        ///Support for early binding
        ///</summary>
        public IPicShowX3Events_OnKeyPressEvent(short key)
        {
            this.key = key;
        }
    }
    
    public delegate void IPicShowX3Events_OnKeyPressEventHandler(object sender, IPicShowX3Events_OnKeyPressEvent e);
}
