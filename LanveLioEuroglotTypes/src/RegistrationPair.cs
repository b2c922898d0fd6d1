#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// This class implements registration pair representation
/// (serial code + auth code).
/// </summary>
public class RegistrationPair {
    public string   Serial;
    public string   AuthCode;
    public AuthCodeState State;

    /// <summary>
    /// Shows only the serial, so the auth code does not appear in the displayed text.
    /// </summary>
    public override string ToString() {
        return Serial;
    }
}
}
