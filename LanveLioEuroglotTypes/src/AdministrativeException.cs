/*
 * Exception with a fixed message saying administrative privileges are needed.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class AdministrativeException : ApplicationException {
    public AdministrativeException() : base("Need administrative privileges.") {

    }
}
}
