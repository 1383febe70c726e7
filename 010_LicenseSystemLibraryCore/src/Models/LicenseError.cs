/*
 * Carries an error message, empty by default, and an optional numeric error id.
 */
namespace LicenseSystemLibrary.Core.Models;

public class LicenseError
{
    public string Message { get; set; } = "";
    public int? ErrorId { get; set; }
}
