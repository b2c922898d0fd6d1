#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// A word in a overview row.
/// </summary>
public class EuroglotWord {
    public string Text;
    /// <summary>
    /// column is related to dictionary that is attached with the line.
    /// </summary>
    public TransCode TransCode;

    /// <summary>
    /// for example, part-of-speech ZO_-attributes, or e.g. INF1_/GERUNDIUM3_ zpecific for verb form
    /// </summary>
    public string Attributes;

    /// <summary>
    /// Number of the lookup form which led to this translation
    /// equivalency presentation.
    /// </summary>
    public int FocusNumber;

    public bool Emphasis;

    public EuroglotWord() {
    }

    public EuroglotWord(string text) {
        Text = text;
    }

    /// <summary>
    /// A field-by-field copy; any field added to the class needs a matching line here.
    /// </summary>
    public EuroglotWord(EuroglotWord word) {
        Text = word.Text;
        TransCode = word.TransCode;
        Attributes = word.Attributes;
        FocusNumber = word.FocusNumber;
        Emphasis = word.Emphasis;
    }

    public override string ToString() {
        return Text;
    }
}
}
