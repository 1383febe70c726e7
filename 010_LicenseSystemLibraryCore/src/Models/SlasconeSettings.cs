/*
 * Settings for the licensing client, checked by data-annotation validation wherever that
 * validation is run.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LicenseSystemLibrary.Core.Models;

public class SlasconeSettings
{
    /// <summary>
    /// Url validation needs a well-formed absolute URL, and Required rejects the default empty
    /// string.
    /// </summary>
    [Url]
    [Required]
    public string ApiBaseUrl { get; set; } = "";

    /// <summary>
    /// Required cannot reject a non-nullable Guid, so Guid.Empty still passes validation.
    /// </summary>
    [Required]
    public Guid IsvId { get; set; }

    [Required]
    public Guid ProductId { get; set; }

    /// <summary>
    /// Required treats the default empty string as missing, so validation fails until a key is set.
    /// </summary>
    [Required]
    public string ProvisioningKey { get; set; } = "";

    public string? AppDataFolder { get; set; }

    public string? LicenseFileName { get; set; }

    public string? ActivationFileName { get; set; }

    public string SignaturePubKeyPem { get; set; } = "";

    public string Modulus { get; set; } = "";

    public string Exponent { get; set; } = "";

    /// <summary>
    /// All timing values below are whole minutes, and no validation attributes apply to them.
    /// </summary>
    public int SessionLengthMinutes { get; set; } = 6;
    public int SessionRefreshMinutes { get; set; } = 2;
    public int CacheDurationMinutes { get; set; } = 5;
    public int CacheDurationClientMinutes { get; set; } = 10;
    public int CacheDurationHeartbeatMinutes { get; set; } = 5;
}
