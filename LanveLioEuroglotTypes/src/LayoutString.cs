/*
 * Pairs a piece of text with its formatting runs, which are null for unformatted text.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class LayoutString {
    public string str;
    public LayoutList layout;

    public LayoutString(string str = null, LayoutList layout = null) {
        this.str = str;
        this.layout = layout;
    }

    /// <summary>
    /// An empty string counts as whitespace, since no character fails the check.
    /// </summary>
    public bool IsWhiteSpace() {
        foreach (char c in str) {
            if (!char.IsWhiteSpace(c)) {
                return false;
            }
        }
        return true;
    }
}
}
