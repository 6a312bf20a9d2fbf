// Stand-in for the ActiveX hosting of System.Windows.Forms.AxHost. Off Windows, Mono's AxHost
// hosts no ActiveX control (it makes no window for one, GetOcx stays null, and
// ConnectionPointCookie and GetPictureFromIPicture are not implemented), so this class is compiled
// into AxRControl.dll, where it takes the place of Mono's for AxCRemoteC. Instead of asking COM
// for the control, it creates the class of this assembly whose GUID is the control's CLSID.
namespace System.Windows.Forms
{
    using System.Drawing;
    using System.Runtime.InteropServices.ComTypes;

    public abstract class AxHost : Control
    {
        private readonly Guid clsid;
        private object ocx;

        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        public object GetOcx()
        {
            return ocx;
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        protected static Image GetPictureFromIPicture(object picture)
        {
            return (Image)picture;
        }

        /// <summary>
        /// Creates the control when the host's window is first made, then attaches it and its sink.
        /// A control that is a Control fills the host, standing for the ActiveX control's window.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (ocx != null)
                return;
            Type type = Array.Find(typeof(AxHost).Assembly.GetTypes(), t => t.IsClass && t.GUID == clsid);
            ocx = Activator.CreateInstance(type);
            AttachInterfaces();
            CreateSink();
            Control window = ocx as Control;
            if (window != null)
            {
                window.Dock = DockStyle.Fill;
                Controls.Add(window);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DetachSink();
            base.Dispose(disposing);
        }

        [AttributeUsage(AttributeTargets.Class, Inherited = false)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
            }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(kind + " of " + name + " before the ActiveX control is created")
            {
            }
        }

        /// <summary>
        /// Advises a sink on the source's connection point for the event interface, and takes it
        /// off again in Disconnect.
        /// </summary>
        public class ConnectionPointCookie
        {
            private IConnectionPoint connectionPoint;
            private int cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                Guid iid = eventInterface.GUID;
                ((IConnectionPointContainer)source).FindConnectionPoint(ref iid, out connectionPoint);
                connectionPoint.Advise(sink, out cookie);
            }

            public void Disconnect()
            {
                if (connectionPoint != null)
                    connectionPoint.Unadvise(cookie);
                connectionPoint = null;
            }
        }
    }
}
