#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// A line of translated words plus its remarks, trace and language; language is -1 when none is
/// given.
/// </summary>
public class AutomaticLineData : List<AutomaticWordData> {
    private List<AutomaticLineRemark> remarks;

    //
    // Holds the derivation structure.
    //
    private List<string> trace;

    //
    // Holds the language of the line.
    //
    private int language;

    public AutomaticLineData() {
        remarks = new List<AutomaticLineRemark>();
        trace = new List<string>();
        language = -1;
    }

    /// <summary>
    /// The words are copied into a new list, but the remarks and trace lists are shared with the
    /// original, so AddRemarks on either line shows in both.
    /// </summary>
    public AutomaticLineData(AutomaticLineData org)
        : base(org) {
        this.remarks = org.remarks;
        this.trace = org.trace;
        this.language = org.language;
    }

    public AutomaticLineData(List<AutomaticLineRemark> remarks,
                             List<AutomaticWordData> words,
                             int lang)
        : base(words) {
        // A null remarks list is replaced by an empty one, so AddRemarks and TooltipText can run.
        if (remarks == null) {
            this.remarks = new List<AutomaticLineRemark>();
        } else {
            this.remarks = remarks;
        }
        trace = new List<string>();
        language = lang;
    }

    public AutomaticLineData(List<string> trace,
                             List<AutomaticLineRemark> remarks,
                             List<AutomaticWordData> words,
                             int lang)
        : base(words) {
        // Here remarks and trace are taken as given; AddRemarks and TooltipText need remarks to be
        // non-null.
        this.remarks    = remarks;
        this.trace      = trace;
        language        = lang;
        // Stamps each segment with its word's index in this line; the segment object is shared, so
        // that position is seen wherever the segment is used.
        for (int i = 0; i < words.Count; i++) {
            if (words[i].LexicalSegment != null) {
                words[i].LexicalSegment.Position = i;
            }
        }
    }

    public void AddRemarks(List<AutomaticLineRemark> remarks) {
        this.remarks.AddRange(remarks);
    }

    public List<string> Trace {
        get {
            return trace;
        }
    }

    public List<AutomaticLineRemark> Remarks {
        get {
            return remarks;
        }
    }

    public string TooltipText {
        get {
            string r = "";
            // Each remark takes one line, ending in a newline.
            foreach (AutomaticLineRemark lr in remarks) {
                r += lr.TooltipText;
                r += "\n";
            }
            return r;
        }
    }

    public int Language {
        get {
            return language;
        }
    }

    /// <summary>
    /// from and size select words as in GetLayoutStrings.
    /// </summary>
    public string GetString(int from = 0, int size = 0) {
        LayoutString[] sl = GetLayoutStrings(from, size);
        string res = "";
        foreach (LayoutString s in sl) {
            res += s.str;
        }
        return res;
    }

    public string[] GetStrings(int from = 0, int size = 0) {
        LayoutString[] sl = GetLayoutStrings(from, size);
        List<string> res = new List<string>();
        foreach (LayoutString s in sl) {
            res.Add(s.str);
        }
        return res.ToArray();
    }

    public LayoutString GetLayoutString(int from = 0, int size = 0) {
        LayoutString[] sl = GetLayoutStrings(from, size);
        LayoutString res = new LayoutString("", null);
        res.layout = new LayoutList();
        // Counts the trailing whitespace pieces that carry no layout, so a run can stretch across
        // them and join the next matching run.
        int no_layout_space = 0;
        foreach (LayoutString layoutString in sl) {
            //
            // Moving the layout elements to the result:
            //
            //  1) When the layout element has the same layout type and its position is zero,
            //     then try to find another layout element of the same layout type in the result
            //     that ends before res.str (without some no-layout whitespace)
            //     and that has its position+size of the same value as the result string length (without no-layout whitespace).
            //     In that case, make just the size of the element in result a bit bigger.
            //  2) Otherwise, create a new element and set its position to the current result string length.
            //
            if (layoutString.layout != null) {
                LayoutList ll = layoutString.layout;
                int ll_size = ll.Count;
                // res_size is read before this piece adds its elements, so merging looks only at
                // runs from earlier pieces.
                int res_size = res.layout.Count;
                for (int ll_index = 0; ll_index < ll_size; ll_index++) {
                    //
                    // 1)
                    //
                    bool found = false;
                    for (int res_index = res_size; res_index > 0; --res_index) {
                        // Example: "one" bold at (0,3), then an unformatted " " (no_layout_space
                        // 1), then "two" bold at 0. Since 0+3 == 4-1, the run grows to 3+1+3 = 7.
                        if (ll[ll_index].Equals(res.layout[res_index - 1]) &&
                            ll[ll_index].Position == 0 &&
                            res.layout[res_index - 1].Position + res.layout[res_index - 1].Length == res.str.Length - no_layout_space) {
                            res.layout[res_index - 1].Length = res.layout[res_index - 1].Length + no_layout_space + layoutString.str.Length;
                            found = true;
                            break;
                        }
                    }
                    //
                    // 2)
                    //
                    if (!found) {
                        // A copy of the word's element goes into the result, so Offset and any
                        // later merge leave the word's own layout as it was.
                        LayoutElement elm = ll[ll_index];
                        LayoutElement resElm =
                            elm is UnderlineLayoutElement u ? new UnderlineLayoutElement(elm.Position, elm.Length, u.UnderlineType) :
                            elm is ColorLayoutElement c ? new ColorLayoutElement(elm.Type, elm.Position, elm.Length, c.Color) :
                            elm is FontSizeLayoutElement fs ? new FontSizeLayoutElement(elm.Position, elm.Length, fs.Size) :
                            elm is FontTypeLayoutElement ft ? new FontTypeLayoutElement(elm.Position, elm.Length, ft.FontType) :
                            new LayoutElement(elm.Type, elm.Position, elm.Length);
                        resElm.Offset(res.str.Length); // NOTE: res.str should not contain the 'layoutString.str' at this point!
                        res.layout.Add(resElm);
                    }
                }
            }
            // The text is appended only after layout placement, so the offsets above used the
            // length from before this piece.
            res.str += layoutString.str;
            //
            // Counting the number of no-layout whitespace characters.
            //
            if (layoutString.layout == null && layoutString.IsWhiteSpace()) {
                // A whitespace piece with no layout adds to the gap a later run may bridge.
                no_layout_space += layoutString.str.Length;
            } else {
                // Any piece with layout or non-space text resets the gap.
                no_layout_space = 0;
            }
        }
        return res;
    }

    public LayoutString[] GetLayoutStrings(int from = 0, int size = 0) {
        List<LayoutString> sl = new List<LayoutString>();
        int to = from + size;
        // With Count 5, (0,0) gives all five words, (2,10) gives words 2 to 4, and (2,0) gives
        // none.
        if (to == 0 || to > Count) {
            to = Count;
        }
        bool rclitic = false;
        for (int i = from; i < to; i++) {
            AutomaticWordData awd = base[i];
            // A space goes before each word except the first, before compound middle or end parts
            // and left clitics, and after a right clitic. A word without a segment always gets
            // one.
            if (i != from) {
                if (awd.LexicalSegment == null ||
                    (awd.LexicalSegment.LSCompoundFeature != LSCompoundFeatureEnum.CompoundMiddle &&
                     awd.LexicalSegment.LSCompoundFeature != LSCompoundFeatureEnum.CompoundEnd &&
                     rclitic == false &&
                     awd.LexicalSegment.IsLClitic == false)) {
                    sl.Add(new LayoutString(" ", null));
                }
            }
            sl.Add(awd.LayoutString);
            // Carried to the next word, so the word after a right clitic joins it without a space.
            rclitic = (awd.LexicalSegment != null && awd.LexicalSegment.IsRClitic);
        }

        return sl.ToArray();
    }
}
}
