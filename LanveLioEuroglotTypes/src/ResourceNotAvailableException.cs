/*
 * Exception with a fixed message saying the resource file is not available.
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class ResourceNotAvailableException : ApplicationException {
    public ResourceNotAvailableException() : base("The resource file is not available.") {

    }
}
}
