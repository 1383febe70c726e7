/*
 * Defines the exception types the license services throw, all but one sharing an abstract base
 * that carries an optional HTTP status code and service error id. Each subclass has two
 * constructors. The message-only one leaves both values null. The other always sets a status code
 * and optionally an error id. In the services shown, non-200 heartbeat responses become
 * LicenseNotActiveException and failed or limit-reached consumptions become
 * ConsumptionHeartbeatException. TransientApiResponseException stands apart from the base type.
 */
using System;

namespace LicenseSystemLibrary.Core;

/// <summary>
/// Base type for the slascone client library exceptions. Lets callers distinguish
/// service-reported failures (with parsed status code and error id) from network or
/// environment failures while still catching them via a single type.
/// </summary>
public abstract class LicenseSystemException : Exception
{
    /// <summary>HTTP status code returned by the service. <c>null</c> when the failure
    /// did not originate from a Slascone API response (e.g. DNS, offline, timeout).</summary>
    public int? HttpStatusCode { get; }

    /// <summary>Slascone service error id extracted from the response, if any.</summary>
    public int? SlasconeErrorId { get; }

    /// <summary>
    /// Leaves HttpStatusCode and SlasconeErrorId null. Every subclass's message-only constructor
    /// routes here, so a null status code marks an exception that was not built from a service
    /// response.
    /// </summary>
    protected LicenseSystemException(string message) : base(message)
    {
    }

    protected LicenseSystemException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message)
    {
        // The parameter is a non-nullable int, so any exception built through this constructor
        // reports a status code, even when no error id was parsed.
        HttpStatusCode = httpStatusCode;
        SlasconeErrorId = slasconeErrorId;
    }
}

public class AvailableLicenseNotFoundException : LicenseSystemException
{
    public AvailableLicenseNotFoundException(string message) : base(message)
    {
    }

    public AvailableLicenseNotFoundException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

public class LicensesNotFoundException : LicenseSystemException
{
    public LicensesNotFoundException(string message) : base(message)
    {
    }

    public LicensesNotFoundException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

/// <summary>
/// Thrown by HeartbeatManagerBase.AddHeartbeat for any non-200 heartbeat response, whatever the
/// underlying cause.
/// </summary>
public class LicenseNotActiveException : LicenseSystemException
{
    public LicenseNotActiveException(string message) : base(message)
    {
    }

    public LicenseNotActiveException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

public class LicenseEntitlementsNotFoundException : LicenseSystemException
{
    public LicenseEntitlementsNotFoundException(string message) : base(message)
    {
    }

    public LicenseEntitlementsNotFoundException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

public class SessionNotOpenedException : LicenseSystemException
{
    public SessionNotOpenedException(string message) : base(message)
    {
    }


    public SessionNotOpenedException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

public class AllowedSessionsReachedException : LicenseSystemException
{
    public AllowedSessionsReachedException(string message) : base(message)
    {
    }

    public AllowedSessionsReachedException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

/// <summary>
/// Thrown by HeartbeatManagerBase for non-200 consumption responses, for empty results, and for
/// limit-reached results. Limit-reached results are given a status without an error id.
/// </summary>
public class ConsumptionHeartbeatException : LicenseSystemException
{

    public ConsumptionHeartbeatException(string message) : base(message)
    {
    }

    public ConsumptionHeartbeatException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

public class InvalidSoftwareVersionException : LicenseSystemException
{
    public InvalidSoftwareVersionException(string message) : base(message)
    {
    }

    public InvalidSoftwareVersionException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}

/// <summary>
/// Derives directly from Exception, so a catch on LicenseSystemException does not catch it, and it
/// carries no status code or error id.
/// </summary>
public class TransientApiResponseException : Exception
{
    public TransientApiResponseException(string message) : base(message)
    {
    }
}

/// <summary>
/// Follows the same two-constructor pattern: message-only for failures with no service response,
/// and status plus optional error id otherwise.
/// </summary>
public class LicenseInfrastructureException : LicenseSystemException
{
    public LicenseInfrastructureException(string message) : base(message)
    {
    }

    public LicenseInfrastructureException(string message, int httpStatusCode, int? slasconeErrorId = null)
        : base(message, httpStatusCode, slasconeErrorId)
    {
    }
}
