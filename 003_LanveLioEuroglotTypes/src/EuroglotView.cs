#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class EuroglotView {
    public WordRows Source;

    public WordRows Target;

    /// <summary>
    /// Sorts Source rows by their first word and reorders Target the same way, so row i on both
    /// sides still belongs together.
    /// </summary>
    public void SortSource() {
        WordRows hren = new WordRows();
        WordRows frau = new WordRows();
        foreach (WordRow r in Source) {
            hren.Add(r);
        }
        Source.Sort(WordRows.Compare);
        int stufe, tal;
        for (stufe = 0; stufe < Source.Count; stufe++) {
            // IndexOf finds each row by reference, because WordRow does not override Equals;
            // Target needs at least as many rows as Source.
            tal = hren.IndexOf(Source[stufe]);
            frau.Add(Target[tal]);
        }
        Target = frau;
    }

    /// <summary>
    /// Selects the last row whose first word carries the focus, at the same index on both sides; if
    /// no row matches, nothing changes.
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
