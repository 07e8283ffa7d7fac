// Stand-in for the handwriting ActiveX control (CLSID FED82A6A-E309-4EAA-B3FD-A5852A0CC294),
// which is native Windows code that can't be had here. Recognition is a plain table of stroke
// directions, not a real engine; no live ink is painted. It raises WritingResult through its own
// connection point, as the control does.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices.ComTypes;
    using HANDWRITINGLib;

    public class HandwritingStandIn : _DHandwriting, IConnectionPointContainer, IConnectionPoint
    {
        // Each stroke is H (horizontal) or V (vertical); a sequence gives one or more candidates.
        private static readonly Dictionary<string, string> Characters = new Dictionary<string, string>
        {
            { "H", "一" }, { "V", "丨" }, { "HH", "二" }, { "HHH", "三" }, { "HV", "十" }, { "HVH", "土工" }, { "HHVH", "王" },
        };

        private static readonly string[] Words =
        {
            "一起", "一定", "一心一意", "二月", "三月", "三心二意", "十分", "十月", "十全十美", "土地", "工作", "工人", "王子",
        };

        private readonly List<Point[]> character = new List<Point[]>();
        private readonly List<Point[]> signature = new List<Point[]>();
        private readonly List<Point> stroke = new List<Point>();
        private readonly SortedDictionary<int, _DHandwritingEvents> sinks = new SortedDictionary<int, _DHandwritingEvents>();
        private int nextCookie = 1;
        private string candidate = "";
        private int matchMulti = 1;
        private bool signing;
        private int background;
        private int penStyle, penWidth = 1, penColor;

        // The licence check: the stand-in accepts no key.
        public int Authorize(int SN1, int SN2, int SN3, int SN4, int SN5)
        {
            return 0;
        }

        public void Writing(int iX, int iY)
        {
            if (iX >= 0 && iY >= 0)
            {
                stroke.Add(new Point(iX, iY));
                return;
            }
            if (stroke.Count > 0)
            {
                (signing ? signature : character).Add(stroke.ToArray());
                stroke.Clear();
            }
            if (!signing && iY == -1 && character.Count > 0)
            {
                Recognise();
            }
        }

        private void Recognise()
        {
            string key = string.Concat(character.Select(s => Math.Abs(s[s.Length - 1].X - s[0].X) >= Math.Abs(s[s.Length - 1].Y - s[0].Y) ? "H" : "V"));
            character.Clear();
            string found;
            candidate = Characters.TryGetValue(key, out found) ? (matchMulti == 0 ? found.Substring(0, 1) : found) : "";
            foreach (_DHandwritingEvents sink in sinks.Values.ToList())
            {
                sink.WritingResult(candidate);
            }
        }

        public int IsWriting()
        {
            return character.Count > 0 || (!signing && stroke.Count > 0) ? 1 : 0;
        }

        public void BeginSignature(int crBackground)
        {
            background = crBackground;
            signature.Clear();
            stroke.Clear();
            signing = true;
        }

        public void EndSignature()
        {
            Writing(-1, 0);
            signing = false;
        }

        public void ClearSignature()
        {
            signature.Clear();
        }

        public int SaveSignature(string pszPath)
        {
            if (signature.Count == 0)
            {
                return 0;
            }
            List<Point> points = signature.SelectMany(s => s).ToList();
            try
            {
                using (Bitmap bitmap = new Bitmap(points.Max(p => p.X) + penWidth + 1, points.Max(p => p.Y) + penWidth + 1))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Pen pen = new Pen(ColorTranslator.FromWin32(penColor), penWidth) { DashStyle = (DashStyle)penStyle })
                {
                    graphics.Clear(ColorTranslator.FromWin32(background));
                    foreach (Point[] s in signature)
                    {
                        graphics.DrawLines(pen, s.Length > 1 ? s : new[] { s[0], s[0] });
                    }
                    string extension = Path.GetExtension(pszPath).ToLowerInvariant();
                    bitmap.Save(pszPath, extension == ".bmp" ? ImageFormat.Bmp : extension == ".jpg" ? ImageFormat.Jpeg : ImageFormat.Png);
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int IsSigning()
        {
            return signing ? 1 : 0;
        }

        public string GetCandidate()
        {
            return candidate;
        }

        public string GetPhrase(string pszChar)
        {
            return string.Join(" ", Words.Where(w => w.Length == 2 && w.StartsWith(pszChar, StringComparison.Ordinal)));
        }

        public string GetSentence(string pszChar)
        {
            return string.Join(" ", Words.Where(w => w.Length > 2 && w.StartsWith(pszChar, StringComparison.Ordinal)));
        }

        public void SetPen(int iStyle, int iWidth, int crColor)
        {
            penStyle = iStyle;
            penWidth = iWidth;
            penColor = crColor;
        }

        public void SetCanvas(int hwndPaint, int iMarginLeft, int iMarginTop, int iMarginRight, int iMarginBottom)
        {
        }

        public void SetOption(int bStrokeSmooth, int bStrokeExtend)
        {
        }

        public void SetRecognize(int iStrokeInterval, int iMatchRange, int bMatchMulti)
        {
            matchMulti = bMatchMulti;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // Any IID other than the events interface gives a null point here with no error. A COM
            // container reports CONNECT_E_NOCONNECTION instead, which .NET interop raises as a
            // COMException.
            ppCP = riid == typeof(_DHandwritingEvents).GUID ? this : null;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            sinks.Add(pdwCookie, (_DHandwritingEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is silently ignored here, while a COM connection point's Unadvise
            // reports CONNECT_E_NOCONNECTION.
            sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // This member and the three after it throw here. COM instead requires a container to
            // enumerate its connection points, and a point to report its interface IID, its
            // container and its connections.
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
