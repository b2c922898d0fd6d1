/*
 * Holds the source and target lines of an automatic translation grid as two parallel lists.
 * Callers can fetch one line, a whole side, or that side's joined text, with ActiveSegment
 * choosing the side for Fetch and GetText.
 */
#region Using Directives

using System.Collections.Generic;
using System.Text;

#endregion

namespace LanveLio.Euroglot.Types {
public class AutomaticGridContentData {
    public enum ActiveSegment {
        Source = 0,
        Target = 1
    };

    public List<AutomaticLineData> sourceLines;
    public List<AutomaticLineData> targetLines;

    public AutomaticGridContentData() {
        sourceLines = new List<AutomaticLineData>();
        targetLines = new List<AutomaticLineData>();
    }

    public void Clear() {
        sourceLines.Clear();
        targetLines.Clear();
    }

    public AutomaticLineData FetchSourceLine(int line) {
        return sourceLines[line];
    }

    public AutomaticLineData FetchTargetLine(int line) {
        return targetLines[line];
    }

    /// <summary>
    /// Returns the live list, so changes the caller makes show in this object; an enum value other
    /// than Source or Target yields null.
    /// </summary>
    public List<AutomaticLineData> Fetch(ActiveSegment seg) {
        if (seg == ActiveSegment.Source) {
            return sourceLines;
        } else if (seg == ActiveSegment.Target) {
            return targetLines;
        }
        return null;
    }

    /// <summary>
    /// Line texts are appended with nothing between them; each line's GetString with default
    /// arguments covers the whole line with its own word spacing.
    /// </summary>
    public string GetText(ActiveSegment seg) {
        List<AutomaticLineData> sl = null;
        if (seg == ActiveSegment.Source) {
            sl = sourceLines;
        } else if (seg == ActiveSegment.Target) {
            sl = targetLines;
        }
        string s = "";
        foreach (AutomaticLineData al in sl) {
            s += al.GetString();
        }
        return s;
    }
}
}
