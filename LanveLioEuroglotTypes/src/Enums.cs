#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
#region Enums

#region AuthCodeProduct

/// <summary>
/// The product named by an authorization code; AuthCodeInfo.Product holds it.
/// </summary>
public enum AuthCodeProduct {
    None,
    Professional6,
    Compact6
}
#endregion

#region AuthCodeState

public enum AuthCodeState {
    None,           // typicall state
    Valid,          // there was some registration code fetched
    Expired         // the code was expired
}

#endregion

#region ConceptFilterStatus

public enum ConceptFilterStatus {
    CFSNone,                 // ... initial role
    CFSDejected,             // ... poor because of problems in concept discovering
    CFSFiltered,             // ... filtered successfull
    CFSInvalid,              // ... invalid in any way (e.g. bad length)
    CFSAbsent,               // ... absent (e.g. wordcard is empty)
    NotDisabled = CFSNone,   // ... painted normally
    ParentDisabled = 5,
    Normal,
    Manual,
    Other,
    World
}

#endregion

#region Products

/// <summary>
/// The values are given explicitly, so int casts see these numbers whatever order the members are
/// listed in.
/// </summary>
public enum RegistrationCodePlatform {
    None,
    Windows = 1,
    Supplement = 2
}

/// <summary>
/// Base products take 1 and 2 and the supplement dictionaries take 10 to 16; this numbering differs
/// from the Supplements enum.
/// </summary>
public enum RegistrationCodeProduct {
    None,
    Professional = 1,
    Compact = 2,
    Chemical = 10,
    Computechnical = 11,
    Medical = 12,
    Legal = 13,
    Technical = 14,
    Trade = 15,
    Proverb = 16
}

#endregion

#region RegistrationCodeState

/// <summary>
/// Marked serializable because the serializable RegistrationCode holds it as a field.
/// </summary>
[Serializable]
public enum RegistrationCodeState {
    None,           // typicall state
    Valid,          // there was some registration code fetched
    Expired         // the code was expired
}
#endregion

#region RegistrationPart

public enum RegistrationPart {
    All,
    Main,
    Souffleur,
    Supplement,
    Users,
    Language,
    Morphology,
    MorphRec,
    Automatic,
    Parser,
    Generator
};

#endregion

#region Screens

public enum Screens {
    Overview,
    Thesaurus,
    Detailed
};

#endregion

#region Sides

public enum Sides {
    Source,
    Target,
    ANAL
};

#endregion

#region Supplements

/// <summary>
/// None is -1, so Trade through Proverb count from 0 to 6, and Automatic stands apart at 99.
/// </summary>
public enum Supplements {
    None = -1,                        // "None" or "Main dictionary"

    Trade,
    Legal,
    Medical,
    Chemical,
    Computechnical,
    Technical,
    Proverb,

    Automatic = 99
};

#endregion

#region TransCode

public enum TransCode {
    None,               // this lets euroglot to try translation with transCode A first,
    A,                  // then transCodeB if no results were found,
    B,                  // and finally transCodeC if still no result.
    C,
    English,
    Phonetic,
    Translation,
    IgnoreCaseAndDiacritics,
    Canonical,
    Australisch,
    SIDE2
};

#endregion

#region TranslationSelectResult

public enum TranslationSelectResult {
    TSRNone,            // nothing done
    TSRFound,           // this tryout successfull
    TSRReGenerate,      // everything ok, repeat generation steps
    TSRExtendParse,     // extend limitation on parser tree depth
    TSRReParse,         // re-parse source sentence again
    BEST,
    FILTERED,
    AlwaysTranslate,
    SelectedConceptSpecific
};

#endregion

#region WordTypeID

/// <summary>
/// no_id is -1, so art_id is 0 and interj_id is 11; interp_id jumps to 97, which makes tussen_s_id
/// 98 and anything_id 99.
/// </summary>
public enum WordTypeID {
    no_id = -1,
    art_id,
    pro_id,
    num_id,
    prep_id,
    conj_id,
    adv_id,
    verb_id,
    noun_id,
    adj_id,
    ajv_id,
    excl_id,
    interj_id,
    interp_id  = 97,
    tussen_s_id,
    anything_id
}

#endregion
#endregion
}
