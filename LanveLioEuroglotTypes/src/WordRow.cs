#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// This object represents a type line in the overview screen.
/// Can be referred to as a thesaurus item.
/// </summary>
public class WordRow : List<EuroglotWord> {

    /// <summary>
    /// Index of the current (alternative) translation word or -1 if no selection exists.
    /// </summary>
    public int CurrentIndex;

    /// <summary>
    /// Concept id in dictionary
    /// </summary>
    public int conceptID;

    /// <summary>
    /// Chosen lookup focus word.
    /// </summary>
    public EuroglotWord FocusWord;

    /// <summary>
    /// The result of concept filtering for this row; it starts as CFSNone, the enum's zero value.
    /// </summary>
    public ConceptFilterStatus filtered;

    /// <summary>
    /// Select a focus.
    /// </summary>
    /// <param name="focusNumber">Unique identifier of the focus.</param>
    public void SelectFocus(int focusNumber) {
        // Picks the first word with the focus number; when none matches, CurrentIndex keeps its
        // old value.
        for (int i = 0; i < Count; i++) {
            if (this[i].FocusNumber == focusNumber) {
                CurrentIndex = i;
                return;
            }
        }
    }
}
}
