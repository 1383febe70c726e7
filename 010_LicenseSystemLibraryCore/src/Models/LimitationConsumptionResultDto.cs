/*
 * Holds a status code, an optional message and a list of limitation consumptions that starts
 * empty.
 */
using System.Collections.Generic;

namespace LicenseSystemLibrary.Core.Models;

public class LimitationConsumptionResultDto
{
    public int StatusCode { get; set; }
    public string? Message { get; set; }
    public List<LimitationConsumption> LimitationConsumptions { get; set; } = new();
}
