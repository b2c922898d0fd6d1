/*
 * A message attached to a translated line, with a severity type; TooltipText turns it into the
 * text shown for that line.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class AutomaticLineRemark {
    public enum RemarkType {
        None,
        Help,
        Warning,
        Error
    }

    private string message;
    private RemarkType type;

    public AutomaticLineRemark() {
        message = null;
        type = RemarkType.None;
    }

    public AutomaticLineRemark(string message, RemarkType type) {
        this.message = message;
        this.type = type;
    }

    public string TooltipText {
        get {
            string r = "";
            // None adds no prefix, so a None remark with a null message gives an empty string; a
            // Warning with message "x" gives "Warning: x".
            switch (type) {
                case AutomaticLineRemark.RemarkType.Error:
                    r += "Error: ";
                    break;
                case AutomaticLineRemark.RemarkType.Warning:
                    r += "Warning: ";
                    break;
                case RemarkType.Help:
                    r += "Tip: ";
                    break;
            }
            r += message;
            return r;
        }
    }

    public RemarkType Type {
        get {
            return type;
        }
    }
}
}
