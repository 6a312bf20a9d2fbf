using System;
using System.Windows.Forms;
using AxRControl;

/// <summary>
/// Shows two AxCRemoteC side by side: "host" waits on a port (the first argument, else 5650) and
/// "viewer" connects to it on localhost, stretched and operating. Every event either receives is
/// printed with the control's name. The program ends when the window is closed.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        short port = unchecked((short)(args.Length > 0 ? int.Parse(args[0]) : 5650));
        Form form = new Form { Text = "AxRControl example", Width = 1000, Height = 420 };
        AxCRemoteC host = new AxCRemoteC { Name = "host", Dock = DockStyle.Left, Width = 490 };
        AxCRemoteC viewer = new AxCRemoteC { Name = "viewer", Dock = DockStyle.Fill };
        form.Controls.Add(viewer);
        form.Controls.Add(host);
        Print(host);
        Print(viewer);
        form.Shown += (sender, e) =>
        {
            host.ReceiveConnection(port);
            viewer.StretchMode = true;
            viewer.Operation = true;
            viewer.Connect("localhost", port);
        };
        Application.Run(form);
    }

    static void Print(AxCRemoteC control)
    {
        Action<string> print = text => Console.WriteLine(control.Name + ": " + text);
        control.Connected += (sender, e) => print("Connected");
        control.Disconnect += (sender, e) => print("Disconnect");
        control.OnChangeResolution += (sender, e) => print("OnChangeResolution " + e.lWidth + "x" + e.lHeight);
        control.UpdateArea += (sender, e) => print("UpdateArea " + e.x1 + "," + e.y1 + " " + e.width + "x" + e.height);
        control.MouseEvent += (sender, e) => print("MouseEvent " + e.x + "," + e.y + " " + e.mouseEvent);
        control.OnReceiveCustomEvent += (sender, e) => print("OnReceiveCustomEvent " + e.lEventID + " " + e.bstrInfomation);
        control.OnFileTransfer += (sender, e) => print("OnFileTransfer " + e.szFileName + " " + e.lPercent + "%");
        control.OnFileTransferFinish += (sender, e) => print("OnFileTransferFinish " + e.bstrFileName);
        control.OnFileTransferCancel += (sender, e) => print("OnFileTransferCancel " + e.bstrFileName);
        control.OnFileReceive += (sender, e) => print("OnFileReceive " + e.szFileName + " " + e.lPercent + "%");
        control.OnFileReceiveFinish += (sender, e) => print("OnFileReceiveFinish " + e.bstrFileName);
        control.OnFileReceiveCancel += (sender, e) => print("OnFileReceiveCancel " + e.bstrFileName);
    }
}
