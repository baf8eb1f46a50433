using System;

namespace MILEZO.Shared.Core.Error
{
    /// <summary>
    /// Values are fixed numbers rather than positions, so reordering members keeps each code.
    /// Changing a number changes what callers receive.
    /// </summary>
    public enum SharedCoreErrorCode
    {
        // Server error
        InternalServer = 1, // Unhandled Exception
        InvalidResource = 2, // Requested resource not found
        UnknownError = 3, // Invalid or Unknown
        DuplicateEntity = 4, // Entity already existed
        InvalidClientVersion = 5, // Invalid client version
        InvalidPermission = 6, // Permission not found
        InvalidOrgAccess = 7, // Org not found or permission not granted
        InvalidModel = 8, // Model is invalid
        ServiceUnavailable = 9, // Server is unavailable
        ClientShutdown = 10, // Client shut the connection down
        ConnectionTimeout = 11, // Server is busy, so connection timeout        
        InvalidFarmPermission = 12, // No farm permission

        // OAuth error
        AccessDenied = 101, // User does not have permission to do this (Account disabled or not yet approved)
        NotConfirmed = 102, // Email not confirmed
        ReloginRequired = 103, // User need re-login
        InvalidDeviceInfo = 104, // Invalid device info
        InactiveClient = 105, // Client is inactive
        IncorrectCredential = 106, // Invalid Username/Password
        InvalidClient = 107, // Invalid Client Id/Secret Key
        InvalidRefreshToken = 108, // Invalid refresh token
        PasswordEmpty = 109, // User must specify a password.
        UnsupportedGrantType = 110, // Grant Type has not supported yet
        UsernameEmpty = 111, // User must specify a username.
        InvalidAuthCode = 112, //Invalid auth code
        RequestTooFrequent = 113,// Request is too frequent than limitation
        FailedLoginExceed = 114,// Exceed maximum allowed attempt of wrong email/password.

        // Invalid user
        InvalidUser = 150,

        // Common validation error
        ExceedMaxLength = 201, // Exceed maximum length
        InvalidEmailFormat = 202, // Invalid format : Email
        RequiredInput = 203, //Required Input
        NonStrongPassword = 204, // Password is not strong enough.
        NullDataError = 205, // Null Data is inserted
        InvalidFarm = 207, // Farm Id is invalid
        InvalidLocation = 208, // Location Id is invalid
        InvalidCountry = 209, // Country Id is invalid
        InvalidCulture = 210, // Culture Id is invalid
        InvalidTimezone = 211, // TimeZoneIana is invalid
        PropertyInvalid = 212, // Property error on model validation API

        // Common model validation error
        PropertyExceedLength = 213,
        PropertyEmpty = 214,
        PropertyOutOfRange = 215,

        // Undeletable Record
        NotEditableRecord = 216, //Record is not editable

        InvalidSilo = 217, // Invalid silo
        FailedToInsertDevice = 218, // Failed to insert device
        InvalidSampleFarmRequest = 219, // Farm already exist
        InvalidPushPlatform = 220 , //Invalid push platform
        RegisterPushFail = 221, //Register push Fail
        UnregisterPushFail = 222, //Unregister push Fail

        // Biosecurity
        BfnSystemHasBeenIntegrated = 301, // Biosecurity system has been integrated
        BfnSystemHasBeenDeleted = 302, //Biosecurity system has been deleted
    }
}
