/*
 * Lists license states. Unknown is zero, so it is the default for any unset value.
 */
namespace LicenseSystemLibrary.Core.Models;

public enum LicenseStatus
{
    Unknown = 0,
    Valid = 1,
    Expired = 2,
    NoSeatsAvailable = 3,
    SessionLost = 4,
    NetworkUnavailable = 5,
    OfflineFallback = 6,
    Invalid = 7,
    Error = 8
}
