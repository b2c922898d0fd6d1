/*
 * Pairs the source and target rows of a view, keeping row i of Target matched to row i of Source.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class EuroglotView {
    public WordRows Source;

    public WordRows Target;

    /// <summary>
    /// The snapshot taken before the in-place sort lets each sorted row find its old index by
    /// reference, so Target is rebuilt in the same order. Target needs at least as many rows as
    /// Source.
    /// </summary>
    public void SortSource() {
        WordRows unsortedSource = new WordRows();
        WordRows sortedTarget = new WordRows();
        foreach (WordRow r in Source) {
            unsortedSource.Add(r);
        }
        Source.Sort(WordRows.Compare);
        int i, index;
        for (i = 0; i < Source.Count; i++) {
            index = unsortedSource.IndexOf(Source[i]);
            sortedTarget.Add(Target[index]);
        }
        Target = sortedTarget;
    }

    /// <summary>
    /// Every row is checked, so the last match becomes current on both sides; with no match nothing
    /// changes.
    /// </summary>
    public void SelectThesaurusRowByFocus(int focusNumber) {
        for (int i = 0; i < Source.Count; i++) {
            WordRow r = Source[i];
            if (r[0].FocusNumber == focusNumber) {
                Source.CurrentIndex = i;
                Target.CurrentIndex = i;
            }
        }
    }
}
}
