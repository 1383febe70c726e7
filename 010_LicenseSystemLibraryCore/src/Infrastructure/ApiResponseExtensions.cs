using Slascone.Client;

namespace LicenseSystemLibrary.Core.Infrastructure;

/// <summary>
/// Extracts operator-facing error text from Slascone <see cref="ApiResponse{T}"/> objects.
/// </summary>
internal static class ApiResponseExtensions
{
    /// <summary>
    /// Prefers the service error text, then the response message, then the fallback, so the result
    /// is never null.
    /// </summary>
    internal static string GetErrorMessage<T>(this ApiResponse<T> response, string fallback = "An unexpected error occurred.")
        => response.Error?.Message ?? response.Message ?? fallback;

    /// <summary>
    /// Null when the response carries no service error object.
    /// </summary>
    internal static int? GetSlasconeErrorId<T>(this ApiResponse<T> response)
        => response.Error?.Id;

    /// <summary>
    /// Builds a message that distinguishes HTTP status from Slascone API error codes.
    /// </summary>
    internal static string BuildErrorMessage<T>(this ApiResponse<T> response, string operation)
    {
        // HTTP status and service error id are kept apart because the same HTTP code can carry
        // different service errors; for example "Activate failed (HTTP 409, Slascone error 2006):
        // ...".
        var message = response.GetErrorMessage();
        var slasconeId = response.GetSlasconeErrorId();
        return slasconeId.HasValue
            ? $"{operation} failed (HTTP {response.StatusCode}, Slascone error {slasconeId}): {message}"
            : $"{operation} failed (HTTP {response.StatusCode}): {message}";
    }
}
