/*
 * A word to look up: its lemma, its word type and a list of form variants, with equality decided
 * by lemma and type.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
public class LookupItem {
    public string lemma;
    public WordTypeID type;
    public List<string> formVariants;

    public LookupItem(string l, WordTypeID t) {
        lemma = l;
        type = t;
        // Starts empty rather than null, so callers can add variants at once.
        formVariants = new List<string>();
    }

    /// <summary>
    /// Lemmas are compared with culture-sensitive CompareTo, and formVariants play no part. A null
    /// argument gives false, because this instance is never null here.
    /// </summary>
    public bool Equals(LookupItem l) {
        if ((object)this == (object)l) {
            return true;
        }
        if ((object)l == null) {
            return (object)this == null;
        }
        int comp = lemma.CompareTo(l.lemma);
        if (comp != 0) {
            return false;
        }
        return type == l.type;
    }

    /// <summary>
    /// Both operators delegate to Equals, so they compare only lemma and type; a null left side
    /// equals only null.
    /// </summary>
    public static bool operator == (LookupItem l1, LookupItem l2) {
        if ((object)l1 == null) {
            return (object)l2 == null;
        }
        return l1.Equals(l2);
    }

    public static bool operator != (LookupItem l1, LookupItem l2) {
        return !(l1 == l2);
    }
}
}
