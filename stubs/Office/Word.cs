// Stand-in for Microsoft Word as its interop assembly (Microsoft.Office.Interop.Word) shows it:
// an in-memory Word whose documents hold text with per-character formatting, with only the
// members LanveLio.OfficeLink and its callers use. It follows Word's conventions: true reads -1,
// a property read over a range of mixed values reads 9999999 (Font.Name reads ""), an empty
// range's Text reads null, every document ends with a paragraph mark '\r'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WindowsHost;

namespace Microsoft.Office.Interop.Word
{
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineDouble = 3 }

    public enum WdColor { wdColorAutomatic = -16777216, wdColorRed = 255 }

    public enum WdColorIndex { wdAuto = 0, wdNoHighlight = 0, wdYellow = 7 }

    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }

    public delegate void ApplicationEvents2_QuitEventHandler();

    public interface ApplicationEvents2_Event
    {
        event ApplicationEvents2_QuitEventHandler Quit;
    }

    /// <summary>A started Word: it registers as "Word.Application" and shows a window of class "OpusApp".</summary>
    public class Application : ApplicationEvents2_Event
    {
        ApplicationEvents2_QuitEventHandler quit;

        event ApplicationEvents2_QuitEventHandler ApplicationEvents2_Event.Quit
        {
            add { quit += value; }
            remove { quit -= value; }
        }

        protected Application()
        {
            Documents = new Documents(this);
            ComHost.Register("Word.Application", this);
            Desktop.CreateWindow("OpusApp", this);
        }

        public bool Visible { get; set; }

        public Documents Documents { get; private set; }

        public Document ActiveDocument { get; internal set; }

        public Selection Selection
        {
            get { return ActiveDocument == null ? null : ActiveDocument.Selection; }
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // SaveChanges and the other arguments are ignored and nothing is saved, unlike Word,
            // which saves open documents when SaveChanges asks for it.
            if (quit != null)
                quit();
            Documents = new Documents(this);
            ActiveDocument = null;
            Visible = false;
            Desktop.DestroyWindow(this);
            ComHost.Revoke(this);
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Documents
    {
        readonly Application application;
        readonly List<Document> list = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>Reads a plain text file; its lines become paragraphs.</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            // Every argument but FileName is ignored, unlike Word, which honours ReadOnly, Format,
            // PasswordDocument and the others.
            string text = File.ReadAllText((string)FileName).Replace("\r\n", "\r").Replace('\n', '\r');
            return Add(new Document(application, text));
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            // Template and the other arguments are ignored, unlike Word, which bases the new
            // document on Template.
            return Add(new Document(application, ""));
        }

        Document Add(Document document)
        {
            list.Add(document);
            document.Activate();
            return document;
        }
    }

    internal struct CharFormat
    {
        public bool Bold, Italic, StrikeThrough, DoubleStrikeThrough, SmallCaps;
        public WdUnderline Underline;
        public WdColor UnderlineColor, Color;
        public WdColorIndex ColorIndex, Highlight;
        public float Size;
        public string Name;

        public static readonly CharFormat Default = new CharFormat
        {
            Underline = WdUnderline.wdUnderlineNone,
            UnderlineColor = WdColor.wdColorAutomatic,
            Color = WdColor.wdColorAutomatic,
            ColorIndex = WdColorIndex.wdAuto,
            Highlight = WdColorIndex.wdNoHighlight,
            Size = 12,
            Name = "Times New Roman",
        };
    }

    public class Document
    {
        readonly Application application;
        internal readonly StringBuilder text = new StringBuilder();
        internal readonly List<CharFormat> formats = new List<CharFormat>();
        internal readonly Selection Selection;

        internal Document(Application application, string content)
        {
            this.application = application;
            Replace(0, 0, content, null);
            Selection = new Selection(this);
        }

        public void Activate()
        {
            application.ActiveDocument = this;
        }

        public Sentences Sentences
        {
            get { return new Sentences(this, 0, text.Length); }
        }

        public Range Content
        {
            get { return new Range(this, 0, text.Length); }
        }

        /// <summary>Missing for Start or End means the start or end of the document.</summary>
        public Range Range(ref object Start, ref object End)
        {
            int start = Start == Type.Missing ? 0 : Convert.ToInt32(Start);
            int end = End == Type.Missing ? text.Length : Convert.ToInt32(End);
            return new Range(this, start, end);
        }

        internal CharFormat FormatAt(int position)
        {
            if (position < formats.Count)
                return formats[position];
            return formats.Count > 0 ? formats[formats.Count - 1] : CharFormat.Default;
        }

        /// <summary>
        /// Replaces start..end by the text. Without formats given the text takes the format of the
        /// first replaced character, or of the one before an insertion point, as typing in Word.
        /// </summary>
        internal void Replace(int start, int end, string newText, List<CharFormat> newFormats)
        {
            newText = newText ?? "";
            CharFormat format = FormatAt(start == end && start > 0 ? start - 1 : start);
            text.Remove(start, end - start).Insert(start, newText);
            formats.RemoveRange(start, end - start);
            formats.InsertRange(start, newFormats ?? Enumerable.Repeat(format, newText.Length).ToList());
            if (text.Length == 0 || text[text.Length - 1] != '\r')
            {
                formats.Add(FormatAt(text.Length));
                text.Append('\r');
            }
        }

        /// <summary>
        /// Word's sentences: one ends after '.', '!' or '?' with the spaces that follow, and at a
        /// paragraph mark, which belongs to the sentence before it.
        /// </summary>
        internal List<int[]> SentenceBounds()
        {
            List<int[]> bounds = new List<int[]>();
            int n = text.Length, start = 0, i = 0;
            while (i < n)
            {
                char c = text[i++];
                bool ends = c == '\r';
                if (c == '.' || c == '!' || c == '?')
                {
                    while (i < n && ".!?".IndexOf(text[i]) >= 0)
                        i++;
                    while (i < n && text[i] == ' ')
                    {
                        i++;
                        ends = true;
                    }
                    if (i < n && text[i] == '\r')
                    {
                        i++;
                        ends = true;
                    }
                }
                if (ends || i == n)
                {
                    bounds.Add(new[] { start, i });
                    start = i;
                }
            }
            return bounds;
        }
    }

    public class Sentences
    {
        readonly Document document;
        readonly List<int[]> bounds;

        /// <summary>The sentences touching start..end (the one holding start if it is empty).</summary>
        internal Sentences(Document document, int start, int end)
        {
            this.document = document;
            bounds = document.SentenceBounds().FindAll(b => b[0] < Math.Max(end, start + 1) && b[1] > start);
        }

        public int Count
        {
            get { return bounds.Count; }
        }

        public Range First
        {
            get { return this[1]; }
        }

        public Range this[int index]
        {
            get { return new Range(document, bounds[index - 1][0], bounds[index - 1][1]); }
        }
    }

    public class Range
    {
        const int Mixed = 9999999;
        static string clipboardText;
        static List<CharFormat> clipboardFormats;

        internal delegate void Change(ref CharFormat format);

        internal readonly Document document;
        int start, end;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            SetRange(start, end);
        }

        public int Start
        {
            get { return start; }
            set { SetRange(value, Math.Max(value, end)); }
        }

        public int End
        {
            get { return end; }
            set { SetRange(Math.Min(start, value), value); }
        }

        public void SetRange(int Start, int End)
        {
            start = Math.Max(0, Math.Min(Start, document.text.Length));
            end = Math.Max(start, Math.Min(End, document.text.Length));
        }

        public string Text
        {
            get { return start == end ? null : document.text.ToString(start, end - start); }
            set
            {
                document.Replace(start, end, value, null);
                SetRange(start, start + (value ?? "").Length);
            }
        }

        public Range Duplicate
        {
            get { return new Range(document, start, end); }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public int Bold
        {
            get { return Read(f => f.Bold ? -1 : 0, Mixed); }
            set { Write((ref CharFormat f) => f.Bold = value != 0); }
        }

        public int Italic
        {
            get { return Read(f => f.Italic ? -1 : 0, Mixed); }
            set { Write((ref CharFormat f) => f.Italic = value != 0); }
        }

        public WdUnderline Underline
        {
            get { return Read(f => f.Underline, (WdUnderline)Mixed); }
            set { Write((ref CharFormat f) => f.Underline = value); }
        }

        public WdColorIndex HighlightColorIndex
        {
            get { return Read(f => f.Highlight, (WdColorIndex)Mixed); }
            set { Write((ref CharFormat f) => f.Highlight = value); }
        }

        public void Select()
        {
            document.Selection.SetRange(start, end);
        }

        public void Copy()
        {
            // The copy goes to a static field of this stub, not to the system clipboard as in
            // Word, so only Paste here sees it.
            clipboardText = document.text.ToString(start, end - start);
            clipboardFormats = document.formats.GetRange(start, end - start);
        }

        public void Paste()
        {
            document.Replace(start, end, clipboardText, new List<CharFormat>(clipboardFormats));
            SetRange(start, start + clipboardText.Length);
        }

        /// <summary>The value all characters share, else the mixed value; an empty range reads the format there.</summary>
        internal T Read<T>(Func<CharFormat, T> get, T mixed)
        {
            T value = get(document.FormatAt(start));
            for (int i = start + 1; i < end; i++)
            {
                if (!EqualityComparer<T>.Default.Equals(value, get(document.formats[i])))
                    return mixed;
            }
            return value;
        }

        internal void Write(Change change)
        {
            for (int i = start; i < end; i++)
            {
                CharFormat format = document.formats[i];
                change(ref format);
                document.formats[i] = format;
            }
        }
    }

    public class Selection : Range
    {
        internal Selection(Document document)
            : base(document, 0, 0)
        {
        }

        public Range Range
        {
            get { return new Range(document, Start, End); }
        }

        public Sentences Sentences
        {
            get { return new Sentences(document, Start, End); }
        }

        /// <summary>Replaces the selection by the text and leaves the insertion point after it.</summary>
        public void TypeText(string Text)
        {
            int at = Start;
            document.Replace(at, End, Text, null);
            SetRange(at + Text.Length, at + Text.Length);
        }
    }

    public class Font
    {
        const int Mixed = 9999999;
        readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public WdColor UnderlineColor
        {
            get { return range.Read(f => f.UnderlineColor, (WdColor)Mixed); }
            set { range.Write((ref CharFormat f) => f.UnderlineColor = value); }
        }

        public int StrikeThrough
        {
            get { return range.Read(f => f.StrikeThrough ? -1 : 0, Mixed); }
            set { range.Write((ref CharFormat f) => f.StrikeThrough = value != 0); }
        }

        public int DoubleStrikeThrough
        {
            get { return range.Read(f => f.DoubleStrikeThrough ? -1 : 0, Mixed); }
            set { range.Write((ref CharFormat f) => f.DoubleStrikeThrough = value != 0); }
        }

        public int SmallCaps
        {
            get { return range.Read(f => f.SmallCaps ? -1 : 0, Mixed); }
            set { range.Write((ref CharFormat f) => f.SmallCaps = value != 0); }
        }

        public WdColor Color
        {
            get { return range.Read(f => f.Color, (WdColor)Mixed); }
            set { range.Write((ref CharFormat f) => f.Color = value); }
        }

        public WdColorIndex ColorIndex
        {
            get { return range.Read(f => f.ColorIndex, (WdColorIndex)Mixed); }
            set { range.Write((ref CharFormat f) => f.ColorIndex = value); }
        }

        public float Size
        {
            get { return range.Read(f => f.Size, Mixed); }
            set { range.Write((ref CharFormat f) => f.Size = value); }
        }

        public string Name
        {
            // Read-only here; Word's Font.Name can also be set.
            get { return range.Read(f => f.Name, ""); }
        }
    }
}
