using System;
using System.Windows.Forms;
using AxRControl;

/// <summary>
/// Two AxCRemoteC side by side on a shown form, as a program puts them: Host can wait on a port
/// and Viewer connect to it.
/// </summary>
sealed class Session : IDisposable
{
    public readonly Form Form = new Form();
    public readonly AxCRemoteC Host = new AxCRemoteC();
    public readonly AxCRemoteC Viewer = new AxCRemoteC();

    public Session()
    {
        Host.Dock = DockStyle.Left;
        Viewer.Dock = DockStyle.Fill;
        Form.Controls.Add(Viewer);
        Form.Controls.Add(Host);
        Form.Show();
    }

    public void Connect(short port)
    {
        Host.ReceiveConnection(port);
        Viewer.Connect("localhost", port);
    }

    public void Dispose()
    {
        Form.Dispose();
    }
}
