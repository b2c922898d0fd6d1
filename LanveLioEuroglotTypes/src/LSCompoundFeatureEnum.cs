/*
 * Where a word sits in a compound: not at all, beginning, middle or end.
 */
#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
public enum LSCompoundFeatureEnum {
    None,
    CompoundBegin,
    CompoundMiddle,
    CompoundEnd,
}
}
