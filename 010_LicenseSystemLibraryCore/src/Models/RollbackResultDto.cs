/*
 * Reports a rollback's status code, optional message, optional error and the resulting
 * consumption, if any.
 */
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public class RollbackResultDto
{
    public ConsumptionDto? Consumption { get; set; }
    public int StatusCode { get; set; }
    public string? Message { get; set; }
    public LicenseError? Error { get; set; }
}
