#region Using Directives

using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// Information held by an authorization code.
/// </summary>
public class AuthCodeInfo {
    public AuthCodeProduct Product;

    /// <summary>
    /// Amount of users.
    /// </summary>
    public int Users;
        
    /// <summary>
    /// Expiry is held only as a month and a day.
    /// </summary>
    public int ExpireMonth;

    public int ExpireDay;

    /// <summary>
    /// These lists are not created here and stay null until set.
    /// </summary>
    public List<int> Languages;

    public List<int> Souffleur;

    public List<List<int>> Supplements;
}
}
