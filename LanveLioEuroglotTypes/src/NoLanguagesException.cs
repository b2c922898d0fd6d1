/*
 * Exception with a fixed message saying no languages are available.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class NoLanguagesException : ApplicationException {
    public NoLanguagesException() : base("No languages available.") {

    }
}
}
