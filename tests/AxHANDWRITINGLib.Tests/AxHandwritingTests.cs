using System.Windows.Forms;
using AxHANDWRITINGLib;
using Xunit;

public class AxHandwritingTests
{
    [Fact]
    public void CallBeforeTheControlIsCreatedThrows()
    {
        using (var control = new AxHandwriting())
        {
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Writing(1, 2));
        }
    }
}
