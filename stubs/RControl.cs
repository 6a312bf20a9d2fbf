// Stand-in for the type library of the remote-control ActiveX control that AxCRemoteC hosts
// (CLSID 2a515fcd-c0e9-4f38-9c77-2949514366f2), and for that control itself (class RemoteC).
// Neither can be had on this machine, so this file declares only the members that
// src/AxRControl.cs calls.
namespace RControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public enum WHATTODO
    {
    }

    public enum MOUSEE
    {
        LeftButtonDown,
        LeftButtonUp,
        RightButtonDown,
        RightButtonUp
    }

    public interface IRemoteC
    {
        int Frames { get; }
        object Picture { get; }
        bool StretchMode { get; set; }
        bool Operation { get; set; }
        string License { set; }
        bool Connecting { get; }
        bool Recording { get; }
        int ReceivedBytes { get; }
        bool PureUDP { get; set; }
        int RemoteScreenWidth { get; }
        int RemoteScreenHeight { get; }
        object DefaultPath { get; set; }
        bool SupportDropFile { get; set; }
        string InternalServer { get; set; }
        WHATTODO ReceiveAction { get; set; }

        void SendUnlockingScreen();
        void SendLockingScreen();
        void SetMessageText(object bstrMessage, int textColor);
        void ClearQueue();
        bool RetrieveFile(object bstrRemote, object bstrLocal, bool bReplace);
        bool SendFileTo(object bstrLocal, object bstrRemote, bool replaceExists);
        void StopReceivingConnection();
        void ReceiveConnection(short uPort);
        void ZeroReceivedBytes();
        void StopRecord();
        bool StartRecord(string bstrFileName);
        void SendCtrlAltDelete();
        void ZeroFrames();
        void SendCustomEvent(int lEventID, string bstrInfo);
        object GetPictureEx(short x, short y, short width, short height);
        void Break();
        void Connect(string bstrIP, short uPort, string bstrText, string bstrUserName, string bstrPassword);
    }

    public interface _IRemoteCEvents
    {
        void OnChangeResolution(int lWidth, int lHeight);
        void OnFileReceiveCancel(string bstrFileName);
        void OnFileReceiveFinish(string bstrFileName);
        void OnFileTransferCancel(string bstrFileName);
        void OnFileTransferFinish(string bstrFileName);
        void OnFileReceive(string szFileName, int lPercent, ref bool bCancel);
        void OnFileTransfer(string szFileName, int lPercent, ref bool bCancel);
        void OnReceiveCustomEvent(int lEventID, string bstrInfomation);
        void MouseEvent(int x, int y, MOUSEE mouseEvent);
        void UpdateArea(int x1, int y1, int width, int height);
        void Disconnect();
        void Connected();
    }

    /// <summary>
    /// Stand-in for the remote-control ActiveX control. The remote machine is this machine, and
    /// the other side of a session is another RemoteC in this process: Connect pairs with the
    /// control that waits on the port, and nothing goes over the network. Every callback is
    /// raised on all advised sinks, on the caller's thread.
    /// </summary>
    [Guid("2a515fcd-c0e9-4f38-9c77-2949514366f2")]
    public class RemoteC : Control, IRemoteC, IConnectionPointContainer, IConnectionPoint
    {
        private static readonly Dictionary<short, RemoteC> waiting = new Dictionary<short, RemoteC>();

        private readonly Dictionary<int, _IRemoteCEvents> sinks = new Dictionary<int, _IRemoteCEvents>();
        private int lastCookie;
        private RemoteC peer;
        private bool stretchMode;
        private FileStream record;

        public int Frames { get; private set; }
        public int ReceivedBytes { get; private set; }
        public bool Operation { get; set; }
        public string License { private get; set; }
        public bool PureUDP { get; set; }
        public object DefaultPath { get; set; }
        public bool SupportDropFile { get; set; }
        public string InternalServer { get; set; }
        public WHATTODO ReceiveAction { get; set; }

        public bool StretchMode
        {
            get { return stretchMode; }
            set { stretchMode = value; Invalidate(); }
        }

        public bool Connecting
        {
            get { return peer != null || waiting.ContainsValue(this); }
        }

        public int RemoteScreenWidth
        {
            get { return peer == null ? 0 : Screen.PrimaryScreen.Bounds.Width; }
        }

        public int RemoteScreenHeight
        {
            get { return peer == null ? 0 : Screen.PrimaryScreen.Bounds.Height; }
        }

        public object Picture
        {
            get { return GetPictureEx(0, 0, (short)RemoteScreenWidth, (short)RemoteScreenHeight); }
        }

        public bool Recording
        {
            get { return record != null; }
        }

        public void ReceiveConnection(short uPort)
        {
            waiting[uPort] = this;
        }

        public void StopReceivingConnection()
        {
            foreach (short port in new List<short>(waiting.Keys))
                if (waiting[port] == this)
                    waiting.Remove(port);
        }

        /// <summary>
        /// Pairs with the control waiting on the port; the address is not dialled.
        /// </summary>
        public void Connect(string bstrIP, short uPort, string bstrText, string bstrUserName, string bstrPassword)
        {
            RemoteC host;
            if (!waiting.TryGetValue(uPort, out host))
            {
                Raise(sink => sink.Disconnect());
                return;
            }
            waiting.Remove(uPort);
            peer = host;
            host.peer = this;
            host.Raise(sink => sink.Connected());
            Raise(sink => sink.Connected());
            int width = RemoteScreenWidth, height = RemoteScreenHeight;
            Raise(sink => sink.OnChangeResolution(width, height));
            Raise(sink => sink.UpdateArea(0, 0, width, height));
            host.Invalidate();
            Invalidate();
        }

        public void Break()
        {
            RemoteC other = peer;
            if (other == null)
                return;
            peer = null;
            other.peer = null;
            other.Raise(sink => sink.Disconnect());
            Raise(sink => sink.Disconnect());
            other.Invalidate();
            Invalidate();
        }

        /// <summary>
        /// Captures that part of this machine's screen as the delivered picture.
        /// </summary>
        public object GetPictureEx(short x, short y, short width, short height)
        {
            if (peer == null || width <= 0 || height <= 0)
                return null;
            Bitmap picture = CaptureScreen(new Rectangle(x, y, width, height));
            Frames++;
            ReceivedBytes += width * height * 4;
            if (record != null)
            {
                picture.Save(record, ImageFormat.Png);
                record.Flush();
            }
            return picture;
        }

        public void ZeroFrames()
        {
            Frames = 0;
        }

        public void ZeroReceivedBytes()
        {
            ReceivedBytes = 0;
        }

        public void SetMessageText(object bstrMessage, int textColor)
        {
            Text = Convert.ToString(bstrMessage);
            ForeColor = ColorTranslator.FromOle(textColor);
            Invalidate();
        }

        public void SendUnlockingScreen()
        {
            ShowOnPeer("Screen unlocked");
        }

        public void SendLockingScreen()
        {
            ShowOnPeer("Screen locked");
        }

        public void SendCtrlAltDelete()
        {
            ShowOnPeer("Ctrl+Alt+Del received");
        }

        /// <summary>
        /// Transfers run at once, so there is never a queued one to drop.
        /// </summary>
        public void ClearQueue()
        {
        }

        public bool RetrieveFile(object bstrRemote, object bstrLocal, bool bReplace)
        {
            return peer != null && Transfer(peer, this, bstrRemote, bstrLocal, bReplace);
        }

        public bool SendFileTo(object bstrLocal, object bstrRemote, bool replaceExists)
        {
            return peer != null && Transfer(this, peer, bstrLocal, bstrRemote, replaceExists);
        }

        /// <summary>
        /// While in a session, appends each delivered picture to the file as PNG until StopRecord.
        /// </summary>
        public bool StartRecord(string bstrFileName)
        {
            StopRecord();
            if (peer == null)
                return false;
            try
            {
                record = File.Create(bstrFileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void StopRecord()
        {
            if (record != null)
                record.Dispose();
            record = null;
        }

        public void SendCustomEvent(int lEventID, string bstrInfo)
        {
            if (peer != null)
                peer.Raise(sink => sink.OnReceiveCustomEvent(lEventID, bstrInfo));
        }

        /// <summary>
        /// Copies a file of the sending side to the receiving side (a relative destination under
        /// the receiver's DefaultPath) in 64 KiB chunks, raising the progress callbacks on both
        /// after each chunk. A cancel from either deletes the partial copy.
        /// </summary>
        private static bool Transfer(RemoteC sender, RemoteC receiver, object source, object destination, bool replace)
        {
            string from = Convert.ToString(source);
            string to = Path.Combine(Convert.ToString(receiver.DefaultPath), Convert.ToString(destination));
            if (!File.Exists(from) || (File.Exists(to) && !replace))
                return false;
            bool cancel = false;
            using (FileStream input = File.OpenRead(from))
            using (FileStream output = File.Create(to))
            {
                byte[] chunk = new byte[64 * 1024];
                do
                {
                    int read = input.Read(chunk, 0, chunk.Length);
                    output.Write(chunk, 0, read);
                    receiver.ReceivedBytes += read;
                    int percent = input.Length == 0 ? 100 : (int)(input.Position * 100 / input.Length);
                    sender.Raise(sink => sink.OnFileTransfer(from, percent, ref cancel));
                    receiver.Raise(sink => sink.OnFileReceive(to, percent, ref cancel));
                }
                while (!cancel && input.Position < input.Length);
            }
            if (cancel)
            {
                File.Delete(to);
                sender.Raise(sink => sink.OnFileTransferCancel(from));
                receiver.Raise(sink => sink.OnFileReceiveCancel(to));
            }
            else
            {
                sender.Raise(sink => sink.OnFileTransferFinish(from));
                receiver.Raise(sink => sink.OnFileReceiveFinish(to));
            }
            return true;
        }

        private void ShowOnPeer(string message)
        {
            if (peer != null)
            {
                peer.Text = message;
                peer.Invalidate();
            }
        }

        /// <summary>
        /// A cookie that was never given out, or was already removed, is ignored here; a COM
        /// connection point instead rejects Unadvise with CONNECT_E_NOCONNECTION.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // COM reports an IID with no connection point as CONNECT_E_NOCONNECTION; this stub
            // throws ArgumentException instead.
            if (riid != typeof(_IRemoteCEvents).GUID)
                throw new ArgumentException("No connection point for " + riid);
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (_IRemoteCEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_IRemoteCEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        private void Raise(Action<_IRemoteCEvents> callback)
        {
            foreach (_IRemoteCEvents sink in new List<_IRemoteCEvents>(sinks.Values))
                callback(sink);
        }

        private static Bitmap CaptureScreen(Rectangle area)
        {
            Bitmap picture = new Bitmap(area.Width, area.Height);
            using (Graphics graphics = Graphics.FromImage(picture))
                graphics.CopyFromScreen(area.Location, Point.Empty, area.Size);
            return picture;
        }

        /// <summary>
        /// Paints the remote screen while connected, stretched to the window or at its own size,
        /// and the window's Text over it in its ForeColor.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (peer != null)
                using (Bitmap screen = CaptureScreen(new Rectangle(0, 0, RemoteScreenWidth, RemoteScreenHeight)))
                    e.Graphics.DrawImage(screen, stretchMode ? ClientRectangle : new Rectangle(Point.Empty, screen.Size));
            using (Brush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, brush, 0, 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RaiseMouseEvent(e, MOUSEE.LeftButtonDown, MOUSEE.RightButtonDown);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RaiseMouseEvent(e, MOUSEE.LeftButtonUp, MOUSEE.RightButtonUp);
        }

        /// <summary>
        /// With Operation on in a session, a left or right button raises MouseEvent at the point in
        /// remote-screen pixels.
        /// </summary>
        private void RaiseMouseEvent(MouseEventArgs e, MOUSEE left, MOUSEE right)
        {
            if (!Operation || peer == null || (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right))
                return;
            int x = e.X, y = e.Y;
            if (stretchMode)
            {
                x = x * RemoteScreenWidth / ClientSize.Width;
                y = y * RemoteScreenHeight / ClientSize.Height;
            }
            MOUSEE kind = e.Button == MouseButtons.Left ? left : right;
            Raise(sink => sink.MouseEvent(x, y, kind));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopReceivingConnection();
                Break();
                StopRecord();
            }
            base.Dispose(disposing);
        }
    }
}
