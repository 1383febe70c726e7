/*
 * Records a consumed limitation's id, name and transaction id, each of which may be absent.
 */
using System;

namespace LicenseSystemLibrary.Core.Models;

public class LimitationConsumption
{
    public Guid? LimitationId { get; set; }
    public string? LimitationName { get; set; }
    public Guid? CurrentUserTransactionId { get; set; }
}
