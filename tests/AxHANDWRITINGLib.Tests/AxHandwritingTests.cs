using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxHANDWRITINGLib;
using HANDWRITINGLib;
using Stubs;
using Xunit;

public class AxHandwritingTests
{
    // Does the host's part that Mono can't: hands the stand-in to the control where GetOcx() would,
    // and advises the control's multicaster on its connection point as CreateSink's cookie would.
    private static AxHandwriting Host(HandwritingStandIn standIn)
    {
        var control = new AxHandwriting();
        typeof(AxHandwriting).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, standIn);
        int cookie;
        standIn.Advise(new AxHandwritingEventMulticaster(control), out cookie);
        return control;
    }

    // Writes 十: a horizontal stroke, then a vertical one.
    private static void WriteTen(Action<int, int> writing)
    {
        // The first stroke moves 20 across and 0 down, so it counts as H. The second moves 0
        // across and 20 down, so it counts as V. The final (-1, -1) recognises the key HV as 十.
        writing(0, 10); writing(20, 10); writing(-1, 0);
        writing(10, 0); writing(10, 20); writing(-1, 0);
        writing(-1, -1);
    }

    [Fact]
    public void CallBeforeTheControlIsCreatedThrows()
    {
        using (var control = new AxHandwriting())
        {
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.Writing(1, 2));
        }
    }

    [Fact]
    public void HandwritingRaisesWritingResultWithTheCandidate()
    {
        using (AxHandwriting control = Host(new HandwritingStandIn()))
        {
            Assert.Equal(0, control.Authorize(1, 2, 3, 4, 5));
            var results = new List<string>();
            control.WritingResult += (sender, e) => { Assert.Same(control, sender); results.Add(e.pszCandidate); };
            WriteTen((x, y) =>
            {
                control.Writing(x, y);
                if (x >= 0) Assert.Equal(1, control.IsWriting());
            });
            Assert.Equal(new[] { "十" }, results);
            Assert.Equal("十", control.GetCandidate());
            Assert.Equal(0, control.IsWriting());
        }
    }

    [Fact]
    public void AssociationGivesPhrasesAndSentences()
    {
        using (AxHandwriting control = Host(new HandwritingStandIn()))
        {
            // Two-character words starting with 十 come back in table order, giving 十分 then 十月.
            // Only the longer 十全十美 counts as a sentence.
            Assert.Equal("十分 十月", control.GetPhrase("十"));
            Assert.Equal("十全十美", control.GetSentence("十"));
        }
    }

    [Fact]
    public void SignatureIsSavedWithThePenOnTheBackground()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        using (AxHandwriting control = Host(new HandwritingStandIn()))
        {
            // 0x0000FF is a Win32 COLORREF whose low byte is red, so the line at y 10 reads as
            // Color.Red. Pen width 3 makes the image 40+3+1 = 44 by 10+3+1 = 14, and row 2 stays
            // background white.
            control.SetPen(0, 3, 0x0000FF);
            control.BeginSignature(0xFFFFFF);
            Assert.Equal(1, control.IsSigning());
            control.Writing(5, 10); control.Writing(40, 10); control.Writing(-1, 0);
            control.EndSignature();
            Assert.Equal(0, control.IsSigning());
            Assert.Equal(1, control.SaveSignature(path));
            using (var bitmap = new Bitmap(path))
            {
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(20, 10).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(20, 2).ToArgb());
            }
            File.Delete(path);
            control.ClearSignature();
            // With the strokes cleared, SaveSignature returns 0 and writes no file.
            Assert.Equal(0, control.SaveSignature(path));
        }
    }

    [Fact]
    public void EventProviderJoinsHandlersToTheConnectionPoint()
    {
        var standIn = new HandwritingStandIn();
        var attribute = typeof(_DHandwritingEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
        var provider = (_DHandwritingEvents_Event)Activator.CreateInstance(attribute.EventProvider, standIn);
        var results = new List<string>();
        HANDWRITINGLib._DHandwritingEvents_WritingResultEventHandler first = c => results.Add("first " + c);
        provider.WritingResult += first;
        provider.WritingResult += c => results.Add("second " + c);
        WriteTen(standIn.Writing);
        Assert.Equal(new[] { "first 十", "second 十" }, results);
        provider.WritingResult -= first;
        results.Clear();
        WriteTen(standIn.Writing);
        Assert.Equal(new[] { "second 十" }, results);
        ((IDisposable)provider).Dispose();
        results.Clear();
        WriteTen(standIn.Writing);
        Assert.Empty(results);
    }
}
