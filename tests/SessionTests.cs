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
        RControl.IRemoteC ocx = (RControl.IRemoteC)control.GetOcx();

        control.Connect("localhost", 5001);
        Assert.Equal(new object[] { control }, senders);

        session.Dispose();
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
            Assert.Equal(new[] { "host Connected", "viewer Connected" }, events);
            Assert.True(session.Viewer.Connecting);
            Assert.True(session.Host.Connecting);

            session.Viewer.Break();
            Assert.Equal(new[] { "host Connected", "viewer Connected", "host Disconnect", "viewer Disconnect" }, events);
            Assert.False(session.Viewer.Connecting);
            Assert.False(session.Host.Connecting);

            events.Clear();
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

            session.Host.ReceiveConnection(unchecked((short)40000));
            Assert.True(session.Host.Connecting);
            session.Viewer.Connect("localhost", -25536);
            Assert.Equal(1, connected);

            session.Viewer.Break();
            session.Host.ReceiveConnection(5003);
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
    public void MulticasterForwardsEveryCallbackWithItsArguments()
    {
        using (AxCRemoteC control = new AxCRemoteC())
        {
            AxCRemoteCEventMulticaster multicaster = new AxCRemoteCEventMulticaster(control);
            List<string> events = new List<string>();
            control.MouseEvent += (sender, e) => events.Add("mouse " + e.x + "," + e.y + " " + e.mouseEvent);
            control.OnReceiveCustomEvent += (sender, e) => events.Add("custom " + e.lEventID + " " + e.bstrInfomation);
            control.OnFileTransferFinish += (sender, e) => events.Add("sent " + e.bstrFileName);
            control.OnFileTransferCancel += (sender, e) => events.Add("send cancelled " + e.bstrFileName);
            control.OnFileReceiveFinish += (sender, e) => events.Add("received " + e.bstrFileName);
            control.OnFileReceiveCancel += (sender, e) => events.Add("receive cancelled " + e.bstrFileName);
            control.OnFileTransfer += (sender, e) => { events.Add("sending " + e.szFileName + " " + e.lPercent); e.bCancel = true; };
            control.OnFileReceive += (sender, e) => { events.Add("receiving " + e.szFileName + " " + e.lPercent); e.bCancel = true; };

            multicaster.MouseEvent(3, 4, RControl.MOUSEE.RightButtonUp);
            multicaster.OnReceiveCustomEvent(7, "info");
            multicaster.OnFileTransferFinish("a");
            multicaster.OnFileTransferCancel("b");
            multicaster.OnFileReceiveFinish("c");
            multicaster.OnFileReceiveCancel("d");
            bool sendCancel = false, receiveCancel = false;
            multicaster.OnFileTransfer("e", 50, ref sendCancel);
            multicaster.OnFileReceive("f", 60, ref receiveCancel);

            Assert.Equal(new[] { "mouse 3,4 RightButtonUp", "custom 7 info", "sent a", "send cancelled b", "received c",
                "receive cancelled d", "sending e 50", "receiving f 60" }, events);
            Assert.True(sendCancel);
            Assert.True(receiveCancel);
        }
    }
}
