using System;
using System.IO;
using System.Reflection;
using System.Text;
using AxHANDWRITINGLib;
using Stubs;

public static class Program
{
    public static void Main()
    {
        // UTF-8 without a byte order mark, so the Chinese candidates print instead of question
        // marks.
        Console.OutputEncoding = new UTF8Encoding(false);
        var standIn = new HandwritingStandIn();
        using (var control = new AxHandwriting())
        {
            // The host's part, which Mono can't do: hand the control its ActiveX object and advise
            // the control's event sink on it.
            typeof(AxHandwriting).GetField("ocx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, standIn);
            int cookie;
            standIn.Advise(new AxHandwritingEventMulticaster(control), out cookie);

            Console.WriteLine("Authorize: " + control.Authorize(0, 0, 0, 0, 0));
            control.WritingResult += (sender, e) => Console.WriteLine("WritingResult: " + e.pszCandidate);
            control.Writing(0, 10); control.Writing(20, 10); control.Writing(-1, 0);
            // Writing(-1, 0) closes a stroke, and Writing(-1, -1) closes the character. The
            // strokes run 20 across then 20 down, giving the key HV, so WritingResult fires with 十
            // before GetCandidate reads it.
            control.Writing(10, 0); control.Writing(10, 20); control.Writing(-1, -1);
            Console.WriteLine("Candidate: " + control.GetCandidate());
            Console.WriteLine("Phrases: " + control.GetPhrase(control.GetCandidate()));

            control.BeginSignature(0xFFFFFF);
            control.Writing(5, 30); control.Writing(60, 5); control.Writing(-1, 0);
            control.EndSignature();
            string path = Path.Combine(Path.GetTempPath(), "signature.png");
            Console.WriteLine("SaveSignature(" + path + "): " + control.SaveSignature(path));
        }
    }
}
