namespace AxRControl
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;


    /// <summary>
    ///Windows Forms host for the RemoteC ActiveX control.  Call GetOcx to get access
    ///to the underlying IRemoteC interface.
    /// </summary>
    [
        DefaultEvent("Connected"),
        DesignTimeVisible(true),
        ClsidAttribute("{2a515fcd-c0e9-4f38-9c77-2949514366f2}")
    ]
    public class AxCRemoteC : AxHost
    {
        /// <summary>
        /// Typed interface to the ActiveX control, set only in AttachInterfaces. While it is null,
        /// every member below throws InvalidActiveXStateException.
        /// </summary>
        private RControl.IRemoteC ocx = null;

        /// <summary>
        /// Receives the COM callbacks and forwards each one to the Raise methods of this class. It
        /// is created in CreateSink.
        /// </summary>
        private AxCRemoteCEventMulticaster eventMulticaster = null;

        /// <summary>
        /// Connection-point advise handle. It stays null if CreateSink fails, and DetachSink relies
        /// on its catch block in that case.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// This string is the same GUID as in the ClsidAttribute above. The two must match, or the
        /// host instantiates a different control than the one declared.
        /// </summary>
        public AxCRemoteC() :
                base("2a515fcd-c0e9-4f38-9c77-2949514366f2")
        {
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(3)
        ]
        public virtual int Frames
        {
            get
            {
                // This null guard recurs in every member. It reports use before the control is
                // created, or after attaching it failed, as an ActiveX state error.
                if (ocx == null)
                    throw new InvalidActiveXStateException("Frames", ActiveXInvokeKind.PropertyGet);
                return ocx.Frames;
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(4), ComAliasName("stdole.IPictureDisp")
        ]
        public virtual Image Picture
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Picture", ActiveXInvokeKind.PropertyGet);
                // Converts the control's stdole IPictureDisp into a System.Drawing.Image with the
                // AxHost helper.
                return GetPictureFromIPicture(ocx.Picture);
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(6)
        ]
        public virtual bool StretchMode
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("StretchMode", ActiveXInvokeKind.PropertyGet);
                return ocx.StretchMode;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("StretchMode", ActiveXInvokeKind.PropertySet);
                ocx.StretchMode = value;
            }
        }

        [
            DispId(7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool Operation
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Operation", ActiveXInvokeKind.PropertyGet);
                return ocx.Operation;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Operation", ActiveXInvokeKind.PropertySet);
                ocx.Operation = value;
            }
        }

        /// <summary>
        /// This property is write-only and hidden from the designer. The value is only passed on to
        /// the control and can never be read back through this wrapper.
        /// </summary>
        [
            DispId(8), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false)
        ]
        public virtual string License
        {
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("License", ActiveXInvokeKind.PropertySet);
                ocx.License = value;
            }
        }

        [
            DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool Connecting
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Connecting", ActiveXInvokeKind.PropertyGet);
                return ocx.Connecting;
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(16)
        ]
        public virtual bool Recording
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Recording", ActiveXInvokeKind.PropertyGet);
                return ocx.Recording;
            }
        }

        [
            DispId(17), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual int ReceivedBytes
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ReceivedBytes", ActiveXInvokeKind.PropertyGet);
                return ocx.ReceivedBytes;
            }
        }

        [
            DispId(19),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool PureUDP
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PureUDP", ActiveXInvokeKind.PropertyGet);
                return ocx.PureUDP;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PureUDP", ActiveXInvokeKind.PropertySet);
                ocx.PureUDP = value;
            }
        }

        [
            DispId(20),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual int RemoteScreenWidth
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("RemoteScreenWidth", ActiveXInvokeKind.PropertyGet);
                return ocx.RemoteScreenWidth;
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(21)
        ]
        public virtual int RemoteScreenHeight
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("RemoteScreenHeight", ActiveXInvokeKind.PropertyGet);
                return ocx.RemoteScreenHeight;
            }
        }

        /// <summary>
        /// Typed as object because the control exposes this value as a VARIANT. Whatever is
        /// assigned is handed to COM unchanged.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(26)
        ]
        public virtual object DefaultPath
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DefaultPath", ActiveXInvokeKind.PropertyGet);
                return ocx.DefaultPath;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("DefaultPath", ActiveXInvokeKind.PropertySet);
                ocx.DefaultPath = value;
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(27)
        ]
        public virtual bool SupportDropFile
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SupportDropFile", ActiveXInvokeKind.PropertyGet);
                return ocx.SupportDropFile;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SupportDropFile", ActiveXInvokeKind.PropertySet);
                ocx.SupportDropFile = value;
            }
        }

        [
            DispId(29), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual string InternalServer
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("InternalServer", ActiveXInvokeKind.PropertyGet);
                return ocx.InternalServer;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("InternalServer", ActiveXInvokeKind.PropertySet);
                ocx.InternalServer = value;
            }
        }

        [
            DispId(32), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual RControl.WHATTODO ReceiveAction
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ReceiveAction", ActiveXInvokeKind.PropertyGet);
                return ocx.ReceiveAction;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ReceiveAction", ActiveXInvokeKind.PropertySet);
                ocx.ReceiveAction = value;
            }
        }

        public event _IRemoteCEvents_OnChangeResolutionEventHandler OnChangeResolution;

        public event _IRemoteCEvents_OnFileReceiveCancelEventHandler OnFileReceiveCancel;

        public event _IRemoteCEvents_OnFileReceiveFinishEventHandler OnFileReceiveFinish;

        public event _IRemoteCEvents_OnFileTransferCancelEventHandler OnFileTransferCancel;

        public event _IRemoteCEvents_OnFileTransferFinishEventHandler OnFileTransferFinish;

        public event _IRemoteCEvents_OnFileReceiveEventHandler OnFileReceive;

        public event _IRemoteCEvents_OnFileTransferEventHandler OnFileTransfer;

        public event _IRemoteCEvents_OnReceiveCustomEventEventHandler OnReceiveCustomEvent;

        public event _IRemoteCEvents_MouseEventEventHandler MouseEvent;

        public event _IRemoteCEvents_UpdateAreaEventHandler UpdateArea;

        public event EventHandler Disconnect;

        public event EventHandler Connected;

        public virtual void SendUnlockingScreen()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SendUnlockingScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SendUnlockingScreen();
        }

        public virtual void SendLockingScreen()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SendLockingScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SendLockingScreen();
        }

        public virtual void SetMessageText(object bstrMessage, int textColor)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SetMessageText", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetMessageText(bstrMessage, textColor);
        }

        public virtual void ClearQueue()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ClearQueue", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ClearQueue();
        }

        /// <summary>
        /// The paths are passed through as objects, or VARIANTs. The control's boolean result is
        /// returned unchanged.
        /// </summary>
        public virtual bool RetrieveFile(object bstrRemote, object bstrLocal, bool bReplace)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("RetrieveFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RetrieveFile(bstrRemote, bstrLocal, bReplace);
        }

        /// <summary>
        /// This mirrors RetrieveFile in the opposite direction: a local file is sent to a remote
        /// path, and replaceExists allows an existing remote file to be overwritten.
        /// </summary>
        public virtual bool SendFileTo(object bstrLocal, object bstrRemote, bool replaceExists)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SendFileTo", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SendFileTo(bstrLocal, bstrRemote, replaceExists);
        }

        public virtual void StopReceivingConnection()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("StopReceivingConnection", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.StopReceivingConnection();
        }

        /// <summary>
        /// The port is a 16-bit signed short, so values above 32767 cannot be passed as positive
        /// numbers. For example, 40000 must be supplied as its wrapped short value, which is
        /// -25536.
        /// </summary>
        public virtual void ReceiveConnection(short uPort)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ReceiveConnection", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ReceiveConnection(uPort);
        }

        public virtual void ZeroReceivedBytes()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ZeroReceivedBytes", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ZeroReceivedBytes();
        }

        public virtual void StopRecord()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("StopRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.StopRecord();
        }

        public virtual bool StartRecord(string bstrFileName)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("StartRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.StartRecord(bstrFileName);
        }

        public virtual void SendCtrlAltDelete()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SendCtrlAltDelete", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SendCtrlAltDelete();
        }

        public virtual void ZeroFrames()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ZeroFrames", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ZeroFrames();
        }

        /// <summary>
        /// bstrInfo is optional. When it is omitted, null is passed straight to the control.
        /// </summary>
        public virtual void SendCustomEvent(int lEventID,
            [Optional] string bstrInfo)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SendCustomEvent", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SendCustomEvent(lEventID, bstrInfo);
        }

        /// <summary>
        /// Coordinates and size are shorts, limited to the range -32768 to 32767. The returned
        /// picture is converted in the same way as the Picture property.
        /// </summary>
        public virtual Image GetPictureEx(short x, short y, short width, short height)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("GetPictureEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            return GetPictureFromIPicture(ocx.GetPictureEx(x, y, width, height));
        }

        public virtual void Break()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("Break", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Break();
        }

        /// <summary>
        /// The port is a short, as in ReceiveConnection. The three trailing strings are optional
        /// and go through as null when omitted.
        /// </summary>
        public virtual void Connect(string bstrIP, short uPort,
            [Optional] string bstrText, [Optional] string bstrUserName,
            [Optional] string bstrPassword)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("Connect", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Connect(bstrIP, uPort, bstrText, bstrUserName, bstrPassword);
        }

        /// <summary>
        /// Builds the multicaster and advises it on the control's _IRemoteCEvents connection point.
        /// Any failure here is swallowed, so the control still works, but none of the events below
        /// ever fire and cookie stays null. This must run after AttachInterfaces has set ocx, since
        /// ocx is the object the cookie is created against.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxCRemoteCEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(RControl._IRemoteCEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unadvises the event sink. If CreateSink failed, cookie is null and the call throws a
        /// NullReferenceException, which the empty catch absorbs. Any exception from the disconnect
        /// itself is also swallowed.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Casts the created control to IRemoteC. If the cast or GetOcx throws, ocx stays null. In
        /// that case every property and method on this class throws InvalidActiveXStateException
        /// instead of failing at the call site.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (RControl.IRemoteC)GetOcx();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Each Raise method checks for subscribers, so a COM callback with no handler attached is
        /// a no-op. These methods are internal because only the multicaster calls them.
        /// </summary>
        internal void RaiseOnOnChangeResolution(object sender, _IRemoteCEvents_OnChangeResolutionEvent e)
        {
            if (OnChangeResolution != null) OnChangeResolution(sender, e);
        }

        internal void RaiseOnOnFileReceiveCancel(object sender, _IRemoteCEvents_OnFileReceiveCancelEvent e)
        {
            if (OnFileReceiveCancel != null) OnFileReceiveCancel(sender, e);
        }

        internal void RaiseOnOnFileReceiveFinish(object sender, _IRemoteCEvents_OnFileReceiveFinishEvent e)
        {
            if (OnFileReceiveFinish != null) OnFileReceiveFinish(sender, e);
        }

        internal void RaiseOnOnFileTransferCancel(object sender, _IRemoteCEvents_OnFileTransferCancelEvent e)
        {
            if (OnFileTransferCancel != null) OnFileTransferCancel(sender, e);
        }

        internal void RaiseOnOnFileTransferFinish(object sender, _IRemoteCEvents_OnFileTransferFinishEvent e)
        {
            if (OnFileTransferFinish != null) OnFileTransferFinish(sender, e);
        }

        internal void RaiseOnOnFileReceive(object sender, _IRemoteCEvents_OnFileReceiveEvent e)
        {
            if (OnFileReceive != null) OnFileReceive(sender, e);
        }

        internal void RaiseOnOnFileTransfer(object sender, _IRemoteCEvents_OnFileTransferEvent e)
        {
            if (OnFileTransfer != null) OnFileTransfer(sender, e);
        }

        internal void RaiseOnOnReceiveCustomEvent(object sender, _IRemoteCEvents_OnReceiveCustomEventEvent e)
        {
            if (OnReceiveCustomEvent != null) OnReceiveCustomEvent(sender, e);
        }

        internal void RaiseOnMouseEvent(object sender, _IRemoteCEvents_MouseEventEvent e)
        {
            if (MouseEvent != null) MouseEvent(sender, e);
        }

        internal void RaiseOnUpdateArea(object sender, _IRemoteCEvents_UpdateAreaEvent e)
        {
            if (UpdateArea != null) UpdateArea(sender, e);
        }

        internal void RaiseOnDisconnect(object sender, EventArgs e)
        {
            if (Disconnect != null) Disconnect(sender, e);
        }

        internal void RaiseOnConnected(object sender, EventArgs e)
        {
            if (Connected != null) Connected(sender, e);
        }


    }



    public delegate void _IRemoteCEvents_OnChangeResolutionEventHandler(object sender, _IRemoteCEvents_OnChangeResolutionEvent e);

    /// <summary>
    ///      OnChangeResolution Event class.
    /// </summary>
    public class _IRemoteCEvents_OnChangeResolutionEvent
    {
        /// <summary>
        ///      lWidth Parameter.
        /// </summary>
        public int lWidth;
        /// <summary>
        ///      lHeight Parameter.
        /// </summary>
        public int lHeight;
        /// <summary>
        /// Carries the new remote resolution reported by the control.
        /// </summary>
        public _IRemoteCEvents_OnChangeResolutionEvent(int lWidth, int lHeight)
        {
            this.lWidth = lWidth;
            this.lHeight = lHeight;
        }
    }

    public delegate void _IRemoteCEvents_OnFileReceiveCancelEventHandler(object sender, _IRemoteCEvents_OnFileReceiveCancelEvent e);

    /// <summary>
    ///      OnFileReceiveCancel Event class.
    /// </summary>
    public class _IRemoteCEvents_OnFileReceiveCancelEvent
    {
        /// <summary>
        ///      bstrFileName Parameter.
        /// </summary>
        public string bstrFileName;
        public _IRemoteCEvents_OnFileReceiveCancelEvent(string bstrFileName)
        {
            this.bstrFileName = bstrFileName;
        }
    }

    public delegate void _IRemoteCEvents_OnFileReceiveFinishEventHandler(object sender, _IRemoteCEvents_OnFileReceiveFinishEvent e);

    /// <summary>
    ///      OnFileReceiveFinish Event class.
    /// </summary>
    public class _IRemoteCEvents_OnFileReceiveFinishEvent
    {
        /// <summary>
        ///      bstrFileName Parameter.
        /// </summary>
        public string bstrFileName;
        public _IRemoteCEvents_OnFileReceiveFinishEvent(string bstrFileName)
        {
            this.bstrFileName = bstrFileName;
        }
    }

    public delegate void _IRemoteCEvents_OnFileTransferCancelEventHandler(object sender, _IRemoteCEvents_OnFileTransferCancelEvent e);

    /// <summary>
    ///      OnFileTransferCancel Event class.
    /// </summary>
    public class _IRemoteCEvents_OnFileTransferCancelEvent
    {
        /// <summary>
        ///      bstrFileName Parameter.
        /// </summary>
        public string bstrFileName;
        public _IRemoteCEvents_OnFileTransferCancelEvent(string bstrFileName)
        {
            this.bstrFileName = bstrFileName;
        }
    }

    public delegate void _IRemoteCEvents_OnFileTransferFinishEventHandler(object sender, _IRemoteCEvents_OnFileTransferFinishEvent e);

    /// <summary>
    ///      OnFileTransferFinish Event class.
    /// </summary>
    public class _IRemoteCEvents_OnFileTransferFinishEvent
    {
        /// <summary>
        ///      bstrFileName Parameter.
        /// </summary>
        public string bstrFileName;
        public _IRemoteCEvents_OnFileTransferFinishEvent(string bstrFileName)
        {
            this.bstrFileName = bstrFileName;
        }
    }

    public delegate void _IRemoteCEvents_OnFileReceiveEventHandler(object sender, _IRemoteCEvents_OnFileReceiveEvent e);

    /// <summary>
    ///      OnFileReceive Event class.
    /// </summary>
    public class _IRemoteCEvents_OnFileReceiveEvent
    {
        /// <summary>
        ///      szFileName Parameter.
        /// </summary>
        public string szFileName;
        /// <summary>
        ///      lPercent Parameter.
        /// </summary>
        public int lPercent;
        /// <summary>
        ///      bCancel Parameter.
        /// </summary>
        public bool bCancel;
        /// <summary>
        /// bCancel is the in/out flag. A handler sets it to true to ask the control to cancel this
        /// file transfer, and the multicaster writes it back to the control.
        /// </summary>
        public _IRemoteCEvents_OnFileReceiveEvent(string szFileName, int lPercent, bool bCancel)
        {
            this.szFileName = szFileName;
            this.lPercent = lPercent;
            this.bCancel = bCancel;
        }
    }

    public delegate void _IRemoteCEvents_OnFileTransferEventHandler(object sender, _IRemoteCEvents_OnFileTransferEvent e);

    /// <summary>
    ///      OnFileTransfer Event class.
    /// </summary>
    public class _IRemoteCEvents_OnFileTransferEvent
    {
        /// <summary>
        ///      szFileName Parameter.
        /// </summary>
        public string szFileName;
        /// <summary>
        ///      lPercent Parameter.
        /// </summary>
        public int lPercent;
        /// <summary>
        ///      bCancel Parameter.
        /// </summary>
        public bool bCancel;
        /// <summary>
        /// bCancel works the same way as in the receive event. It is read back after the handlers
        /// run.
        /// </summary>
        public _IRemoteCEvents_OnFileTransferEvent(string szFileName, int lPercent, bool bCancel)
        {
            this.szFileName = szFileName;
            this.lPercent = lPercent;
            this.bCancel = bCancel;
        }
    }

    public delegate void _IRemoteCEvents_OnReceiveCustomEventEventHandler(object sender, _IRemoteCEvents_OnReceiveCustomEventEvent e);

    /// <summary>
    ///      OnReceiveCustomEvent Event class.
    /// </summary>
    public class _IRemoteCEvents_OnReceiveCustomEventEvent
    {
        /// <summary>
        ///      lEventID Parameter.
        /// </summary>
        public int lEventID;
        /// <summary>
        ///      bstrInfomation Parameter.
        /// </summary>
        public string bstrInfomation;
        public _IRemoteCEvents_OnReceiveCustomEventEvent(int lEventID, string bstrInfomation)
        {
            this.lEventID = lEventID;
            this.bstrInfomation = bstrInfomation;
        }
    }

    public delegate void _IRemoteCEvents_MouseEventEventHandler(object sender, _IRemoteCEvents_MouseEventEvent e);

    /// <summary>
    ///      MouseEvent Event class.
    /// </summary>
    public class _IRemoteCEvents_MouseEventEvent
    {
        /// <summary>
        ///      x Parameter.
        /// </summary>
        public int x;
        /// <summary>
        ///      y Parameter.
        /// </summary>
        public int y;
        /// <summary>
        ///      mouseEvent Parameter.
        /// </summary>
        public RControl.MOUSEE mouseEvent;
        public _IRemoteCEvents_MouseEventEvent(int x, int y, RControl.MOUSEE mouseEvent)
        {
            this.x = x;
            this.y = y;
            this.mouseEvent = mouseEvent;
        }
    }

    public delegate void _IRemoteCEvents_UpdateAreaEventHandler(object sender, _IRemoteCEvents_UpdateAreaEvent e);

    /// <summary>
    ///      UpdateArea Event class.
    /// </summary>
    public class _IRemoteCEvents_UpdateAreaEvent
    {
        /// <summary>
        ///      x1 Parameter.
        /// </summary>
        public int x1;
        /// <summary>
        ///      y1 Parameter.
        /// </summary>
        public int y1;
        /// <summary>
        ///      width Parameter.
        /// </summary>
        public int width;
        /// <summary>
        ///      height Parameter.
        /// </summary>
        public int height;
        public _IRemoteCEvents_UpdateAreaEvent(int x1, int y1, int width, int height)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.width = width;
            this.height = height;
        }
    }




    /// <summary>
    /// Implements the control's COM event interface. Every callback wraps its arguments in the
    /// matching event class and raises the event on the parent, with the parent as sender.
    /// </summary>
    public class AxCRemoteCEventMulticaster : RControl._IRemoteCEvents
    {

        private AxCRemoteC parent;

        public AxCRemoteCEventMulticaster(AxCRemoteC parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The width and height are forwarded as given, with no validation.
        /// </summary>
        public virtual void OnChangeResolution(int lWidth, int lHeight)
        {
            parent.RaiseOnOnChangeResolution(parent, new _IRemoteCEvents_OnChangeResolutionEvent(lWidth, lHeight));
        }

        public virtual void OnFileReceiveCancel(string bstrFileName)
        {
            parent.RaiseOnOnFileReceiveCancel(parent, new _IRemoteCEvents_OnFileReceiveCancelEvent(bstrFileName));
        }

        public virtual void OnFileReceiveFinish(string bstrFileName)
        {
            parent.RaiseOnOnFileReceiveFinish(parent, new _IRemoteCEvents_OnFileReceiveFinishEvent(bstrFileName));
        }

        public virtual void OnFileTransferCancel(string bstrFileName)
        {
            parent.RaiseOnOnFileTransferCancel(parent, new _IRemoteCEvents_OnFileTransferCancelEvent(bstrFileName));
        }

        public virtual void OnFileTransferFinish(string bstrFileName)
        {
            parent.RaiseOnOnFileTransferFinish(parent, new _IRemoteCEvents_OnFileTransferFinishEvent(bstrFileName));
        }

        /// <summary>
        /// Copies bCancel into the event object, raises the event, then writes the handler's value
        /// back through the ref parameter. That write-back is the only way a handler can cancel an
        /// incoming file, because the handler sees a copy of the flag. Raising the event without
        /// the write-back would silently ignore a cancel request.
        /// </summary>
        public virtual void OnFileReceive(string szFileName, int lPercent, ref bool bCancel)
        {
            _IRemoteCEvents_OnFileReceiveEvent e = new _IRemoteCEvents_OnFileReceiveEvent(szFileName, lPercent, bCancel);
            parent.RaiseOnOnFileReceive(parent, e);
            bCancel = e.bCancel;
        }

        /// <summary>
        /// Same ref round-trip as OnFileReceive: a handler cancels an outgoing transfer by setting
        /// e.bCancel to true, and the value is written back through the ref parameter after the
        /// event returns. With no handler attached, the flag goes back unchanged.
        /// </summary>
        public virtual void OnFileTransfer(string szFileName, int lPercent, ref bool bCancel)
        {
            _IRemoteCEvents_OnFileTransferEvent e = new _IRemoteCEvents_OnFileTransferEvent(szFileName, lPercent, bCancel);
            parent.RaiseOnOnFileTransfer(parent, e);
            bCancel = e.bCancel;
        }

        public virtual void OnReceiveCustomEvent(int lEventID, string bstrInfomation)
        {
            parent.RaiseOnOnReceiveCustomEvent(parent, new _IRemoteCEvents_OnReceiveCustomEventEvent(lEventID, bstrInfomation));
        }

        public virtual void MouseEvent(int x, int y, RControl.MOUSEE mouseEvent)
        {
            parent.RaiseOnMouseEvent(parent, new _IRemoteCEvents_MouseEventEvent(x, y, mouseEvent));
        }

        public virtual void UpdateArea(int x1, int y1, int width, int height)
        {
            parent.RaiseOnUpdateArea(parent, new _IRemoteCEvents_UpdateAreaEvent(x1, y1, width, height));
        }

        /// <summary>
        /// Disconnect and Connected carry no data, so plain EventArgs are used.
        /// </summary>
        public virtual void Disconnect()
        {
            parent.RaiseOnDisconnect(parent, new EventArgs());
        }

        public virtual void Connected()
        {
            parent.RaiseOnConnected(parent, new EventArgs());
        }



    }





}
