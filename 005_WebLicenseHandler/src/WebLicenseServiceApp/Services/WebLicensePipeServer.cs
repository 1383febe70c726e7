/*
 * Runs a license service over a named pipe that many local clients can use at once. An accept loop
 * hands each connected client to a thread-pool handler. The handler reads newline-terminated
 * messages: the plain commands PING, STOP, REQUEST_LOGIN and REQUEST_LOGOUT, or a JSON object
 * whose requestType asks to consume a license bit. Login, logout and consumption run as background
 * tasks that answer the requesting client and broadcast the outcome to the other clients through a
 * shared writer registry. Each client has its own semaphore, and every write to that client takes
 * it, so replies and broadcasts never interleave on one stream. Run must be called to start
 * serving, and Stop or the last client leaving shuts the service down.
 */
using Auth0.OidcClient;
using Common.InversionOfControl.Base;
using Domain.License;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ILogger = Common.InversionOfControl.ILogger;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using WebLicenseHandler.Models;
using WebLicenseHandler.Services;

namespace WebLicenseServiceApp.Services
{
    /// <summary>
    /// Holds the accept loop, the count of connected clients, and the registry of client writers
    /// used for broadcasts.
    /// </summary>
    public class WebLicensePipeServer : IWebLicensePipeServer
    {
        /// <summary>
        /// Used when the constructor gets no pipe name, so clients must connect with this same name
        /// unless another is passed.
        /// </summary>
        public const string DefaultPipeName = "WebLicenseServicePipe";
        /// <summary>
        /// Compared with message.Length, which counts the characters of the decoded line. A longer
        /// line is skipped with no reply and reading goes on.
        /// </summary>
        private const int MaxMessageSize = 8192;

        private readonly ILogger logger;
        private readonly IAuthorizationManager authorizationManager;
        private readonly IAuth auth;
        private readonly ILicenseBitConsumptionManager licenseBitConsumptionManager;
        private readonly IServiceLifetime serviceLifetime;

        /// <summary>
        /// Cancelled by Stop. Its wait handle wakes the accept loop's WaitAny, so cancelling ends a
        /// wait for a connection that is still pending.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Holds the writer of every client currently being served. Handler threads add and remove
        /// entries while broadcasts copy the list, so every access takes activeWritersLock.
        /// </summary>
        private readonly List<ClientWriter> activeWriters = new List<ClientWriter>();
        private readonly object activeWritersLock = new object();

        /// <summary>
        /// Incremented on the accept thread and decremented in each handler's finally, both through
        /// Interlocked. When it reaches zero, OnStop ends the service.
        /// </summary>
        private int connectedClients = 0;
        private readonly string pipeName;

        // single login attempt flag
        private bool loginInProgress = false;

        /// <summary>
        /// The license-lost subscription is made here rather than in Run, so the event is wired up
        /// as soon as the object exists. With no clients connected, the broadcast writes nothing.
        /// </summary>
        public WebLicensePipeServer(
            ILogger logger,
            IAuthorizationManager authorizationManager,
            IAuth auth,
            ILicenseBitConsumptionManager licenseBitConsumptionManager,
            IServiceLifetime serviceLifetime,
            string pipeName = DefaultPipeName)
        {
            this.logger = logger;
            this.authorizationManager = authorizationManager;
            this.auth = auth;
            this.licenseBitConsumptionManager = licenseBitConsumptionManager;
            this.serviceLifetime = serviceLifetime;
            this.pipeName = pipeName;
            licenseBitConsumptionManager.LicenseLost += OnLicenseLost;
        }

        /// <summary>
        /// Blocks the calling thread until the accept loop ends.
        /// </summary>
        public void Run()
        {
            // If another instance already holds the single-instance guard, Run returns at once
            // without creating any pipe.
            if (!serviceLifetime.TryAcquireSingleInstance())
            {
                logger.Info("WebLicenseServiceApp: another instance is already running. Exiting.");
                return;
            }

            // Logs any exception that escapes anywhere in the process, for example from
            // thread-pool work. The runtime still terminates the process after this event.
            AppDomain.CurrentDomain.UnhandledException += (s, e) => logger.Error($"Unhandled exception: {e.ExceptionObject}");

            try
            {
                // The loop normally ends with a break once cancellation is seen.
                // OperationCanceledException is caught in case cancellation surfaces as an
                // exception instead.
                RunPipeServer(_cts.Token);
            }
            catch (OperationCanceledException)
            {
                logger.Error("WebLicenseServiceApp: shutting down.");
            }
            catch (Exception ex)
            {
                // Any other failure of the accept loop ends the whole process with exit code 1.
                logger.Error($"WebLicenseServiceApp fatal error: {ex}");
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Cancelling wakes the accept loop so Run returns, and OnStop kicks the clients and shuts
        /// down the service lifetime. Cancel throws ObjectDisposedException on a disposed source,
        /// and that case is ignored.
        /// </summary>
        public void Stop()
        {
            try
            {
                _cts.Cancel();
                OnStop();
            }
            catch (ObjectDisposedException) { }
        }

        // ----------------------------------------------------------------
        // Core: Pipe server loop
        // ----------------------------------------------------------------

        private void RunPipeServer(CancellationToken cancellationToken)
        {
            // Each pass creates a new server instance, because one instance serves exactly one
            // client. MaxAllowedServerInstances lets these instances coexist, so a new client can
            // connect while earlier ones are still being served.
            while (!cancellationToken.IsCancellationRequested)
            {
                NamedPipeServerStream pipe;
                if (OperatingSystem.IsWindows())
                {
                    // The only access rule allows the account running the service, so other
                    // Windows accounts get no access to the pipe.
                    PipeSecurity security = new PipeSecurity();
                    security.AddAccessRule(new PipeAccessRule(
                        WindowsIdentity.GetCurrent().User,
                        PipeAccessRights.FullControl,
                        AccessControlType.Allow));

                    // Message transmission mode is used here. The in and out buffer sizes of 0
                    // leave the buffer sizing to the system.
                    pipe = NamedPipeServerStreamAcl.Create(
                        pipeName,
                        PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances,
                        PipeTransmissionMode.Message,
                        PipeOptions.Asynchronous,
                        0, 0, security);
                }
                else
                {
                    // Elsewhere a pipe has no Windows ACL and no message mode; each message is one
                    // line either way.
                    pipe = new NamedPipeServerStream(
                        pipeName,
                        PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous);
                }

                // Waiting through BeginWaitForConnection and WaitAny, instead of a blocking
                // WaitForConnection, lets a cancellation interrupt the wait.
                var iar = pipe.BeginWaitForConnection(null, null);
                WaitHandle.WaitAny(new[] { iar.AsyncWaitHandle, cancellationToken.WaitHandle });
                logger.Info("WebLicenseServiceApp: pipe created. Listening on pipe.");

                // On cancellation, disposing the pipe abandons the pending connection wait before
                // the loop exits.
                if (cancellationToken.IsCancellationRequested)
                {
                    pipe.Dispose();
                    break;
                }

                try
                {
                    // If the client vanished before the connection completed, this throws
                    // IOException. That instance is disposed and the loop creates a fresh one.
                    pipe.EndWaitForConnection(iar);
                }
                catch (IOException)
                {
                    pipe.Dispose();
                    continue;
                }
                // The count is taken here, before hand-off, so that each handler's decrement in
                // its finally pairs with exactly one increment.
                Interlocked.Increment(ref connectedClients);
                logger.Info($"New client connected to WebLicenseServiceApp. Number of clients now: {connectedClients}");

                // The pipe now belongs to HandleClient, which disposes it. Because HandleClient is
                // async void, the work item returns at its first await.
                ThreadPool.QueueUserWorkItem(_ => HandleClient(pipe));
            }
        }

        // ----------------------------------------------------------------
        // Client handler
        // ----------------------------------------------------------------

        private async void HandleClient(NamedPipeServerStream pipe)
        {
            // One semaphore with capacity 1 per client. The read loop, the background handlers and
            // broadcasts from other clients all take it before writing, so only one line is
            // written to this client at a time.
            SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
            try
            {
                // The nested usings dispose the writer, then the reader, then the pipe, once the
                // handler leaves this block.
                using (pipe)
                using (StreamReader reader = new StreamReader(pipe))
                using (StreamWriter writer = new StreamWriter(pipe) { AutoFlush = true })
                {
                    // Registering the writer lets broadcasts from other clients' handlers reach
                    // this client.
                    ClientWriter clientWriter = new ClientWriter { Writer = writer, Semaphore = semaphore };
                    // Login, logout and consumption are not awaited by the loop, so it keeps
                    // reading and answering PING while they run. Their tasks are collected here so
                    // the finally can wait for them before the writer is disposed.
                    List<Task> pendingResponses = new List<Task>();

                    lock (activeWritersLock)
                        activeWriters.Add(clientWriter);

                    try
                    {
                        string message;
                        while (true)
                        {
                            // Each read races a new 60-second delay, so any line resets the timer.
                            // For example, a client that pings every 30 seconds stays connected,
                            // while one that is silent for 60 seconds is dropped.
                            Task<string> readTask = reader.ReadLineAsync();
                            Task first = await Task.WhenAny(readTask, Task.Delay(60_000));
                            if (first != readTask)
                            {
                                logger.Error("WebLicenseServiceApp.HandleClient: Client idle timeout, disconnecting.");
                                break;
                            }

                            message = await readTask;
                            // ReadLineAsync returns null at end of stream, which happens when the
                            // client closed its end.
                            if (message == null)
                            {
                                logger.Info("WebLicenseServiceApp.HandleClient received: null which means pipe was closed from the client side.");
                                break;
                            }

                            // For example, a 9000-character line exceeds the 8192 limit, so it
                            // gets no reply and the next line is read.
                            if (message.Length > MaxMessageSize)
                            {
                                logger.Error($"WebLicenseServiceApp.HandleClient: Oversized message ({message.Length} bytes), dropping.");
                                continue;
                            }

                            // Health check
                            if (message == "PING")
                            {
                                // The semaphore is taken even for PONG, because a background
                                // handler or a broadcast may be writing to this client at the same
                                // moment.
                                await semaphore.WaitAsync();
                                try
                                {
                                    await writer.WriteLineAsync("PONG");
                                    IoC.Logger.Info("WebLicenseServiceApp.HandleClient: PONG message sent.");
                                }
                                finally
                                {
                                    semaphore.Release();
                                }
                                continue;
                            }

                            // STOP ends only this client's session. If it was the last client, the
                            // decrement in the finally still shuts the service down.
                            if (message == "STOP")
                            {
                                logger.Info("WebLicenseServiceApp.HandleClient received: stop request");
                                break;
                            }

                            if (message == "REQUEST_LOGIN")
                            {
                                logger.Info("WebLicenseServiceApp.HandleClient received: login request");
                                // The flag is shared by all clients, so a login started by any
                                // client makes this request fail at once with
                                // {"responseType":"FAILURE","data":"LoginAlreadyInProgress"}.
                                if (loginInProgress)
                                {
                                    await WriteResponseAsync(writer, semaphore, CreateResponse("FAILURE", "LoginAlreadyInProgress"));
                                    continue;
                                }
                                pendingResponses.Add(HandleLoginAsync(writer, semaphore));
                                continue;
                            }

                            if (message == "REQUEST_LOGOUT")
                            {
                                logger.Info("WebLicenseServiceApp.HandleClient received: logout request");
                                pendingResponses.Add(HandleLogoutAsync(writer, semaphore));
                                continue;
                            }

                            // Parse json
                            if (TryParseJson(message, out JObject parsed))
                            {
                                // The header is read from the "requestType" field the client
                                // writes; a missing field gives null, which falls through to the
                                // unknown-command reply.
                                string command = parsed["requestType"]?.ToString();

                                // The request must look like
                                // {"requestType":"CONSUME_LICENSE_BIT","data":...}. The data field
                                // is checked in the handler.
                                if (command == "CONSUME_LICENSE_BIT")
                                {
                                    logger.Info("WebLicenseServiceApp.HandleClient received: consume license bit request");
                                    pendingResponses.Add(HandleConsumeLicenseBitAsync(parsed, writer, semaphore));
                                    continue;
                                }

                                else
                                {
                                    logger.Error($"WebLicenseServiceApp.HandleConsumeLicenseBitAsync: Unknown command header: {command}");
                                    // After this reply, the return leaves the handler, which ends
                                    // the client's session. The finally blocks still wait for
                                    // pending tasks, unregister the writer and decrement the
                                    // count.
                                    await WriteResponseAsync(writer, semaphore, CreateResponse("FAILURE", "UnknownCommand"));
                                    return;
                                }
                            }
                            else
                            {
                                // Text that is neither a known command nor parseable JSON gets an
                                // UnknownCommand failure, and reading continues.
                                logger.Error("WebLicenseServiceApp.HandleClient: Malformed message, could not parse JSON.");
                                WriteResponseAsync(writer, semaphore, CreateResponse("FAILURE", "UnknownCommand"));
                            }
                        }
                    }
                    catch (Exception innerEx)
                    {
                        // An exception inside the loop is only logged, and the session then ends
                        // through the finally.
                        logger.Error("WebLicenseServiceApp.HandleClient exception was throw: " + innerEx.Message);
                    }
                    finally
                    {
                        // ensure pending responses are flushed before context is destroyed
                        if (pendingResponses.Count > 0)
                            try { await Task.WhenAll(pendingResponses); } catch { }
                        // The writer is removed only after pending tasks finish, so broadcasts can
                        // still reach this client until just before its writer is disposed.
                        lock (activeWritersLock)
                            activeWriters.Remove(clientWriter);
                    }
                }
            }
            catch (IOException)
            {
                // A broken connection surfaces here as an IOException from the pipe or its
                // streams.
                logger.Info("WebLicenseServiceApp: client disconnected.");
            }
            catch (Exception ex)
            {
                logger.Error($"WebLicenseServiceApp: error handling client: { ex.Message}");
            }
            finally
            {
                // For example, with two clients connected, the first to leave brings the count to
                // 1 and nothing stops. When the second leaves, the count is 0 and OnStop shuts the
                // service down.
                int remaining = Interlocked.Decrement(ref connectedClients);
                logger.Info($"WebLicenseServiceApp: client disconnected. Remaining clients: {remaining}");

                if (remaining == 0)
                    OnStop();
            }
        }

        // ----------------------------------------------------------------
        // Message handlers
        // ----------------------------------------------------------------

        private async Task HandleLoginAsync(StreamWriter writer, SemaphoreSlim semaphore)
        {
            // An existing session is reused. Otherwise the login runs, the requester gets the
            // result, and on success the other clients are told and the heartbeat starts.
            try
            {
                // An already logged-in user is returned straight away, with no login attempt and
                // no broadcast to the other clients.
                if (auth.User != null && auth.User.LoggedIn)
                {
                    await semaphore.WaitAsync();
                    try
                    {
                        logger.Info("WebLicenseServiceApp.HandleLoginAsync: user already logged in.");
                        await writer.WriteLineAsync(CreateResponse("SUCCESS", auth.User));
                        return;
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }
                
                // The flag is set before the login is awaited, so REQUEST_LOGIN from any client
                // meanwhile is refused.
                loginInProgress = true;
                // The flag is cleared even if LoginAsync throws.
                Auth0LoginResult loginResult;
                try
                {
                    loginResult = await authorizationManager.LoginAsync();
                }
                finally
                {
                    loginInProgress = false;
                }

                // The requester's reply is written before the broadcast, and the broadcast
                // excludes the requester's writer, so no client gets the login news twice.
                if (loginResult == Auth0LoginResult.Success)
                {
                    await semaphore.WaitAsync();
                    try
                    {
                        logger.Info("WebLicenseServiceApp.HandleLoginAsync: login successful.");
                        await writer.WriteLineAsync(CreateResponse("SUCCESS", auth.User));
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                   
                    await BroadcastAsync(CreateResponse("LOGGED_IN", auth.User), writer);
                    logger.Info("WebLicenseServiceApp.HandleLoginAsync: Broadcast message sent to client.");
                    // The heartbeat starts only after a successful login, once all clients have
                    // been told.
                    await licenseBitConsumptionManager.InitHeartbeat();
                }
                else if (loginResult == Auth0LoginResult.InaccessibleLicenseSystem)
                {
                    logger.Info("WebLicenseServiceApp.HandleLoginAsync: login failed, inaccessible system.");
                    await semaphore.WaitAsync();
                    try
                    {
                        // This reply and the generic failure below are bare strings, not JSON
                        // objects.
                        await writer.WriteLineAsync("INACCESSIBLE_SYSTEM");
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }
                else
                {
                    logger.Info("WebLicenseServiceApp.HandleLoginAsync: login failed");

                    await semaphore.WaitAsync();
                    try
                    {
                        await writer.WriteLineAsync("FAILURE");
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // Reached when the writer was disposed before the reply could be written.
                logger.Info("WebLicenseServiceApp.HandleLoginAsync: client disconnected before login response could be sent.");
            }
            catch (Exception ex)
            {
                logger.Error("WebLicenseServiceApp.HandleLoginAsync: " + ex.Message);
            }
        }

        /// <summary>
        /// Logs out, kicks all license clients, replies DONE to the requester, then sends
        /// LOGGED_OUT to every other client. Unlike login, there is no in-progress flag, so logouts
        /// from several clients can overlap.
        /// </summary>
        private async Task HandleLogoutAsync(StreamWriter writer, SemaphoreSlim semaphore)
        {
            try
            {
                // If logout throws, the catch only logs the error, and the requester gets no DONE.
                await authorizationManager.LogoutAsync();
                licenseBitConsumptionManager.KickAllClients();
                await semaphore.WaitAsync();
                try
                {
                    await writer.WriteLineAsync("DONE");
                    logger.Info("WebLicenseServiceApp.HandleLogoutAsync: DONE message sent to client.");
                }
                finally
                {
                    semaphore.Release();
                }

                await BroadcastAsync("LOGGED_OUT", writer);
                logger.Info("WebLicenseServiceApp.HandleLogoutAsync: Broadcast message sent to client.");
            }
            catch (Exception ex)
            {
                logger.Error("WebLicenseServiceApp.HandleLogoutAsync: " + ex.Message);
            }
        }

        /// <summary>
        /// The data field must be non-empty and must resolve to a known LicenseType. Otherwise the
        /// client gets an UnknownCommand failure and nothing is consumed.
        /// </summary>
        private async Task HandleConsumeLicenseBitAsync(JObject parsed, StreamWriter writer, SemaphoreSlim semaphore)
        {
            try
            {
                string licenseBitTypeStr = parsed["data"]?.ToString() ?? string.Empty;
                if (string.IsNullOrEmpty(licenseBitTypeStr))
                {
                    await WriteResponseAsync(writer, semaphore, CreateResponse("FAILURE", "UnknownCommand"));
                    return;
                }

                // An unrecognised description comes back as LicenseType.Unknown, the default
                // passed in, which the next check rejects.
                var licenseBitType = licenseBitTypeStr.ParseFromDescription(LicenseType.Unknown);
                if (licenseBitType == LicenseType.Unknown)
                {
                    await WriteResponseAsync(writer, semaphore, CreateResponse("FAILURE", "UnknownCommand"));
                    return;
                }

                // The manager is given GetDescription of the parsed type, not the raw string the
                // client sent.
                LicenseBitConsumptionResult result = await licenseBitConsumptionManager.ConsumeLimitation(licenseBitType.GetDescription());
                if (result == LicenseBitConsumptionResult.Success)
                {
                    logger.Info("WebLicenseServiceApp.HandleConsumeLicenseBitAsync: consuming " +
                        $"license bit of type {licenseBitTypeStr} successful.");

                    await semaphore.WaitAsync();
                    try
                    {
                        await writer.WriteLineAsync("SUCCESS");
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                    // Other clients receive the string exactly as the requesting client sent it.
                    await BroadcastAsync(CreateResponse("LICENSE_BIT_CONSUMED", licenseBitTypeStr), writer);
                    logger.Info("WebLicenseServiceApp.HandleConsumeLicenseBitAsync: Broadcast message sent to client.");
                }
                else
                {
                    logger.Info("WebLicenseServiceApp.HandleConsumeLicenseBitAsync: consuming " +
                        $"license bit of type {licenseBitTypeStr} failed.");

                    await semaphore.WaitAsync();
                    try
                    {
                        // The failure reply carries the manager's result value as its data, so the
                        // client can tell why consumption failed.
                        await writer.WriteLineAsync(CreateResponse("FAILURE", result));
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                logger.Info("WebLicenseServiceApp.HandleConsumeLicenseBitAsync: client disconnected before response could be sent.");
            }
            catch (Exception ex)
            {
                logger.Error("WebLicenseServiceApp.HandleConsumeLicenseBitAsync exception: " + ex.Message);
            }
        }

        /// <summary>
        /// A write failure is logged and not rethrown, so callers carry on as if the reply went
        /// out.
        /// </summary>
        private async Task WriteResponseAsync(StreamWriter writer, SemaphoreSlim semaphore, string response)
        {
            await semaphore.WaitAsync();
            try
            {
                await writer.WriteLineAsync(response);
            }
            catch (Exception ex)
            {
                logger.Error("WebLicenseServiceApp.WriteResponseAsync: " + ex.Message);
            }
            finally
            {
                semaphore.Release();
            }
        }
        // ----------------------------------------------------------------
        // Broadcast helpers
        // ----------------------------------------------------------------
        private async Task BroadcastAsync(string message, StreamWriter excludeWriter)
        {
            // The list is copied under the lock and written to outside it, because the writes
            // await and a lock cannot be held across an await.
            List<ClientWriter> writersSnapshot;
            lock (activeWritersLock)
            {
                writersSnapshot = new List<ClientWriter>(activeWriters);
            }
            // Clients are written to one after another, so a client that is slow to take its
            // semaphore delays the clients after it.
            foreach (var cw in writersSnapshot)
            {
                // Writers are matched by reference. A null excludeWriter matches no writer, so
                // every client receives the message.
                if (cw.Writer != excludeWriter)
                {
                    await cw.Semaphore.WaitAsync();
                    try
                    {
                        await cw.Writer.WriteLineAsync(message);
                    }
                    catch (Exception) 
                    {
                        // One failed client is logged and skipped, and the broadcast continues to
                        // the rest.
                        logger.Error("WebLicenseServiceApp: broadcast write failed."); 
                    }
                    finally
                    {
                        cw.Semaphore.Release();
                    }
                }
            }
        }

        // ----------------------------------------------------------------
        // Licence lost handler
        // Broadcasts LICENSE_LOST to all connected clients.
        // ----------------------------------------------------------------

        private async void OnLicenseLost(object sender, string message)
        {
            try
            {
                // Passing null as the excluded writer sends the message to every connected client.
                await BroadcastAsync(CreateResponse("LICENSE_LOST", message), null);
                logger.Info("WebLicenseServiceApp.OnLicenseLost: Broadcast message sent to client.");
            }
            catch (Exception ex)
            {
                logger.Error("WebLicensePipeServer.OnLicenseLost exception was thrown: " + ex.Message);
            }
        }


        // ----------------------------------------------------------------
        // Utility
        // ----------------------------------------------------------------

        private string CreateResponse(string responseType, object data)
        {
            // Structured replies are JSON objects with responseType and data, the keys the client
            // reads, while some replies such as PONG, DONE and SUCCESS are sent as bare strings.
            return JsonConvert.SerializeObject(new { responseType = responseType, data = data });
        }

        /// <summary>
        /// Any JsonException counts as not JSON. That includes valid JSON that is not an object,
        /// such as [1] or 42, because JObject.Parse rejects them.
        /// </summary>
        private bool TryParseJson(string json, out JObject result)
        {
            result = null;
            try { result = JObject.Parse(json); return true; }
            catch (JsonException) { return false; }
        }

        /// <summary>
        /// Called by Stop and whenever the client count drops to zero. It kicks license clients
        /// before shutting down the service lifetime.
        /// </summary>
        private void OnStop()
        {
            logger.Info("WebLicenseServiceApp: no clients remaining, shutting down.");
            licenseBitConsumptionManager.KickAllClients();
            serviceLifetime.Shutdown();
        }       

        /// <summary>
        /// Pairs a client's writer with its semaphore, so a broadcasting handler uses the same lock
        /// as the handler that owns the client.
        /// </summary>
        private class ClientWriter
        {
            public StreamWriter Writer;
            public SemaphoreSlim Semaphore;
        }
    }
}
