#region Using Directives

using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// List of <c>EuroglotWords</c>
/// </summary>
public class MorphForm : List<EuroglotWord> {
}

/// <summary>
/// List containing morphVariants.
/// </summary>
public class MorphVariants : List<MorphForms> {
}

/// <summary>
/// Holds the forms of one variant under VariantName; MorphVariants holds one such list per variant.
/// </summary>
public class MorphForms : List<MorphForm> {

    /// <summary>
    /// Name of the variant.
    /// </summary>
    public string VariantName;
}

/// <summary>
/// Contains morphological changes for a certain word.
/// </summary>
public class Morphology {
    /// <summary>
    /// List for the morphological variants
    /// </summary>
    public MorphVariants Variants;

    /// <summary>
    /// Language of the morphological change.
    /// </summary>
    public int language;
}

/// <summary>
/// This class holds a word card.
/// </summary>
public class WordCard {

    public List<string> Contents;

    public List<string> Info;

    /// <summary>
    /// Identifier for the wordcard.
    /// </summary>
    public int cardNr;

    /// <summary>
    /// A cardNr of -1 marks a card without an identifier, the same convention MonitorBoxWord uses.
    /// </summary>
    public WordCard() {
        Contents = new List<string>();
        Info = new List<string>();
        cardNr = -1;
    }
}
}
