/*
 * Runs an asynchronous operation with a five-second timeout per attempt and up to two retries,
 * three attempts in all, with jittered exponential backoff between them. An attempt is retried
 * when it times out, when its result carries a transient HTTP status in a StatusCode property, or
 * when it throws an exception judged transient by its status, type or message text. Status codes
 * are read by reflection, so any result or exception type with a StatusCode property takes part.
 * When timeouts are exhausted or the caller cancels, the method returns a synthetic status-500
 * response built by reflection for T instead of throwing, if T allows it.
 */
using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using LicenseSystemLibrary.Core;
using LicenseSystemLibrary.Core.Infrastructure;
using Microsoft.Extensions.Logging;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// Minimal helper that adds bounded retries and timeouts for client-side license operations.
    /// </summary>
    public static class ResilienceHelper
    {
        private const int MaxRetryAttempts = 2;
        private const int InitialDelayMs = 100;
        private const int TimeoutSeconds = 5;

        /// <summary>
        /// Each loop pass is one attempt, counted from 0. The catch blocks either return, let the
        /// exception escape by not matching, or fall through to the delay and the next pass.
        /// </summary>
        public static async Task<T> ExecuteWithRetryAsync<T>(
            Func<CancellationToken, Task<T>> operation,
            CancellationToken cancellationToken = default,
            ILogger logger = null)
        {
            int attempt = 0;

            while (true)
            {
                // New token sources are created on each pass so the five-second limit restarts;
                // using disposes them at the end of the pass.
                using var timeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(TimeoutSeconds));
                using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutCts.Token);

                try
                {
                    // An already canceled caller token skips the operation and goes straight to
                    // the cancellation catch.
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var operationTask = operation(linkedCts.Token).ConfigureAwait(false);
                    var result = await operationTask;
                    // If the timeout fired while the operation finished without observing its
                    // token, the result is discarded and the attempt counts as a timeout.
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // A transient result is turned into an exception so it shares the retry path.
                    // On the last attempt no catch matches, so TransientApiResponseException
                    // reaches the caller.
                    if (IsTransientResult(result))
                    {
                        var statusCode = GetStatusCode(result);
                        throw new TransientApiResponseException($"API returned a transient status code: {statusCode}");
                    }

                    return result;
                }
                catch (OperationCanceledException) when (timeoutCts.IsCancellationRequested && !cancellationToken.IsCancellationRequested)
                {
                    // A timeout on the third attempt returns an error response with status 500
                    // rather than throwing, provided T can be built.
                    if (attempt >= MaxRetryAttempts)
                    {
                        var timeoutMessage = $"The operation timed out after {TimeoutSeconds} seconds.";
                        logger?.LogWarning("Operation timed out after {TimeoutSeconds}s, no more retries", TimeoutSeconds);
                        return CreateErrorResponse<T>(timeoutMessage, 500, new TimeoutException(timeoutMessage));
                    }

                    logger?.LogDebug("Operation timed out, will retry (attempt {Attempt})", attempt + 1);
                }
                catch (OperationCanceledException ex)
                {
                    // Reached on caller cancellation, or when the operation raises a cancellation
                    // of its own without the timeout firing; neither case is retried.
                    return CreateErrorResponse<T>("The operation was canceled.", 500, ex);
                }
                catch (TransientApiResponseException) when (attempt < MaxRetryAttempts)
                {
                    // Transient state - retry
                }
                catch (Exception ex) when (attempt < MaxRetryAttempts && ShouldRetry(ex))
                {
                    // Network/transient error - retry
                }

                var delay = CalculateDelayWithJitter(attempt);
                logger?.LogDebug("Retry attempt {Attempt}/{Max} after {Delay}ms", attempt + 1, MaxRetryAttempts, delay.TotalMilliseconds);
                // The wait observes only the caller's token, so a cancellation during the delay
                // throws out of the method instead of producing an error response.
                await Task.Delay(delay, cancellationToken).ConfigureAwait(false);
                attempt++;
            }
        }

        public static Task<T> ExecuteWithRetryAsync<T>(
            Func<Task<T>> operation,
            ILogger logger = null)
        {
            // The wrapped operation cannot see the per-attempt token, so a slow call runs to
            // completion and its timeout is detected only by the check after it returns.
            return ExecuteWithRetryAsync(async _ => await operation().ConfigureAwait(false), CancellationToken.None, logger);
        }

        private static bool IsTransientResult(object result)
        {
            // Null results are returned as they are and never retried.
            if (result == null) return false;
            var statusCode = GetStatusCode(result);
            return statusCode.HasValue && IsTransientStatusCode(statusCode.Value);
        }

        private static int? GetStatusCode(object obj)
        {
            // Any object with a property named StatusCode qualifies, including exception types.
            // Enums are converted to their numeric value; strings are parsed from their text.
            var statusCodeProperty = obj?.GetType().GetProperty("StatusCode");
            if (statusCodeProperty == null) return null;

            // A property that exists but holds null, such as an unset nullable status, yields null
            // here.
            var value = statusCodeProperty.GetValue(obj);
            if (value is int intValue)
            {
                return intValue;
            }

            if (value is Enum enumValue)
            {
                return Convert.ToInt32(enumValue);
            }

            if (value != null && int.TryParse(value.ToString(), out var statusCode))
            {
                return statusCode;
            }

            return null;
        }

        private static bool IsTransientStatusCode(int statusCode)
        {
            return statusCode == 500 || statusCode == 502 || statusCode == 503 || statusCode == 504 ||
                   statusCode == 408 || statusCode == 429; // Internal Server Error, Bad Gateway, Service Unavailable, Gateway Timeout, Request Timeout, Too Many Requests
        }

        private static bool ShouldRetry(Exception exception)
        {
            // A status code on the exception decides the outcome alone. When the property is
            // present but null, the type and message checks below apply instead.
            var statusCode = GetStatusCode(exception);
            if (statusCode.HasValue)
            {
                return IsTransientStatusCode(statusCode.Value);
            }

            // Message matching is by substring, so for example any HttpRequestException message
            // containing "refused" or "connection" is retried. A TaskCanceledException counts only
            // when it wraps a TimeoutException, and other types are judged by their inner
            // exception, recursively down the chain.
            return exception switch
            {
                HttpRequestException httpException =>
                    httpException.Message?.ToLowerInvariant().Contains("500") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("502") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("503") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("504") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("408") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("429") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("timeout") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("connection") == true ||
                    httpException.Message?.ToLowerInvariant().Contains("refused") == true,
                TimeoutException => true,
                TaskCanceledException taskException => taskException.InnerException is TimeoutException,
                SocketException => true,
                _ => exception.InnerException != null && ShouldRetry(exception.InnerException)
            };
        }

        /// <summary>
        /// Creates an error response object for any type T using reflection to set the StatusCode and Message properties.
        /// This works for the actual response types like ApiResponse&lt;T&gt;.
        /// </summary>
        /// <typeparam name="T">The response type</typeparam>
        /// <param name="message">Error message</param>
        /// <param name="statusCode">HTTP status code</param>
        /// <param name="fallbackException">Exception to throw if we cannot create a response object</param>
        /// <returns>Error response object of type T</returns>
        private static T CreateErrorResponse<T>(string message, int statusCode, Exception fallbackException)
        {
            try
            {
                // T needs a public parameterless constructor; any failure from here on is
                // swallowed and the fallback exception is thrown instead.
                var response = Activator.CreateInstance<T>();
                if (response != null)
                {
                    var responseType = typeof(T);

                    var statusCodeProperty = responseType.GetProperty("StatusCode");
                    if (statusCodeProperty != null && statusCodeProperty.CanWrite)
                    {
                        // StatusCode must be writable and typed int or int?, otherwise no response
                        // is produced. Message is optional and is set only when it is a writable
                        // string.
                        if (statusCodeProperty.PropertyType == typeof(int) || statusCodeProperty.PropertyType == typeof(int?))
                        {
                            statusCodeProperty.SetValue(response, statusCode);

                            var messageProperty = responseType.GetProperty("Message");
                            if (messageProperty != null && messageProperty.CanWrite && messageProperty.PropertyType == typeof(string))
                            {
                                messageProperty.SetValue(response, message);
                            }

                            return response;
                        }
                    }
                }
            }
            catch
            {
            }

            // Reached when T cannot be created or has no suitable StatusCode property.
            throw fallbackException;
        }

        /// <summary>
        /// Calculates a delay with jitter (±25% randomization) to prevent thundering herd issues.
        /// </summary>
        /// <param name="attempt">The current retry attempt number (0-based)</param>
        /// <returns>The delay with jitter applied</returns>
        private static TimeSpan CalculateDelayWithJitter(int attempt)
        {
            // Calculate exponential backoff: (2^n) * InitialDelayMs
            var baseDelayMs = InitialDelayMs * Math.Pow(2, attempt);

            // Add jitter: ±25% of the base delay
            var jitterRange = baseDelayMs * 0.25; // 25% jitter
            var jitter = (RandomHelper.NextDouble() * 2 - 1) * jitterRange; // Random value between -jitterRange and +jitterRange

            // Example: attempt 0 gives a delay of 75 to 125 ms and attempt 1 gives 150 to 250 ms.
            // No delay follows the final attempt, because it either returns or throws.
            var finalDelayMs = Math.Max(0, baseDelayMs + jitter);

            return TimeSpan.FromMilliseconds(finalDelayMs);
        }
    }
}
