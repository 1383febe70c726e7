/*
 * Describes one limitation check: the ids of the limitation and its transaction, its name, its
 * edition name and whether it succeeded.
 */
using System;

namespace LicenseSystemLibrary.Core.Models;

public class LimitationResult
{
    public Guid LimitationId { get; set; }
    public Guid CurrentUserTransactionId { get; set; }
    public string LimitationName { get; set; } = "";
    public bool Success { get; set; }
    public string EditionName { get; set; } = "";
}
