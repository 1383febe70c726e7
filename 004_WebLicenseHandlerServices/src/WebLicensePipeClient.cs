/*
 * Talks to a local WebLicenseServiceApp over a named pipe, one text or JSON message per line.
 * StartAsync connects, starts a background reader loop, and starts two timers: one sends PING
 * periodically, and a one-shot watchdog is pushed back by every PONG. The reader hands each line
 * to DispatchMessage. There, unsolicited pushes raise events or notifiers, and anything else
 * completes the single pendingResponse slot that SendRequestAsync fills, so only one request can
 * be outstanding at a time. All writes share writeLock. Cleanup is reached from Stop, a request
 * timeout or a detected loss; it tears everything down, wakes any waiter with null and lets
 * StartAsync connect again.
 */
using Common.Implementations.License;
using Common.InversionOfControl.Base;
using Common.Interfaces.License;
using Common.Models;
using Domain.License;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace WebLicenseHandler.Services
{
    public class WebLicensePipeClient : IWebLicensePipeClient
    {
        private readonly PipeClientOptions options;
        private NamedPipeClientStream pipe;
        private StreamReader reader;
        private StreamWriter writer;
        private Timer pingTimer;
        private Timer pongWatchdogTimer;
        /// <summary>
        /// Holds the waiter for the next reply. SendRequestAsync sets it by compare-exchange, and
        /// DispatchMessage or Cleanup takes it by Interlocked.Exchange, so exactly one of them
        /// completes it.
        /// </summary>
        private TaskCompletionSource<string> pendingResponse;
        private readonly IUserNotifier userNotifier;
        private readonly ILicenseActivationNotifier licenseActivationNotifier;
        /// <summary>
        /// Stops StartAsync from connecting twice. Cleanup resets it together with IsConnected,
        /// which is what lets a later StartAsync reconnect.
        /// </summary>
        private bool IsInitialized = false;

        public event EventHandler<string> LicenseLost;

        public event EventHandler<string> LicenseBitConsumed;

        public event EventHandler ConnectionLost;

        public bool IsConnected { get; private set; }


        /// <summary>
        /// Serializes StartAsync with Cleanup so a teardown cannot interleave with a half-built
        /// connection.
        /// </summary>
        private readonly SemaphoreSlim connectionLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Requests, the ping timer and Stop all write to the pipe; holding this lock keeps each
        /// line whole. Stop and a failed ping call Cleanup while holding it, so the lock order is
        /// writeLock then connectionLock, and StartAsync never takes writeLock.
        /// </summary>
        private readonly SemaphoreSlim writeLock = new SemaphoreSlim(1, 1);

        public WebLicensePipeClient(IUserNotifier userNotifier, ILicenseActivationNotifier licenseActivationNotifier, PipeClientOptions options)
        {
            this.userNotifier = userNotifier;
            this.licenseActivationNotifier = licenseActivationNotifier;
            // A null options argument falls back to defaults.
            this.options = options ?? new PipeClientOptions();
        }

        public async Task<bool> StartAsync()
        {
            // Unlocked fast path; the check is repeated under the lock because two callers can
            // both pass here.
            if (IsInitialized)
            {
                return true;
            }
            await connectionLock.WaitAsync().ConfigureAwait(false);
            NamedPipeClientStream newPipe = null;

            try
            {
                if (IsInitialized)
                {
                    return true;
                }

                newPipe = new NamedPipeClientStream(
                     ".",
                     options.PipeName,
                     PipeDirection.InOut,
                     PipeOptions.Asynchronous);

                // Connect is blocking with a timeout, so it runs on the thread pool; a timeout
                // throws into the catch below and StartAsync returns false.
                await Task.Run(() => newPipe.Connect(options.ConnectTimeoutMs));

                // Message mode exists only on Windows; elsewhere the server sends bytes, one line
                // per message.
                if (OperatingSystem.IsWindows())
                {
                    newPipe.ReadMode = PipeTransmissionMode.Message;
                }

                // AutoFlush sends each WriteLineAsync at once; without it a request could sit in
                // the buffer while its reply is awaited.
                writer = new StreamWriter(newPipe) { AutoFlush = true };
                reader = new StreamReader(newPipe);
                pipe = newPipe;

                // Must be set before the reader loop starts, because the loop exits immediately
                // while IsConnected is false.
                IsConnected = true;

                _ = Task.Run(() => ReaderLoopAsync());

                pingTimer = new Timer(
                    PingCallback,
                    null,
                    options.PingIntervalMs,
                    options.PingIntervalMs);

                // One-shot: DispatchMessage re-arms it on every PONG, so it fires only when
                // PongWatchdogMs passes without one. With, say, PingIntervalMs 5000 and
                // PongWatchdogMs 15000, about three pings can go unanswered before the link is
                // dropped.
                pongWatchdogTimer = new Timer(
                    OnPongWatchdogFired,
                    null,
                    options.PongWatchdogMs,
                    Timeout.Infinite);

                IoC.Logger.Info($"{this.GetType().Name}.{nameof(StartAsync)}: Connected to WebLicenseServiceApp.");
                IsInitialized = true;
                return true;
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(StartAsync)}: {ex.Message}");
                // IsInitialized stays false, so a later StartAsync call tries again from scratch.
                newPipe?.Dispose();
                return false;
            }
            finally
            {
                connectionLock.Release();
            }
        }

        /// <summary>
        /// Reads one message per line until IsConnected is cleared. It runs on the thread pool, and
        /// handlers that DispatchMessage calls inline run on this thread, so a slow handler delays
        /// every later message, including PONGs.
        /// </summary>
        private async Task ReaderLoopAsync()
        {
            try
            {
                while (IsConnected)
                {
                    var line = await reader
                        .ReadLineAsync()
                        .ConfigureAwait(false);

                    // A null line means the stream ended. The IsConnected check separates a close
                    // by the server from one caused by Stop or Cleanup, and only the former raises
                    // ConnectionLost.
                    if (line == null)
                    {
                        if (IsConnected)
                        {
                            IoC.Logger.Info($"{this.GetType().Name}.{nameof(ReaderLoopAsync)}: Pipe closed by server.");
                            OnConnectionLost();
                        }
                        return;
                    }

                    // Length counts characters. A skipped line never completes the pending
                    // request, which then waits for its timeout or for Cleanup.
                    if (line.Length > options.MaxMessageSize)
                    {
                        IoC.Logger.Error($"{this.GetType().Name}.{nameof(ReaderLoopAsync)}: Oversized message ({line.Length} bytes), dropping.");
                        continue;
                    }

                    DispatchMessage(line);
                }
            }
            catch (ObjectDisposedException) { }
            // A read broken by Stop's own cleanup is the expected close as well.
            catch (Exception ex) when (IsConnected)
            {
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(ReaderLoopAsync)}: {ex.Message}");
                OnConnectionLost();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Checks run in order: plain PONG, plain LOGGED_OUT, then JSON pushes; anything not
        /// consumed as a push completes the pending request. For example, "SUCCESS" fails JSON
        /// parsing and completes a waiting consume request, while
        /// {"responseType":"LICENSE_LOST","data":"X"} raises LicenseLost and leaves the slot
        /// untouched.
        /// </summary>
        private void DispatchMessage(string message)
        {
            if (message == "PONG")
            {
                pongWatchdogTimer?.Change(options.PongWatchdogMs, Timeout.Infinite);
                return;
            }
            else if(message == "LOGGED_OUT")
            {
                // Runs on the thread pool so notifier handlers cannot stall the reader.
                Task.Run(() => OnLogout());

                IoC.Logger.Info($"{this.GetType().Name}.{nameof(DispatchMessage)}: Logged out message received.");
                return;
            }
            else if (TryParseJson(message, out JObject jsonMessage) && jsonMessage.TryGetValue("responseType", out JToken responseType))
            {
                if (responseType.ToString() == "LICENSE_LOST" && jsonMessage.TryGetValue("data", out JToken licenseBitType))
                {
                    IoC.Logger.Info($"{this.GetType().Name}.{nameof(DispatchMessage)}: License lost message received.");
                    var licenseBitTypeString = licenseBitType.ToString();

                    // LicenseLost handlers run on the thread pool, concurrently with further
                    // reads.
                    Task.Run(() => OnLicenseLost(licenseBitTypeString));
                    return;
                }
                else if(responseType.ToString() == "LOGGED_IN" && jsonMessage.TryGetValue("data", out JToken dataTokenUser)) 
                { 
                    // Runs inline on the reader thread. The reply to REQUEST_LOGIN arrives with
                    // responseType SUCCESS and goes through the pending slot instead.
                    ProcessLogin(dataTokenUser);
                    return;
                }
                else if(responseType.ToString() == "LICENSE_BIT_CONSUMED" && jsonMessage.TryGetValue("data", out JToken licenseType))
                {
                    // Raised inline on the reader thread. There is no return here, so the same
                    // message then also completes a pending request if one is waiting.
                    LicenseBitConsumed?.Invoke(this, licenseType.ToString());
                }
            }

            // Taking the waiter and clearing the slot in one step means a racing Cleanup cannot
            // complete it again, and the next SendRequestAsync can register.
            var tcs = Interlocked.Exchange(ref pendingResponse, null);
            if (tcs != null)
            {
                tcs.TrySetResult(message);
                return;
            }

            IoC.Logger.Error($"{this.GetType().Name}.{nameof(DispatchMessage)}: Received message with no pending request: {message}");
        }
        /// <summary>
        /// Returns null when not connected or when Cleanup wakes the waiter. Throws
        /// InvalidOperationException while another request is outstanding and TimeoutException on
        /// timeout; a timeoutMs of -1 waits without limit.
        /// </summary>
        private async Task<string> SendRequestAsync(string request, int timeoutMs)
        {
            if (!IsConnected)
            {
                return null;
            }

            // RunContinuationsAsynchronously keeps the caller's continuation off the reader thread
            // that calls TrySetResult; otherwise caller code would run inside DispatchMessage and
            // hold up reading.
            var tcs = new TaskCompletionSource<string>(
                TaskCreationOptions.RunContinuationsAsynchronously);

            // Registered before writing, so a fast reply cannot arrive while the slot is empty and
            // be logged as unsolicited.
            var previous = Interlocked.CompareExchange(ref pendingResponse, tcs, null);
            if (previous != null)
            {
                throw new InvalidOperationException($"{this.GetType().Name}.{nameof(SendRequestAsync)}: A request is already in flight.");
            }

            await writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                await writer.WriteLineAsync(request).ConfigureAwait(false);
            }
            catch
            {
                // Cleared only if the slot still holds this request, freeing it for the next one.
                Interlocked.CompareExchange(ref pendingResponse, null, tcs);
                throw;
            }
            finally
            {
                writeLock.Release();
            }

            // RequestLoginAsync passes -1. Such a call returns only when a reply arrives or when
            // Cleanup completes it with null.
            if (timeoutMs == -1)
            {
                return await tcs.Task.ConfigureAwait(false);
            }

            var completed = await Task.WhenAny(tcs.Task, Task.Delay(timeoutMs))
                    .ConfigureAwait(false);

            if (completed != tcs.Task)
            {
                // A timeout tears down the whole connection, not just this request, so a late
                // reply cannot be matched to a later request. Cleanup raises no ConnectionLost,
                // and the caller must call StartAsync again.
                Interlocked.CompareExchange(ref pendingResponse, null, tcs);
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(SendRequestAsync)}: Request timed out after {timeoutMs}ms.");
                Cleanup();
                throw new TimeoutException(
                    $"{this.GetType().Name}.{nameof(SendRequestAsync)}: Pipe read timed out after {timeoutMs}ms.");
            }

            return await tcs.Task.ConfigureAwait(false);
        }

        /// <summary>
        /// Outcomes: JSON SUCCESS with data calls ProcessLogin and returns Success. JSON FAILURE
        /// with data "LoginAlreadyInProgress" returns AlreadyInProgress, and plain
        /// "INACCESSIBLE_SYSTEM" returns InaccessibleLicenseSystem. Everything else, null included,
        /// returns Failure. Exceptions are logged and rethrown.
        /// </summary>
        public async Task<Auth0LoginResult> RequestLoginAsync()
        {
            if (!IsConnected)
            {
                return Auth0LoginResult.Failure;
            }

            try
            {
                var response = await SendRequestAsync("REQUEST_LOGIN", -1);

                if (response != null && response.Length > options.MaxMessageSize)
                {
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Oversized response ({response.Length} bytes), dropping.");
                    return Auth0LoginResult.Failure;
                }

                // A null response, from a disconnect while waiting, misses every branch and ends
                // at the unrecognisable case.
                if (response != null && TryParseJson(response, out JObject jsonResponse))
                {
                    if (jsonResponse.TryGetValue("responseType", out JToken responseType))
                    {
                        var responseTypeString = responseType.Value<string>();

                        if (responseTypeString == "SUCCESS" && jsonResponse.TryGetValue("data", out JToken dataTokenUser))
                        {
                            ProcessLogin(dataTokenUser);
                            return Auth0LoginResult.Success;
                        }
                        else if (responseTypeString == "FAILURE" && jsonResponse.TryGetValue("data", out JToken dataTokenString))
                        {
                            if (dataTokenString.ToString() == "LoginAlreadyInProgress")
                            {
                                IoC.Logger.Info($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request is already in progress by another client.");
                                return Auth0LoginResult.AlreadyInProgress;
                            }
                            else
                            {
                                IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request came back with failure.");
                                return Auth0LoginResult.Failure;
                            }
                        }
                    }

                    // Reached by JSON without responseType, with another value, or without data,
                    // for example {"responseType":"SUCCESS"}.
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request came back with malformed JSON.");
                    return Auth0LoginResult.Failure;
                }
                else if (response == "FAILURE")
                {
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request came back with failure.");
                    return Auth0LoginResult.Failure;
                }
                else if (response == "INACCESSIBLE_SYSTEM")
                {
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request failed due to inaccessible system.");
                    return Auth0LoginResult.InaccessibleLicenseSystem;
                }

                IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request came back with unrecognisable response.");
                return Auth0LoginResult.Failure;
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login request resulted in exception: {ex.Message}.");
                throw;
            }
        }

        public async Task<LicenseBitConsumptionResult> ConsumeLicenseBitAsync(LicenseType license)
        {
            if (!IsConnected)
            {
                return LicenseBitConsumptionResult.Failure;
            }

            try
            {
                // Formatting.None keeps the JSON on one line, since each WriteLineAsync call is
                // one message: {"requestType":"CONSUME_LICENSE_BIT","data":"..."}.
                var consumeLicenseBitRequestToLicenseReceiver = 
                    JsonConvert.SerializeObject(new
                    {
                        requestType = "CONSUME_LICENSE_BIT",
                        data = license.GetDescription()
                    }, Newtonsoft.Json.Formatting.None);

                var response = await SendRequestAsync(consumeLicenseBitRequestToLicenseReceiver, options.RequestTimeoutMs);

                if (response != null && response.Length > options.MaxMessageSize)
                {
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(ConsumeLicenseBitAsync)}: Oversized response ({response.Length} bytes), dropping.");
                    return LicenseBitConsumptionResult.Failure;
                }

                if (response != null)
                {
                    // Success is the plain string, not JSON.
                    if (response == "SUCCESS")
                    {
                        IoC.Logger.Info($"{this.GetType().Name}.{nameof(ConsumeLicenseBitAsync)}: Bit consumption request came back with success.");
                        return LicenseBitConsumptionResult.Success;
                    }
                    else if (TryParseJson(response, out JObject jsonResponse))
                    {
                        // Enum.TryParse is case-sensitive here and also accepts numeric strings;
                        // data "Failure" yields LicenseBitConsumptionResult.Failure. Any other
                        // JSON, or an unknown name, falls to Failure below.
                        if (jsonResponse.TryGetValue("responseType", out JToken responseType) && responseType.ToString() == "FAILURE" &&
                            jsonResponse.TryGetValue("data", out JToken dataToken) && Enum.TryParse(dataToken.ToString(), out LicenseBitConsumptionResult result))
                        {
                            IoC.Logger.Info($"{this.GetType().Name}.{nameof(ConsumeLicenseBitAsync)}: Bit consumption request came back with failure of licenseBitConsumptionResult {result}.");
                            return result;
                        }

                        IoC.Logger.Error($"{this.GetType().Name}.{nameof(ConsumeLicenseBitAsync)}: Bit consumption request came back with malformed JSON.");
                        return LicenseBitConsumptionResult.Failure;
                    }
                }

                IoC.Logger.Error($"{this.GetType().Name}.{nameof(ConsumeLicenseBitAsync)}: Consume license bit request came back with unrecognisable response.");
                return LicenseBitConsumptionResult.Failure;
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(ConsumeLicenseBitAsync)}: ConsumeLicenseBit request resulted in exception: {ex.Message}.");
                throw;
            }
        }
        
        /// <summary>
        /// Only the plain reply "DONE" calls OnLogout; any other reply, including null, leaves the
        /// local user and license state unchanged.
        /// </summary>
        public async Task RequestLogoutAsync()
        {
            if (!IsConnected)
            {
                return;
            }

            try
            {
                string response = await SendRequestAsync("REQUEST_LOGOUT", options.RequestTimeoutMs);

                if (response != null && response.Length > options.MaxMessageSize)
                {
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLogoutAsync)}: Oversized response ({response.Length} bytes), dropping.");
                    return;
                }

                if (response != null && response == "DONE")
                {
                    OnLogout();

                    IoC.Logger.Info($"{this.GetType().Name}.{nameof(RequestLogoutAsync)}: Logout successful.");
                }
                else
                {
                    IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLogoutAsync)}: Something went wrong with logout.");
                    return;
                }
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(RequestLogoutAsync)}: Logout resulted in exception: {ex.Message}.");
                throw;
            }
        }

        /// <summary>
        /// Holds writeLock so STOP cannot interleave with a ping. IsConnected is cleared before
        /// writing so the reader loop treats the close that follows as expected and raises no
        /// ConnectionLost. Cleanup runs even if the write fails.
        /// </summary>
        public async Task Stop()
        {
            if (!IsConnected)
            {
                return;
            }

            await writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (IsConnected)
                {
                    try
                    {
                        IsConnected = false;
                        await writer.WriteLineAsync("STOP").ConfigureAwait(false);
                        IoC.Logger.Info($"{this.GetType().Name}.{nameof(Stop)}: STOP sent to WebLicenseServiceApp.");
                    }
                    catch (Exception ex)
                    {
                        IoC.Logger.Error($"{this.GetType().Name}.{nameof(Stop)}: {ex.Message}");
                    }
                    finally
                    {
                        Cleanup();
                    }
                }
            }
            finally
            {
                writeLock.Release();
            }
        }

        /// <summary>
        /// Timer needs a void callback, so every exception must be caught here because none can
        /// reach a caller. Timer callbacks can overlap, and writeLock orders them; IsConnected is
        /// rechecked under the lock because Stop may have run while waiting.
        /// </summary>
        private async void PingCallback(object state)
        {
            if (!IsConnected)
            {
                return;
            }

            await writeLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (IsConnected)
                {
                    await writer.WriteLineAsync("PING").ConfigureAwait(false);
                    IoC.Logger.Info($"{this.GetType().Name}.{nameof(PingCallback)}: PING message sent.");
                }
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"{this.GetType().Name}.{nameof(PingCallback)}: {ex.Message}");
                // Called while holding writeLock; Cleanup then takes connectionLock, the same
                // order Stop uses.
                OnConnectionLost();
            }
            finally
            {
                writeLock.Release();
            }
        }

        /// <summary>
        /// Runs on a timer thread, so ConnectionLost is raised there.
        /// </summary>
        private void OnPongWatchdogFired(object state)
        {
            IoC.Logger.Error($"{this.GetType().Name}: No PONG received within timeout, disconnecting.");
            OnConnectionLost();
        }

        /// <summary>
        /// Tears down first, then raises ConnectionLost with null arguments on whichever thread
        /// detected the loss: the reader loop, the ping callback or the watchdog timer.
        /// </summary>
        private void OnConnectionLost()
        {
            Cleanup();

            ConnectionLost?.Invoke(this, null);
        }

        private void OnLicenseLost(string licenseBitType)
        {
            LicenseLost?.Invoke(this, licenseBitType);
        }

        /// <summary>
        /// Marks the license inactive first, then publishes an empty Auth0User as the current user.
        /// Used for a server-pushed LOGGED_OUT and after a successful RequestLogoutAsync.
        /// </summary>
        private void OnLogout()
        {
            var logoutController = new LicenseActivationEventArgs()
            {
                IsActiveLicense = false,
                IsEducational = false,
                IsViewMode = false
            };

            licenseActivationNotifier.NotifyLicenseChanged(logoutController);

            var logoutUser = new UserInfoEventArgs()
            {
                User = new Auth0User()
            };

            userNotifier.NotifyUserChanged(logoutUser);
        }

        private void ProcessLogin(JToken dataTokenUser)
        {
            // If ToObject throws, the exception ends the reader loop through its catch when called
            // from DispatchMessage, or is logged and rethrown by RequestLoginAsync.
            var loggedInUser = dataTokenUser.ToObject<Auth0User>();

            var loginUser = new UserInfoEventArgs()
            {
                User = loggedInUser
            };

            userNotifier.NotifyUserChanged(loginUser);

            IoC.Logger.Info($"{this.GetType().Name}.{nameof(RequestLoginAsync)}: Login successful.");
        }

        /// <summary>
        /// Waits on connectionLock synchronously, so it blocks while StartAsync is connecting. It
        /// resets both flags, disposes the timers and streams, and wakes any waiter; it raises no
        /// events itself.
        /// </summary>
        private void Cleanup()
        {
            connectionLock.Wait();

            try
            {
                IsInitialized = false;
                IsConnected = false;

                pingTimer?.Dispose();
                pingTimer = null;

                pongWatchdogTimer?.Dispose();
                pongWatchdogTimer = null;

                writer?.Dispose();
                writer = null;

                reader?.Dispose();
                reader = null;

                pipe?.Dispose();
                pipe = null;

                // Completing with null rather than cancelling gives awaiting callers a null
                // response, which the request methods map to failure instead of an exception.
                var tcs = Interlocked.Exchange(ref pendingResponse, null);
                tcs?.TrySetResult(null);
            }
            finally
            {
                connectionLock.Release();
            }
        }

        /// <summary>
        /// Only JsonException counts as "not JSON". Plain tokens such as "SUCCESS", "DONE" or
        /// "FAILURE" land there and return false.
        /// </summary>
        private bool TryParseJson(string json, out JObject result)
        {
            result = null;
            try
            {
                result = JObject.Parse(json);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }
    }
}
