/*
 * Kinds of formatting a LayoutElement can apply; None is -1 and the others count up from Bold at
 * zero.
 */
#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
public enum LayoutType {

    Bold,
    Italic,

    Underline,

    UnderlineColor,

    StrikeThrough,

    DoubleStrikeThrough,

    FontSize,

    FontType,

    SmallCaps,

    HighlightColorIndex,

    FontColor,

    FontColorIndex,

    None = -1,
}
}
