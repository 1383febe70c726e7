/*
 * Collects a status code, an optional message and the raw consumption API responses, starting as
 * an empty array rather than null.
 */
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public class RollbackConsumptionHeartbeatsByUserResultDto
{
    public int StatusCode { get; set; }
    public string? Message { get; set; }
    public ApiResponse<ConsumptionDto>[] ConsumptionResponses { get; set; } = System.Array.Empty<ApiResponse<ConsumptionDto>>();

}
