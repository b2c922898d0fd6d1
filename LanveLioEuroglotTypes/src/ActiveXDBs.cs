#region Using Directives

using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// Selection of the dictionaries that take part in a lookup.
/// </summary>
public class ActiveXDBs {
    /// <summary>
    /// User dictionaries and main dictionary enabled.
    /// </summary>
    public bool MainDictsEnabled;

    /// <summary>
    /// Morphological dictionaries (plural and exceptional forms).
    /// </summary>
    public bool MorphDictsEnabled;

    /// <summary>
    /// Full match lookup
    /// </summary>
    public bool FullMatchEnabled;

    /// <summary>
    /// More strict lookup: don't ignore spaces, punctuation marks and non-word symbols
    /// </summary>
    public bool ExactEnabled;

    /// <summary>
    /// Whether phrase-like collocations are searched.
    /// </summary>
    public bool ExpressionsEnabled;

    /// <summary>
    /// Whether lookup is done from user dictionary.
    /// </summary>
    public bool UserDictEnabled;

    /// <summary>
    /// List to of the supplement dictionaries to use.
    /// </summary>
    public List<Supplements> ActiveSupplements;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ActiveXDBs() {
        // All flags start false, and the supplement list starts empty rather than null, so callers
        // can add to it at once.
        ActiveSupplements = new List<Supplements>();
    }

    /// <summary>
    /// Copy construcor.
    /// </summary>
    /// <param name="adbs">The original instance.</param>
    public ActiveXDBs(ActiveXDBs adbs) {
        // Copies each flag; any flag added to the class needs a line here too.
        MainDictsEnabled    = adbs.MainDictsEnabled;
        MorphDictsEnabled   = adbs.MorphDictsEnabled;
        FullMatchEnabled    = adbs.FullMatchEnabled;
        ExactEnabled        = adbs.ExactEnabled;
        ExpressionsEnabled  = adbs.ExpressionsEnabled;
        UserDictEnabled     = adbs.UserDictEnabled;
        // The supplements go into a new list, so changing the copy's selection leaves the original
        // untouched.
        ActiveSupplements   = new List<Supplements>();
        ActiveSupplements.AddRange(adbs.ActiveSupplements);
    }
}
}
