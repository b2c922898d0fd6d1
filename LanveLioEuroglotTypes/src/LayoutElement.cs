/*
 * Describes formatting runs over a string: each element has a layout type, a start position and a
 * length, and subclasses add an underline style, color, font size or font name. Equals compares
 * only the type and that extra value, never the range, which lets code join adjacent runs that
 * share formatting. Offset and LayoutList.Offset shift runs when their text is placed after other
 * text.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
public class LayoutElement {
    private LayoutType type;
    private int position;
    private int length;

    /// <summary>
    /// A length of zero is allowed, and IsFull reads it as reaching to the end of the text.
    /// </summary>
    public LayoutElement(LayoutType type, int position = 0, int length = 0) {
        this.type = type;
        this.position = position;
        this.length = length;
    }

    public LayoutType Type {
        get {
            return type;
        }
    }

    public int Position {
        get {
            return position;
        }
    }

    public int Length {
        get {
            return length;
        }

        // Length can grow after construction so a run can be stretched over appended text; the
        // position changes only through Offset.
        set {
            length = value;
        }
    }

    //
    // true if the layout element covers the whole text from 'position'
    // 
    public bool IsFull(int totalLength) {
        // Only a run starting at zero can be full. Example with totalLength 5: length 0, 5 or 7
        // gives true, while length 3 gives false.
        if (position != 0) {
            return false;
        }
        if (length == 0 || length >= totalLength) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adding the length of the text in front moves the run into the coordinates of the combined
    /// string; for example, position 2 offset by 10 becomes 12.
    /// </summary>
    public void Offset(int offset) {
        position += offset;
    }

    /// <summary>
    /// A matching type means the same kind of formatting; position and length are ignored.
    /// </summary>
    public virtual bool Equals(LayoutElement orig) {
        if (type != orig.type) {
            return false;
        }
        return true;
    }
}

public class UnderlineLayoutElement : LayoutElement {
    private int underlineType;

    public UnderlineLayoutElement(int position, int length, int underlineType) : base(LayoutType.Underline, position, length) {
        this.underlineType = underlineType;
    }

    public int UnderlineType {
        get {
            return underlineType;
        }
    }

    public override bool Equals(LayoutElement orig) {
        if (!base.Equals(orig)) {
            return false;
        }
        UnderlineLayoutElement o = orig as UnderlineLayoutElement;
        if (underlineType != o.underlineType) {
            return false;
        }
        return true;
    }
}

public class ColorLayoutElement : LayoutElement {
    /// <summary>
    /// The layout type is passed in rather than fixed, so this one class can carry any of the
    /// color-related layout types.
    /// </summary>
    private int color; // RGB

    public ColorLayoutElement(LayoutType type, int position, int length, int color) : base(type, position, length) {
        this.color = color;
    }

    public int Color {
        get {
            return color;
        }
    }

    public override bool Equals(LayoutElement orig) {
        if (!base.Equals(orig)) {
            return false;
        }
        ColorLayoutElement o = orig as ColorLayoutElement;
        if (color != o.color) {
            return false;
        }
        return true;
    }
}

public class FontSizeLayoutElement : LayoutElement {
    private float size;

    public FontSizeLayoutElement(int position, int length, float size) : base(LayoutType.FontSize, position, length) {
        this.size = size;
    }

    public float Size {
        get {
            return size;
        }
    }

    public override bool Equals(LayoutElement orig) {
        if (!base.Equals(orig)) {
            return false;
        }
        FontSizeLayoutElement o = orig as FontSizeLayoutElement;
        // Sizes are compared exactly as floats.
        if (size != o.size) {
            return false;
        }
        return true;
    }
}

public class FontTypeLayoutElement : LayoutElement {
    private string fontType;

    public FontTypeLayoutElement(int position, int length, string fontType) : base(LayoutType.FontType, position, length) {
        this.fontType = fontType;
    }

    public string FontType {
        get {
            return fontType;
        }
    }

    public override bool Equals(LayoutElement orig) {
        if (!base.Equals(orig)) {
            return false;
        }
        FontTypeLayoutElement o = orig as FontTypeLayoutElement;
        // Font names are compared with culture-sensitive CompareTo.
        if (fontType.CompareTo(o.fontType) != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Shifts every run in the list by the same amount.
/// </summary>
public class LayoutList : List<LayoutElement> {
    public void Offset(int offset) {
        foreach (LayoutElement le in this) {
            le.Offset(offset);
        }
    }
}
}
