/*
 * List of thesaurus rows with the index of the selected row, -1 when none; Select and
 * GetWordByFocus find words by focus number.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
public class WordRows : List<WordRow> {
    /// <summary>
    /// Index of the current selected WordRow(thesaurus like definition) or -1 if none selected at all.
    /// </summary>
    public int CurrentIndex = -1;

    /// <summary>
    /// Orders rows by the text of their first word using culture-sensitive CompareTo, so each row
    /// needs at least one word with non-null text.
    /// </summary>
    public static int Compare(WordRow x, WordRow y) {

        string str1 = x[0].Text;
        string str2 = y[0].Text;

        int state = str1.CompareTo(str2);
        return state;
    }

    public void Select(int rowIndex, int focusNumber) {
        // An out-of-range index is ignored. When no word has the focus number, the row still
        // becomes current but keeps its own CurrentIndex.
        if (Count > 0 && rowIndex < Count && rowIndex >= 0) {
            CurrentIndex = rowIndex;
            WordRow row = this[rowIndex];
            for (int i = 0; i < row.Count; i++) {
                if (row[i].FocusNumber == focusNumber) {
                    row.CurrentIndex = i;
                    return;
                }
            }
        }
 
    }

    /// <summary>
    /// Returns the first match in row order, or null if no word has that focus number.
    /// </summary>
    public EuroglotWord GetWordByFocus(int focusNumber) {
        foreach (WordRow row in this) {
            foreach (EuroglotWord word in row) {
                if (word.FocusNumber == focusNumber) {
                    return word;
                }
            }
        }
        return null;
    }
}
}
