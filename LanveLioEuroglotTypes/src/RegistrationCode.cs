#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// This class implements a registration code
/// consisting of a serial code and an access code.
/// </summary>
[Serializable()]
public class RegistrationCode {

    #region Constants

    /// <summary>
    /// The shortest and longest allowed code length in characters.
    /// </summary>
    public const int MinCodeLength = 14;
    public const int MaxCodeLength = 16;

    #endregion

    #region Fields

    private string serialCode;

    private string accessCode;

    /// <summary>
    /// "Deserialized (Decrypted) code.
    /// </summary>
    public RegistrationCodeInfo Info;

    /// <summary>
    ///  None, Valid or Expired.
    /// </summary>
    public RegistrationCodeState State;

    #endregion

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="code">Original instance.</param>
    public RegistrationCode(RegistrationCode code) {
        // Only the serial and access codes are copied; Info stays null and State stays None.
        SerialCode = code.SerialCode;
        AccessCode = code.AccessCode;
    }

    public RegistrationCode(string serial, string access) {
        SerialCode = serial;
        AccessCode = access;
    }

    /// <summary>
    /// Check whether both an another code is equivalent to us.
    /// </summary>
    /// <param name="code">The code to compare. Must not be null.</param>
    /// <returns><c>true</c> if they are same, <c>false</c> otherwise.</returns>
    public bool Compare(RegistrationCode code) {
        // Both parts must match as exact strings; Info and State play no part in the comparison.
        return code.AccessCode == AccessCode && code.SerialCode == SerialCode;
    }

    public string SerialCode {
        get { return this.serialCode; }
        set { this.serialCode = value; }
    }

    public string AccessCode {
        get { return this.accessCode; }
        set { this.accessCode = value; }
    }
}
}
