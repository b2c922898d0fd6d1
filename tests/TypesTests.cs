using System.Collections.Generic;
using LanveLio.Euroglot.Types;
using Xunit;

namespace LanveLio.Tests
{
    public class TypesTests
    {
        static WordRow Row(params int[] focusNumbers)
        {
            WordRow row = new WordRow();
            // -1 marks a row with no word selected.
            row.CurrentIndex = -1;
            foreach (int f in focusNumbers)
                row.Add(new EuroglotWord("w" + f) { FocusNumber = f });
            return row;
        }

        [Fact]
        public void WordRowsSelectPicksRowAndFocusWordAndIgnoresOutOfRange()
        {
            WordRows rows = new WordRows { Row(1, 2), Row(3, 4) };
            // In row 1, focus 4 belongs to the second word, which is index 1.
            rows.Select(1, 4);
            Assert.Equal(1, rows.CurrentIndex);
            Assert.Equal(1, rows[1].CurrentIndex);

            // No word has focus 99, so the row is selected with no word in it.
            rows.Select(0, 99);
            Assert.Equal(0, rows.CurrentIndex);
            Assert.Equal(-1, rows[0].CurrentIndex);

            // A row index out of range leaves the current row as it was.
            rows.Select(5, 1);
            Assert.Equal(0, rows.CurrentIndex);
            // GetWordByFocus searches every row, not only the current one.
            Assert.Equal(4, rows.GetWordByFocus(4).FocusNumber);
            Assert.Null(rows.GetWordByFocus(7));
        }

        [Fact]
        public void SelectThesaurusRowByFocusMatchesTheRowsFirstWordOnly()
        {
            EuroglotView view = new EuroglotView { Source = new WordRows { Row(1, 2), Row(3) }, Target = new WordRows { Row(5), Row(6) } };
            // Focus 2 is the second word of row 0, so no row is selected.
            view.SelectThesaurusRowByFocus(2);
            Assert.Equal(-1, view.Source.CurrentIndex);
            // A matching row is selected in both Source and Target.
            view.SelectThesaurusRowByFocus(3);
            Assert.Equal(1, view.Source.CurrentIndex);
            Assert.Equal(1, view.Target.CurrentIndex);
        }

        class Segment : IAutomaticSegment
        {
            /// <summary>
            /// Equal only to itself, so no two segments count as the same.
            /// </summary>
            public bool SourceEqual(IAutomaticSegment seg) { return seg == this; }
            public IAutomaticSegment ParentSegment { get; set; }
            public IAutomaticSegment TopIdiomSegment { get; set; }
            public IAutomaticSegment TopLexemeSegment { get; set; }
            public LSCompoundFeatureEnum LSCompoundFeature { get; set; }
            public bool IsIdiom { get; set; }
            public bool HasLexeme { get; set; }
            public bool IsRClitic { get; set; }
            public bool IsLClitic { get; set; }
            public bool IsSyntacticAmbigu { get; set; }
            public bool IsSemanticAmbigu { get; set; }
            public int Position { get; set; }
        }

        static LayoutList Bold(int length)
        {
            return new LayoutList { new LayoutElement(LayoutType.Bold, 0, length) };
        }

        [Fact]
        public void LineStringsJoinCliticsWithoutSpaces()
        {
            AutomaticLineData line = new AutomaticLineData(null, new List<AutomaticWordData> {
                new AutomaticWordData("l'", null, new Segment { IsRClitic = true }),
                new AutomaticWordData("eau", null, new Segment()),
                new AutomaticWordData("est", null, null),
                new AutomaticWordData("bonne", null, new Segment()),
                new AutomaticWordData(".", null, new Segment { IsLClitic = true }) }, 2);
            Assert.Equal("l'eau est bonne.", line.GetString());
            Assert.Equal("est bonne", line.GetString(2, 2));
            // Separators come back as elements of their own, and none precedes ".".
            Assert.Equal(new[] { "eau", " ", "est", " ", "bonne", "." }, line.GetStrings(1, 4));
            Assert.Empty(line.GetStrings(2, 0));
        }

        [Fact]
        public void LayoutStringMergesRunsAcrossPlainSpacesAndOffsetsOthers()
        {
            AutomaticLineData line = new AutomaticLineData(null, new List<AutomaticWordData> {
                new AutomaticWordData("one", Bold(3), null),
                new AutomaticWordData("two", Bold(3), null),
                new AutomaticWordData("x", null, null),
                new AutomaticWordData("six", new LayoutList { new LayoutElement(LayoutType.Italic, 0, 3) }, null) }, 1);
            LayoutString ls = line.GetLayoutString();
            Assert.Equal("one two x six", ls.str);
            Assert.Equal(2, ls.layout.Count);
            Assert.Equal(LayoutType.Bold, ls.layout[0].Type);
            Assert.Equal(0, ls.layout[0].Position);
            // The bold on "one" (0+3) and "two" (4+3) meets across the plain space and becomes one
            // run, 0+7. "x" has no layout, so "six" starts at 10.
            Assert.Equal(7, ls.layout[0].Length);
            Assert.Equal(LayoutType.Italic, ls.layout[1].Type);
            Assert.Equal(10, ls.layout[1].Position);

            // A second call places the words' runs the same way; the words keep their own layout.
            ls = line.GetLayoutString();
            Assert.Equal(2, ls.layout.Count);
            Assert.Equal(7, ls.layout[0].Length);
            Assert.Equal(10, ls.layout[1].Position);
            Assert.Equal(0, line[3].Layout[0].Position);
        }

        [Fact]
        public void LookupItemOperatorsTakeNullOnEitherSide()
        {
            LookupItem none = null, item = new LookupItem("huis", WordTypeID.anything_id);
            Assert.True(none == null);
            Assert.False(none != null);
            Assert.False(none == item);
            Assert.True(none != item);
        }

        [Fact]
        public void GroupSegmentPrefersIdiomThenLexeme()
        {
            Segment idiom = new Segment(), lexeme = new Segment();
            Assert.Same(idiom, AutomaticGroup.GetGroupSegment(new Segment { TopIdiomSegment = idiom, TopLexemeSegment = lexeme, HasLexeme = true }));
            Assert.Same(lexeme, AutomaticGroup.GetGroupSegment(new Segment { TopLexemeSegment = lexeme, HasLexeme = true }));
            // Without HasLexeme the lexeme segment is not taken.
            Assert.Null(AutomaticGroup.GetGroupSegment(new Segment { TopLexemeSegment = lexeme }));

            List<AutomaticGroup> groups = new List<AutomaticGroup>();
            AutomaticGroup g = AutomaticGroup.ConvertGroup(idiom, groups);
            // Converting the same segment again returns the existing group and adds nothing to the
            // list.
            Assert.Same(g, AutomaticGroup.ConvertGroup(idiom, groups));
            Assert.Single(groups);
            Assert.Null(AutomaticGroup.ConvertGroup(null, groups));
        }
    }
}
