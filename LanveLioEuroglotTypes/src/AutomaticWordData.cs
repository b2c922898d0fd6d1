/*
 * One translated word: its text, optional layout runs, the dictionary segment it came from, and
 * the group it was filed into. Text, layout and segment are set only by the constructors, while
 * Group is set later by AutomaticGroup. GetString and LayoutString hand the word to code that
 * builds lines.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class AutomaticWordData {
    /// <summary>
    /// This contains the actual translated word like in normal euroglot translation.
    /// </summary>
    private string text;

    private LayoutList layout;

    /// <summary>
    /// This segment designates the dictionary item that this particular translated
    /// word came from.
    /// </summary>
    protected IAutomaticSegment lexicalSegment;

    /// <summary>
    /// Initial group scan will set this parameter for equal segments.
    /// </summary>
    private AutomaticGroup group;

    public string Text {
        get {
            return text;
        }
    }

    public LayoutList Layout {
        get {
            return layout;
        }
    }

    /// <summary>
    /// Builds a new wrapper on each call, but the wrapper holds this word's own layout list, so
    /// changes to that list reach the word.
    /// </summary>
    public LayoutString LayoutString {
        get {
            return new LayoutString(text, layout);
        }
    }

    public IAutomaticSegment LexicalSegment {
        get {
            return this.lexicalSegment;
        }
    }

    public AutomaticGroup Group {
        get {
            return this.group;
        }
        set {
            group = value;
        }
    }

    public AutomaticWordData() {
        text = null;
        layout = null;
        lexicalSegment = null;
    }

    public AutomaticWordData(string t, LayoutList l, IAutomaticSegment ls)
    : this() {
        text = t;
        layout = l;
        lexicalSegment = ls;
    }

    public AutomaticWordData(AutomaticWordData orig) {
        text = orig.text;
        lexicalSegment = orig.lexicalSegment;
        group = orig.group;
    }

    /// <summary>
    /// Two words are equal only when they point to the same segment object and their texts match
    /// ordinally, with two null texts counting as equal.
    /// </summary>
    public bool Equals(AutomaticWordData cmp) {
        if (cmp == null) {
            return false;
        }
        if (cmp.lexicalSegment != lexicalSegment) {
            return false;
        }
        return EqualsText(cmp);
    }

    private bool EqualsText(AutomaticWordData cmp) {
        return string.Equals(text, cmp.text);
    }

    /// <summary>
    /// Unless noLeftSpace is set, a leading space is added when the word has no segment, or when
    /// its segment is neither a compound middle or end nor a left clitic. Example: a compound end
    /// "huis" returns "huis", while a plain word returns " huis".
    /// </summary>
    public string GetString(bool noLeftSpace) {
        string word = "";
        if (!noLeftSpace) {
            if (lexicalSegment == null ||
                (lexicalSegment.LSCompoundFeature != LSCompoundFeatureEnum.CompoundMiddle &&
                 lexicalSegment.LSCompoundFeature != LSCompoundFeatureEnum.CompoundEnd &&
                 lexicalSegment.IsLClitic == false)) {
                word += " ";
            }
        }
        word += text;
        return word;
    }
}
}
