using System;
using System.Collections.Generic;
using System.IO;
using AxRControl;
using Xunit;

public class FileTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own folder and session.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private readonly Session session = new Session();

    public FileTests()
    {
        Directory.CreateDirectory(folder);
        // Port numbers differ across all tests, so no test can pair with a control another test
        // left waiting.
        session.Connect(5010);
    }

    public void Dispose()
    {
        session.Dispose();
        Directory.Delete(folder, true);
    }

    private string WriteFile(string name, int length)
    {
        byte[] bytes = new byte[length];
        // Seeding with the length makes the content repeatable for the same size.
        new Random(length).NextBytes(bytes);
        string path = Path.Combine(folder, name);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    [Fact]
    public void SendsAFileWithProgressOrCancelsIt()
    {
        string source = WriteFile("source.bin", 150000), destination = Path.Combine(folder, "sent.bin");
        List<string> events = new List<string>();
        session.Viewer.OnFileTransfer += (sender, e) => events.Add("sending " + e.lPercent);
        session.Host.OnFileReceive += (sender, e) => events.Add("receiving " + e.lPercent);
        session.Viewer.OnFileTransferFinish += (sender, e) => events.Add("sent " + e.bstrFileName);
        session.Host.OnFileReceiveFinish += (sender, e) => events.Add("received " + e.bstrFileName);
        session.Viewer.OnFileTransferCancel += (sender, e) => events.Add("send cancelled");
        session.Host.OnFileReceiveCancel += (sender, e) => events.Add("receive cancelled");

        Assert.True(session.Viewer.SendFileTo(source, destination, false));
        // With 64 KiB chunks, 150000 bytes give 65536*100/150000 = 43, 131072*100/150000 = 87,
        // then 100; the sender's callback comes before the receiver's each time.
        Assert.Equal(new[] { "sending 43", "receiving 43", "sending 87", "receiving 87", "sending 100", "receiving 100",
            "sent " + source, "received " + destination }, events);
        Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(destination));
        // The host started at zero, so this is exactly the file size.
        Assert.Equal(150000, session.Host.ReceivedBytes);

        events.Clear();
        // This handler adds to the earlier ones, so the first chunk is still recorded; a cancelled
        // send still returns true.
        session.Viewer.OnFileTransfer += (sender, e) => e.bCancel = true;
        Assert.True(session.Viewer.SendFileTo(source, Path.Combine(folder, "cancelled.bin"), false));
        Assert.Equal(new[] { "sending 43", "receiving 43", "send cancelled", "receive cancelled" }, events);
        Assert.False(File.Exists(Path.Combine(folder, "cancelled.bin")));
        session.Viewer.ClearQueue();
    }

    [Fact]
    public void FetchesAFileUnderDefaultPathWithoutReplacing()
    {
        // 1000 bytes fit in one chunk, so only one progress step, at 100, is expected.
        string remote = WriteFile("remote.bin", 1000), local = Path.Combine(folder, "fetched.bin");
        List<string> events = new List<string>();
        session.Viewer.OnFileReceive += (sender, e) => events.Add("receiving " + e.lPercent);
        session.Viewer.OnFileReceiveFinish += (sender, e) => events.Add("received " + e.bstrFileName);
        // The destination is relative and lands under the receiving side's DefaultPath, here the
        // viewer's.
        session.Viewer.DefaultPath = folder;

        Assert.True(session.Viewer.RetrieveFile(remote, "fetched.bin", false));
        Assert.Equal(new[] { "receiving 100", "received " + local }, events);
        Assert.Equal(folder, session.Viewer.DefaultPath);
        Assert.Equal(File.ReadAllBytes(remote), File.ReadAllBytes(local));

        File.WriteAllText(local, "kept");
        Assert.False(session.Viewer.RetrieveFile(remote, "fetched.bin", false));
        Assert.False(session.Viewer.RetrieveFile(Path.Combine(folder, "missing.bin"), "other.bin", true));
        Assert.Equal("kept", File.ReadAllText(local));

        events.Clear();
        // With replace on, the existing file is overwritten and then deleted on cancel, so nothing
        // of it survives.
        session.Viewer.OnFileReceive += (sender, e) => e.bCancel = true;
        session.Viewer.OnFileReceiveCancel += (sender, e) => events.Add("cancelled " + e.bstrFileName);
        Assert.True(session.Viewer.RetrieveFile(remote, "fetched.bin", true));
        Assert.Equal(new[] { "receiving 100", "cancelled " + local }, events);
        Assert.False(File.Exists(local));
    }

    [Fact]
    public void RecordsDeliveredPicturesUntilStopped()
    {
        string file = Path.Combine(folder, "session.rec");
        Assert.True(session.Viewer.StartRecord(file));
        Assert.True(session.Viewer.Recording);
        session.Viewer.GetPictureEx(0, 0, 50, 50);
        long first = new FileInfo(file).Length;
        session.Viewer.GetPictureEx(0, 0, 50, 50);
        Assert.True(first > 0 && new FileInfo(file).Length > first);

        session.Viewer.StopRecord();
        Assert.False(session.Viewer.Recording);
        session.Viewer.Break();
        Assert.False(session.Viewer.StartRecord(file));
    }
}
