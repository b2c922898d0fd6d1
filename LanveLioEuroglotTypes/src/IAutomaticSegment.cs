#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// Interface representing automatic target generation segment.
/// </summary>
public interface IAutomaticSegment {
    /// <summary>
    /// Checks whether the source of another segment equals this segment's source.
    /// </summary>
    /// <param name="seg">The segment to compare.</param>
    bool SourceEqual(IAutomaticSegment seg);

    /// <summary>
    /// Pointer to this segment's parent interface.
    /// </summary>
    IAutomaticSegment ParentSegment {
        get;
        set;
    }

    IAutomaticSegment TopIdiomSegment {
        get;
    }

    IAutomaticSegment TopLexemeSegment {
        get;
    }

    /// <summary>
    /// CompoundMiddle and CompoundEnd suppress the space before the word in line text.
    /// </summary>
    LSCompoundFeatureEnum LSCompoundFeature {
        get;
        set;
    }

    bool IsIdiom {
        get;
    }

    bool HasLexeme {
        get;
    }

    /// <summary>
    /// A right clitic joins the following word without a space.
    /// </summary>
    bool IsRClitic {
        get;
    }

    /// <summary>
    /// A left clitic joins the preceding word without a space.
    /// </summary>
    bool IsLClitic {
        get;
    }

    /// <summary>
    /// Indicative of a word having entry in more mandatory languages.
    /// </summary>
    bool IsSyntacticAmbigu {
        get;
    }
    bool IsSemanticAmbigu {
        get;
    }
    /// <summary>
    /// AutomaticLineData sets this to the word's index in its line.
    /// </summary>
    int Position {
        get;
        set;
    }

}
}
