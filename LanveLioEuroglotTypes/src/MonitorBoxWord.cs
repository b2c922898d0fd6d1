/*
 * A word shown in the monitor box, optionally tied to a word card number, where -1 means none.
 */
#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
public class MonitorBoxWord {
    public string Text;
    public int WordCardNr;

    public MonitorBoxWord() {
        WordCardNr = -1;
    }

    public MonitorBoxWord(string text) {
        Text = text;
        WordCardNr = -1;
    }

    public MonitorBoxWord(string text, int wordCardNr) {
        Text = text;
        WordCardNr = wordCardNr;
    }

    public override string ToString() {
        string str = Text;
        if (WordCardNr != -1) {
            // The card number is shown one-based, so card 0 displays as "word #1".
            str = str + " #" + (WordCardNr + 1);
        }
        return str;
    }
}
}
