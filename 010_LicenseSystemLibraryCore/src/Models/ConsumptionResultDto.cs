/*
 * Holds a status code, an optional message and a consumption record that starts as an empty
 * instance.
 */
using Slascone.Client;

namespace LicenseSystemLibrary.Core.Models;

public class ConsumptionResultDto
{
    public int StatusCode { get; set; }
    public string? Message { get; set; }
    public ConsumptionDto Consumption { get; set; } = new ConsumptionDto();
}
