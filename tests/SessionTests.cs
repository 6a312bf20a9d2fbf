using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxRControl;
using Xunit;

public class SessionTests
{
    [Fact]
    public void HostedControlRaisesEventsWithItselfAsSenderUntilDisposed()
    {
        Session session = new Session();
        AxCRemoteC control = session.Viewer;
        List<object> senders = new List<object>();
        control.Disconnect += (sender, e) => senders.Add(sender);
        // Kept so the control can still be driven after its wrapper is disposed.
        RControl.IRemoteC ocx = (RControl.IRemoteC)control.GetOcx();

        // Nobody waits on 5001, so Connect fails and raises Disconnect once on the viewer.
        control.Connect("localhost", 5001);
        Assert.Equal(new object[] { control }, senders);

        session.Dispose();
        // After disposal the handler must not be reached, so the list stays at one entry.
        ocx.Connect("localhost", 5001, null, null, null);
        Assert.Single(senders);
    }

    [Fact]
    public void ConnectAndBreakRaiseEventsOnBothSides()
    {
        using (Session session = new Session())
        {
            List<string> events = new List<string>();
            session.Host.Connected += (sender, e) => events.Add("host Connected");
            session.Viewer.Connected += (sender, e) => events.Add("viewer Connected");
            session.Host.Disconnect += (sender, e) => events.Add("host Disconnect");
            session.Viewer.Disconnect += (sender, e) => events.Add("viewer Disconnect");

            session.Connect(5002);
            // The waiting side is told first.
            Assert.Equal(new[] { "host Connected", "viewer Connected" }, events);
            Assert.True(session.Viewer.Connecting);
            Assert.True(session.Host.Connecting);

            session.Viewer.Break();
            // Break raises on the other side before its own.
            Assert.Equal(new[] { "host Connected", "viewer Connected", "host Disconnect", "viewer Disconnect" }, events);
            Assert.False(session.Viewer.Connecting);
            Assert.False(session.Host.Connecting);

            events.Clear();
            // Pairing removed the host from the waiting table, so this Connect finds nobody and
            // only the viewer hears Disconnect.
            session.Viewer.Connect("localhost", 5002);
            Assert.Equal(new[] { "viewer Disconnect" }, events);
            Assert.False(session.Viewer.Connecting);
        }
    }

    [Fact]
    public void WaitsOnAWrappedPortUntilStopped()
    {
        using (Session session = new Session())
        {
            int connected = 0;
            session.Viewer.Connected += (sender, e) => connected++;

            // 40000 does not fit a short; unchecked it wraps to 40000 - 65536 = -25536, the port
            // the viewer dials.
            session.Host.ReceiveConnection(unchecked((short)40000));
            Assert.True(session.Host.Connecting);
            session.Viewer.Connect("localhost", -25536);
            Assert.Equal(1, connected);

            session.Viewer.Break();
            session.Host.ReceiveConnection(5003);
            // Removes every port the host waits on, not only the last one.
            session.Host.StopReceivingConnection();
            Assert.False(session.Host.Connecting);
            session.Viewer.Connect("localhost", 5003);
            Assert.Equal(1, connected);
        }
    }

    [Fact]
    public void RemoteScreenIsReportedOnConnectingAndDeliveredInPictures()
    {
        using (Session session = new Session())
        {
            AxCRemoteC viewer = session.Viewer;
            Size screen = Screen.PrimaryScreen.Bounds.Size;
            List<string> events = new List<string>();
            viewer.OnChangeResolution += (sender, e) => events.Add("resolution " + e.lWidth + "x" + e.lHeight);
            viewer.UpdateArea += (sender, e) => events.Add("area " + e.x1 + "," + e.y1 + " " + e.width + "x" + e.height);
            Assert.Equal(0, viewer.RemoteScreenWidth);
            Assert.Null(viewer.GetPictureEx(0, 0, 10, 20));

            session.Connect(5004);
            Assert.Equal(new[] { "resolution " + screen.Width + "x" + screen.Height, "area 0,0 " + screen.Width + "x" + screen.Height }, events);
            Assert.Equal(screen, new Size(viewer.RemoteScreenWidth, viewer.RemoteScreenHeight));
            Assert.Equal(new Size(10, 20), viewer.GetPictureEx(0, 0, 10, 20).Size);
            Assert.Equal(screen, viewer.Picture.Size);
            // One GetPictureEx call and one Picture read; connecting delivers no frame.
            Assert.Equal(2, viewer.Frames);
            viewer.StretchMode = true;
            Assert.True(viewer.StretchMode);

            viewer.ZeroFrames();
            Assert.Equal(0, viewer.Frames);
        }
    }

    [Fact]
    public void ReceivedBytesCountPicturesUntilZeroed()
    {
        using (Session session = new Session())
        {
            session.Connect(5005);
            session.Viewer.GetPictureEx(0, 0, 10, 10);
            // 10 x 10 pixels at 4 bytes each gives 400.
            Assert.Equal(400, session.Viewer.ReceivedBytes);
            session.Viewer.ZeroReceivedBytes();
            Assert.Equal(0, session.Viewer.ReceivedBytes);
        }
    }

    [Fact]
    public void SettingsAreReadBack()
    {
        using (Session session = new Session())
        {
            AxCRemoteC control = session.Host;
            control.License = "any";
            control.PureUDP = true;
            control.InternalServer = "localhost";
            control.SupportDropFile = true;
            // WHATTODO has no named members; the raw value must come back unchanged.
            control.ReceiveAction = (RControl.WHATTODO)2;
            control.Operation = true;
            Assert.True(control.PureUDP);
            Assert.Equal("localhost", control.InternalServer);
            Assert.True(control.SupportDropFile);
            Assert.Equal((RControl.WHATTODO)2, control.ReceiveAction);
            Assert.True(control.Operation);
        }
    }

    [Fact]
    public void MouseEventFromTheControlWindowIsForwarded()
    {
        using (AxCRemoteC control = new AxCRemoteC())
        {
            List<string> events = new List<string>();
            control.MouseEvent += (sender, e) => events.Add(e.x + "," + e.y + " " + e.mouseEvent + " " + (sender == control));
            // Calling the multicaster directly needs no session or created control.
            new AxCRemoteCEventMulticaster(control).MouseEvent(3, 4, RControl.MOUSEE.RightButtonUp);
            Assert.Equal(new[] { "3,4 RightButtonUp True" }, events);
        }
    }

    [Fact]
    public void CustomEventArrivesOnTheOtherSide()
    {
        using (Session session = new Session())
        {
            List<string> events = new List<string>();
            session.Host.OnReceiveCustomEvent += (sender, e) => events.Add(e.lEventID + " " + (e.bstrInfomation ?? "null"));
            session.Connect(5006);
            session.Viewer.SendCustomEvent(5, "hello");
            // Without information the event arrives with null.
            session.Viewer.SendCustomEvent(6);
            Assert.Equal(new[] { "5 hello", "6 null" }, events);
        }
    }

    [Fact]
    public void KeyCommandsAndMessagesShowInTheWindowText()
    {
        using (Session session = new Session())
        {
            Control host = (Control)session.Host.GetOcx(), viewer = (Control)session.Viewer.GetOcx();
            session.Connect(5007);
            // Key commands change the peer's text, while SetMessageText below changes the
            // control's own.
            session.Viewer.SendLockingScreen();
            Assert.Equal("Screen locked", host.Text);
            session.Viewer.SendUnlockingScreen();
            Assert.Equal("Screen unlocked", host.Text);
            session.Viewer.SendCtrlAltDelete();
            Assert.Equal("Ctrl+Alt+Del received", host.Text);

            session.Viewer.SetMessageText("Working", ColorTranslator.ToOle(Color.Red));
            Assert.Equal("Working", viewer.Text);
            // Compared as ARGB because a colour read back from an OLE value is not the named
            // Color.Red and would not be equal to it.
            Assert.Equal(Color.Red.ToArgb(), viewer.ForeColor.ToArgb());
        }
    }
}
