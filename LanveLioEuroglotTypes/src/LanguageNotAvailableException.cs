/*
 * Exception with a fixed message saying the requested language is not available.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class LanguageNotAvailableException : ApplicationException {
    public LanguageNotAvailableException() : base("This language is not available.") {

    }
}
}
