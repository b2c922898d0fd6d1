/*
 * Exception hierarchy for registration problems. RegistrationException carries the caller's
 * message as given, and each subclass puts a fixed description in front of it, so one handler for
 * RegistrationException catches them all. Example: new RegistrationExpiredException("x") has the
 * message "The registration code has expired: x".
 */
#region Using Directives

using System;

#endregion

namespace LanveLio.Euroglot.Types {
public class RegistrationException : ApplicationException {
    public RegistrationException(string msg) : base(msg) {
    }
}

public class RegistrationExpiredException : RegistrationException {
    public RegistrationExpiredException(string msg) :
    base("The registration code has expired: " + msg) {

    }
}

public class RegistrationEncryptionException : RegistrationException {
    public RegistrationEncryptionException(string msg) :
    base("Error in registration code encryption: " + msg) {

    }
}

public class RegistrationInitException : RegistrationException {
    public RegistrationInitException(string msg) :
    base("Exception while initializing registration: " + msg) {

    }
}

public class RegistrationInvalidException : RegistrationException {
    public RegistrationInvalidException(string msg) :
    base("The registration code is invalid: " + msg) {

    }
}

public class RegistrationLicFileException : RegistrationException {
    public RegistrationLicFileException(string msg) :
    base("The license file is not found: " + msg) {

    }
}

/// <summary>
/// As its message says, this covers problems creating the license file, while
/// RegistrationLicFileException is for a license file that is not found.
/// </summary>
public class RegistrationLicDirException : RegistrationException {
    public RegistrationLicDirException(string msg) :
    base("There is a problem concerning creation of the license file: " + msg) {

    }
}

public class RegistrationMaxUserException : RegistrationException {
    public RegistrationMaxUserException(string msg) :
    base("The maximum number of users has been reached: " + msg) {

    }
}

/// <summary>
/// The only subclass without a message parameter; its text is fixed.
/// </summary>
public class RegistrationUnavailableException : RegistrationException {
    public RegistrationUnavailableException() :
    base("The registration information is unavailable.") {

    }
}

public class RegistrationAlreadyActivated : RegistrationException {
    public RegistrationAlreadyActivated(string msg) :
    base("This code was already activated on this computer: " + msg) {

    }
}
}
