using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanveLio.Euroglot.Types;
using LanveLio.OfficeLink;
using WindowsHost;
using Xunit;
using W = Microsoft.Office.Interop.Word;
using X = Microsoft.Office.Interop.Excel;

namespace LanveLio.Tests
{
    // LanveLio.OfficeLink against the Word/Excel stand-in (stubs/Office).
    public class OfficeLinkTests
    {
        /// <summary>
        /// COM optional parameters are passed by ref, so Type.Missing has to sit in a variable
        /// rather than be passed as a literal.
        /// </summary>
        static object missing = Type.Missing;

        // A Word the user started, with one document holding the text.
        static W.Application StartWord(string text)
        {
            W.Application word = new W.ApplicationClass();
            word.Visible = true;
            word.Documents.Add(ref missing, ref missing, ref missing, ref missing).Content.Text = text;
            return word;
        }

        static W.Range Range(W.Application word, int start, int end)
        {
            // Range takes its bounds by ref object, so the ints are boxed into locals first.
            object s = start, e = end;
            return word.ActiveDocument.Range(ref s, ref e);
        }

        static void Quit(W.Application word)
        {
            word.Quit(ref missing, ref missing, ref missing);
        }

        static string TempFile(string content)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, content);
            return file;
        }

        static string Describe(IEnumerable<LayoutElement> layout)
        {
            // Each element reads "Type@Position+Length", plus "=value" for the colour, underline,
            // font-size and font-type kinds. Other kinds show no value.
            return string.Join(" ", layout.Select(e => e.Type + "@" + e.Position + "+" + e.Length +
                (e is ColorLayoutElement c ? "=" + c.Color : e is UnderlineLayoutElement u ? "=" + u.UnderlineType :
                 e is FontSizeLayoutElement s ? "=" + s.Size : e is FontTypeLayoutElement f ? "=" + f.FontType : "")));
        }

        [Fact]
        public void WordSelectionIsReadTypedIntoAndSwitchedTo()
        {
            // No Word is running yet, so there is nothing to attach to.
            Assert.Null(WordLink.GetActiveApplication());
            W.Application word = StartWord("Das Haus ist gross. Der Baum ist alt.");
            WordLink link = null;
            try
            {
                // Characters 4 to 8 of the text are "Haus".
                Range(word, 4, 8).Select();
                link = WordLink.GetActiveApplication();
                Assert.True(link.HasSelection());
                Assert.True(link.SelectionChanged());
                Assert.Equal("Haus", link.GetSelection());
                // Once the selection has been checked and read, the same selection no longer
                // counts as changed.
                Assert.False(link.SelectionChanged());
                // Characters 24 to 28 are "Baum", which AppendText then replaces.
                Range(word, 24, 28).Select();
                Assert.True(link.SelectionChanged());

                link.AppendText("house");
                // Word's content always ends with a paragraph mark, hence the trailing "\r".
                Assert.Equal("Das Haus ist gross. Der house ist alt.\r", word.ActiveDocument.Content.Text);
                // Word is hidden first, so the test shows that SwitchToApp both shows it and
                // brings it to the front.
                word.Visible = false;
                link.SwitchToApp();
                Assert.True(word.Visible);
                Assert.Same(word, Desktop.Foreground);
            }
            finally
            {
                Quit(word);
            }
            // The user quit Word: the link lets it go and keeps it only to reject it.
            Assert.Null(Program.Field<W.Application>(link, "app"));
            Assert.Same(word, Program.Field<W.Application>(link, "closedApp"));
            Assert.False(link.HasSelection());
            Assert.Null(link.GetSelection());
            // The quit Word is still rejected, so no link comes back.
            Assert.Null(WordLink.GetActiveApplication());
        }

        [Fact]
        public void WordDocumentSentencesComeWithTheirLayoutAndKeepIt()
        {
            // This Word is never made visible and has no document, yet the link still attaches to
            // it.
            W.Application word = new W.ApplicationClass();
            WordLink link = WordLink.GetActiveApplication();
            // Open returns the index of the new document, and this is the first one. The "\n" line
            // ends become "\r" in Word.
            Assert.Equal(0, link.Open(TempFile("The big house stands here. It is old!\n\nA tree grows.\n")));
            // Characters 4 to 7 are "big" and 33 to 36 are "old". The second sentence starts at
            // 27, so the italic lands at 6 within it.
            Range(word, 4, 7).Bold = -1;
            Range(word, 33, 36).Italic = -1;

            WordLink.SentenceEnumerator e = link.GetSentenceEnumerator();
            Assert.Equal(3, e.Count);
            Assert.Equal("The big house stands here.", e.Text);
            // The font size and font type runs cover the whole 26-character sentence without its
            // trailing space.
            Assert.Equal("Bold@4+3 FontSize@0+26=12 FontType@0+26=Times New Roman", Describe(e.Layout));
            e.Next();
            Assert.Equal("It is old!", e.Sentence.str);
            Assert.Equal("Italic@6+3 FontSize@0+10=12 FontType@0+10=Times New Roman", Describe(e.Sentence.layout));

            e.First();
            LayoutList layout = e.Layout;
            e.Text = "The red house stands there.";
            // Writing the layout back after the text keeps the bold. The runs stretch to the new
            // length of 27.
            e.Layout = layout;
            Assert.Equal("The red house stands there. It is old!\r\rA tree grows.\r", word.ActiveDocument.Content.Text);
            Assert.Equal("Bold@4+3 FontSize@0+27=12 FontType@0+27=Times New Roman", Describe(e.Layout));
            e.Last();
            Assert.Equal("A tree grows.", e.Text);
            // A layout given twice to a sentence after the first lands where it did the first time.
            e.Previous();
            layout = e.Layout;
            e.Layout = layout;
            e.Layout = layout;
            Assert.Equal("Italic@6+3 FontSize@0+10=12 FontType@0+10=Times New Roman", Describe(e.Layout));

            Assert.Equal(1, link.NewDocument());
            Assert.Equal(2, link.Copy());
            // NewDocument and Copy leave the selected document unchanged.
            Assert.Equal(0, link.documentSelected);
            link.documentSelected = 2;
            Assert.Equal("The red house stands there. It is old!\r\rA tree grows.\r", word.ActiveDocument.Content.Text);
            // The copy carries the layout as well as the text.
            Assert.Equal(-1, Range(word, 4, 7).Bold);
            // Quit closes Word itself, so this test needs no finally block.
            link.Quit();
            Assert.Null(WordLink.GetActiveApplication());
        }

        [Fact]
        public void ExcelCellIsReadAndWrittenAndWorkbooksAreManaged()
        {
            X.Application excel = new X.ApplicationClass();
            excel.Workbooks.Add(null);
            // B2 is the cell that GetSelection reads, and AppendText replaces its content.
            excel.get_Range("B2").FormulaR1C1 = "Haus";
            excel.get_Range("B2").Select();
            ExcelLink link = ExcelLink.GetActiveApplication();
            Assert.Equal("Haus", link.GetSelection());
            link.AppendText("house");
            Assert.Equal("house", excel.get_Range("B2").Text);

            // The new workbook takes index 1 after the one added above, and its first cell becomes
            // the selection.
            Assert.Equal(1, link.Open(TempFile("Baum\ttree\n")));
            Assert.Equal("Baum", link.GetSelection());
            Assert.Equal(2, link.NewDocument());
            Assert.Equal(3, link.Copy());
            Assert.Equal(1, link.documentSelected);
            Assert.Equal("Baum", link.GetSelection());
            // The four workbooks come from Add, Open, NewDocument and Copy.
            Assert.Equal(4, excel.Workbooks.Count);
            link.Quit();
            Assert.Equal(0, excel.Workbooks.Count);
            Assert.Null(ExcelLink.GetActiveApplication());
        }

        [Fact]
        public void LayoutScanSplitsMixedRangesIntoRunsOfOneValue()
        {
            W.Application word = StartWord("abcdefghijk.");
            try
            {
                Range(word, 1, 8).Bold = -1;
                Range(word, 0, 3).Underline = W.WdUnderline.wdUnderlineSingle;
                Range(word, 3, 5).Underline = W.WdUnderline.wdUnderlineDouble;
                // The run 6 to 13 reaches past the 12 characters into the paragraph mark, so the
                // default size covers only 0 to 6.
                Range(word, 6, 13).Font.Size = 14;
                Range(word, 9, 11).HighlightColorIndex = W.WdColorIndex.wdYellow;
                Range(word, 5, 6).Font.Color = W.WdColor.wdColorRed;
                // Each kind is reported as runs of one value. The two underline kinds therefore
                // give two elements, and unformatted text gives none.
                Assert.Equal("Bold@1+7 Underline@0+3=1 Underline@3+2=3 FontSize@0+6=12 FontSize@6+7=14 " +
                    "FontType@0+13=Times New Roman HighlightColorIndex@9+2=7 FontColor@5+1=255",
                    Describe(WordLink.GetActiveApplication().GetCurrentLayout()));
            }
            finally
            {
                Quit(word);
            }
        }

        [Fact]
        public void SentencesOfAnAttachedWordComeFromItsActiveDocumentOrSelection()
        {
            W.Application word = StartWord("Eins ist hier.  Zwei ist da.\r\rDrei.");
            try
            {
                // This italic on "hier" is gone after the layout below is set. Setting a
                // sentence's layout replaces it rather than adding to it.
                Range(word, 10, 13).Italic = -1;
                WordLink link = WordLink.GetActiveApplication();
                WordLink.SentenceEnumerator e = link.GetSentenceEnumerator();
                Assert.Equal(3, e.Count);
                e.Layout = new LayoutList { new LayoutElement(LayoutType.Bold, 0, 4) };
                // The first sentence is 14 characters long. The two spaces after it belong to
                // neither sentence.
                Assert.Equal("Bold@0+4 FontSize@0+14=12 FontType@0+14=Times New Roman", Describe(e.Layout));

                // A selection inside a sentence yields the whole sentence.
                Range(word, 18, 20).Select();
                e = link.GetSentenceEnumerator(WordLink.WordLinkSentencesFrom.Selection);
                Assert.Equal(1, e.Count);
                Assert.Equal("Zwei ist da.", e.Text);

                // Set rebuilds the same enumerator over the whole document.
                e.Set(link);
                Assert.Equal(3, e.Count);
                e.Last();
                Assert.Equal("Drei.", e.Text);
            }
            finally
            {
                Quit(word);
            }
        }

        [Fact]
        public void ExcelSelectionReadsTheTextItsCellsShareElseNull()
        {
            X.Application excel = new X.ApplicationClass();
            // Row 1 holds "a" twice and row 2 holds "b" and "a".
            excel.Workbooks.Open(TempFile("a\ta\nb\ta\n"));
            ExcelLink link = ExcelLink.GetActiveApplication();
            excel.get_Range("A1:B1").Select();
            Assert.Equal("a", link.GetSelection());
            // The cells of A1:B2 differ, so no common text exists.
            excel.get_Range("A1:B2").Select();
            Assert.Null(link.GetSelection());
            // Excel is quit outside a finally block, so a failed assertion leaves it open.
            excel.Quit();
        }
    }
}
