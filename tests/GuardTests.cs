extern alias ax;

using AxRControl;
using Xunit;
using InvalidActiveXStateException = ax::System.Windows.Forms.AxHost.InvalidActiveXStateException;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shared waiting table behind every session lives for the whole process, which is why parallel
/// test runs are turned off for the assembly.
/// </summary>
public class GuardTests
{
    [Fact]
    public void MembersOfAControlNotCreatedYetThrowWithTheirNameAndKind()
    {
        // Never sited on a form, so the control is not created.
        using (AxCRemoteC control = new AxCRemoteC())
        {
            InvalidActiveXStateException e;
            e = Assert.Throws<InvalidActiveXStateException>(() => { int frames = control.Frames; });
            Assert.Equal("PropertyGet of Frames before the ActiveX control is created", e.Message);
            e = Assert.Throws<InvalidActiveXStateException>(() => control.StretchMode = true);
            Assert.Equal("PropertySet of StretchMode before the ActiveX control is created", e.Message);
            e = Assert.Throws<InvalidActiveXStateException>(() => control.Connect("localhost", 5000));
            Assert.Equal("MethodInvoke of Connect before the ActiveX control is created", e.Message);
        }
    }
}
