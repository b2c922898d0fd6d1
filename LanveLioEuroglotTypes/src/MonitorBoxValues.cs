/*
 * List of monitor box words plus the index of the word shown at its center.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
public class MonitorBoxValues : List<MonitorBoxWord> {
    private int centerWord;

    public int CenterWord {
        get {
            return centerWord;
        }

        set {
            centerWord = value;
        }
    }
}
}
