/*
 * Converts exceptions raised by license operations into one of two result shapes: a LicenseResult
 * carrying a LicenseStatus, or an ExceptionResultDto carrying an HTTP-style status code.
 * ToExceptionResult first asks IsTransient whether the failure was a connection or timeout problem
 * and, if so, returns the caller's offline fallback or a fixed 500 result. Other exceptions are
 * matched by type, and the private helpers copy the message and Slascone error id into the result.
 * Anything unrecognised becomes an Unknown or 500 result.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using LicenseSystemLibrary.Core.Models;
using Microsoft.Extensions.Logging;

namespace LicenseSystemLibrary.Core.Services
{
    public static class LicenseExceptionHandler
    {
        /// <summary>
        /// Switch arms are tried top to bottom, and every specific exception here is passed as a
        /// LicenseSystemException, so the base LicenseSystemException arm must stay after them;
        /// moved earlier, it would take their cases.
        /// </summary>
        public static LicenseResult ToLicenseResult(Exception ex)
            => ex switch
            {
                AvailableLicenseNotFoundException e => NoSeats(e),
                AllowedSessionsReachedException e => NoSeats(e),
                LicenseNotActiveException e => Expired(e),
                LicenseEntitlementsNotFoundException e => UnknownDomain(e),
                LicensesNotFoundException e => UnknownDomain(e),
                LicenseSystemException e => UnknownDomain(e),
                _ => UnexpectedLicenseResult(ex)
            };

        public static ExceptionResultDto ToExceptionResult(Exception ex, ExceptionResultDto? offlineFallback = null)
        {
            // Transient failures are handled before the type switch, so a transient exception
            // never gets a domain status code from the mapping below.
            if (IsTransient(ex))
            {
                // A supplied fallback is returned as is, with no status or message of its own
                // added.
                if (offlineFallback != null) return offlineFallback;

                var msg = $"Failed to connect to license system servers and could not verify offline license: {ex.Message}";
                return new() { StatusCode = 500, Message = msg, Error = new LicenseError { Message = msg } };
            }

            return ex switch
            {
                LicenseEntitlementsNotFoundException e => DomainResult(404, e),
                AvailableLicenseNotFoundException e => DomainResult(409, e),
                LicensesNotFoundException e => DomainResult(e.HttpStatusCode ?? 404, e),
                LicenseNotActiveException e => DomainResult(500, e),
                LicenseInfrastructureException e => DomainResult(503, e),
                AllowedSessionsReachedException e => DomainResult(403, e),
                ConsumptionHeartbeatException e => DomainResult(409, e),
                SessionNotOpenedException e => DomainResult(403, e),
                InvalidSoftwareVersionException e => DomainResult(409, e),
                LicenseSystemException e => DomainResult(500, e),
                _ => UnexpectedExceptionResult(ex),
            };
        }

        /// <summary>
        /// A TaskCanceledException counts only when its inner exception is a TimeoutException; a
        /// plain cancellation is not transient and falls through to the 500 default arm.
        /// </summary>
        public static bool IsTransient(Exception ex)
            => ex is TransientApiResponseException
            || ex is TimeoutException
            || ex is HttpRequestException
            || ex is System.Net.Sockets.SocketException
            || (ex is TaskCanceledException && ex.InnerException is TimeoutException);

        private static LicenseResult NoSeats(LicenseSystemException e)
            => new() { Status = LicenseStatus.NoSeatsAvailable, Message = e.Message, Error = new LicenseError { ErrorId = e.SlasconeErrorId, Message = e.Message } };

        private static LicenseResult Expired(LicenseSystemException e)
            => new() { Status = LicenseStatus.Expired, Message = e.Message, Error = new LicenseError { ErrorId = e.SlasconeErrorId, Message = e.Message } };

        private static LicenseResult UnknownDomain(LicenseSystemException e)
            => new() { Status = LicenseStatus.Unknown, Message = e.Message, Error = new LicenseError { ErrorId = e.SlasconeErrorId, Message = e.Message } };

        private static LicenseResult UnexpectedLicenseResult(Exception ex)
            => new() { Status = LicenseStatus.Unknown, Message = ex.Message, Error = new LicenseError { Message = ex.Message } };

        private static ExceptionResultDto DomainResult(int statusCode, LicenseSystemException e)
            => new() { StatusCode = statusCode, Message = e.Message, Error = new LicenseError { ErrorId = e.SlasconeErrorId, Message = e.Message } };

        private static ExceptionResultDto UnexpectedExceptionResult(Exception ex)
            => new() { StatusCode = 500, Message = ex.Message ?? "An unexpected error occurred.", Error = new LicenseError { Message = ex.Message ?? "An unexpected error occurred." } };
    }
}
