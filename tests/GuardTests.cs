using System;
using System.Windows.Forms;
using AxRControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GuardTests
{
    [Fact]
    public void MembersOfAControlNotCreatedYetThrow()
    {
        using (AxCRemoteC control = new AxCRemoteC())
        {
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => { int frames = control.Frames; });
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.StretchMode = true);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Connect("localhost", 5000));
        }
    }
}
