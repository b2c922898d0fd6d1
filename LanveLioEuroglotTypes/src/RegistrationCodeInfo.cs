#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// This class implements codeSign type (Users, Product, Platform)
/// used in the registration code class.
/// </summary>
[Serializable()]
public class RegistrationCodeInfo {
    /// <summary>
    /// Defaults are None product and platform, and zero users and expiry.
    /// </summary>
    public RegistrationCodeProduct    Product;

    /// <summary>
    /// The platform that the code is meant to be used with.
    /// </summary>
    public RegistrationCodePlatform Platform;

    /// <summary>
    /// Amount of users.
    /// </summary>
    public int  Users;
        
    public int  ExpireMonth;

    public int  ExpireDay;

    /// <summary>
    /// Features is a single char.
    /// </summary>
    public char Features;
}
}
