/*
 * Tracks whether the app still holds its license and gates feature consumption on that state. A
 * timer started by InitHeartbeat fires every Interval. Each tick refreshes limitations through the
 * license service and sets State to Running or NoLicenseTemporary; a second failed check in a row
 * raises LicenseLost and kicks clients. ConsumeLimitation checks locally first and, in
 * NoLicenseTemporary, runs one heartbeat before consuming remotely. Ticks and consumptions take
 * the same one-slot semaphore, so they never run at once; CheckLimitation reads State without it.
 */
using Common.InversionOfControl.Base;
using Domain.License;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    // Options for the persistent background heartbeat timer.
    public sealed class HeartbeatOptions
    {
        /// <summary>
        /// Used as both the due time and the period, so the first heartbeat comes one interval
        /// (five minutes by default) after InitHeartbeat, not immediately.
        /// </summary>
        public TimeSpan Interval { get; set; } = TimeSpan.FromMinutes(5);
    }

    public class LicenseBitConsumptionManager : ILicenseBitConsumptionManager
    {
        private Timer? slasconeHeartbeatTimer;
        private readonly ILicenseService licenseService;
        private readonly IAuth auth;
        private readonly HeartbeatOptions options;

        public event EventHandler<string>? LicenseLost;

        /// <summary>
        /// Holds the enum's default value until InitHeartbeat sets it. Only Running and
        /// NoLicenseTemporary let consumption and heartbeats proceed.
        /// </summary>
        public LicenserState State { get; private set; }

        // Serialise heartbeat ticks and per-call limitation consumption, so that concurrent
        // callers (background timer firing while a caller is awaiting ConsumeLimitation, or two
        // overlapping heartbeat ticks) cannot interleave and observe a transient state.
        private readonly SemaphoreSlim limitationsGate = new(1, 1);


        // A more general version would allow multiple host functionality to register different licenses for that functionality.
        // E.g. clientLicensLostHandlers[licenseName].
        // Not needed for now.
        private Dictionary<string, LicenseLostHandler> clientLicenseLostHandlers = new Dictionary<string, LicenseLostHandler>();

        public LicenseBitConsumptionManager(ILicenseService licenseService, IAuth auth, HeartbeatOptions options)
        {
            this.licenseService = licenseService;
            this.auth = auth;
            // A null options argument falls back to the five-minute default.
            this.options = options ?? new HeartbeatOptions();
        }

        // Starts a background timer for periodic heartbeats.
        public async Task<bool> InitHeartbeat()
        {
            // Once Exited is set, calling InitHeartbeat again does not restart the timer, since no
            // other path leaves Exited.
            if (State == LicenserState.Exited)
            {
                IoC.Logger.Error($"LicenseBitConsumptionManager.Init: LicenseManager has exited");
                return false;
            }

            try
            {
                // Timer callbacks run on thread-pool threads and can overlap one another; the
                // semaphore in SendHeartbeat is what serialises the ticks.
                slasconeHeartbeatTimer = new Timer(HeartbeatTimerCallback, null, options.Interval, options.Interval);

                State = LicenserState.Running;
                IoC.Logger.Info($"LicenseBitConsumptionManager.Init: Process started.");
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"LicenseBitConsumptionManager.Init: Exception during login: {ex.Message}");
                slasconeHeartbeatTimer?.Dispose();
                slasconeHeartbeatTimer = null;
                State = LicenserState.Exited;
            }

            return true;
        }

        public async Task<LicenseBitConsumptionResult> ConsumeLimitation(string limitationName)
        {
            // WaitAsync has no timeout, so a consumption waits behind any heartbeat holding the
            // gate, including that heartbeat's network call.
            await limitationsGate.WaitAsync();
            try
            {
                // Only Running and NoLicenseTemporary accept consumption; any other state gives
                // Failure without calling the service.
                if (State != LicenserState.Running && State != LicenserState.NoLicenseTemporary)
                {
                    return LicenseBitConsumptionResult.Failure;
                }

                // A limitation already available locally succeeds with no remote call, even in
                // NoLicenseTemporary.
                if (CheckLimitation(limitationName))
                {
                    return LicenseBitConsumptionResult.Success;
                }

                if (State == LicenserState.NoLicenseTemporary)
                {
                    // In NoLicenseTemporary a heartbeat is retried on the spot. If the refresh now
                    // succeeds, State becomes Running and consumption proceeds; otherwise the
                    // check below returns Failure.
                    await HeartbeatCore();
                }

                if (State != LicenserState.Running)
                {
                    return LicenseBitConsumptionResult.Failure;
                }

                return await licenseService.ConsumeLimitationAsync(limitationName);
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"LicenseManager.ConsumeLimitations: Exception during consumption: {ex.Message}");
                return LicenseBitConsumptionResult.Failure;
            }
            finally
            {
                limitationsGate.Release();
            }
        }

        /// <summary>
        /// Reads State and queries the service without the gate. ConsumeLimitation calls it inside
        /// the gate, and outside callers can call it directly.
        /// </summary>
        public bool CheckLimitation(string limitationName)
        {
            if (State != LicenserState.Running && State != LicenserState.NoLicenseTemporary)
            {
                return false;
            }

            return licenseService.CheckLimitation(limitationName);
        }


        /// <summary>
        /// Handlers run before the rollback. An exception from any handler skips the remaining
        /// handlers and the rollback, and is only logged.
        /// </summary>
        public void KickAllClients()
        {
            if (State == LicenserState.Exited)
            {
                return;
            }

            try
            {
                foreach (LicenseLostHandler clientLicenseLostHandler in clientLicenseLostHandlers.Values)
                {
                    clientLicenseLostHandler();
                }

                IoC.Logger.Info("LicenseBitConsumptionManager.KickAllClients: attempting kicking all.");
                licenseService.RollbackAllConsumptionHeartbeats();
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"LicenseBitConsumptionManager.KickAllClients: Exception while kicking clients: {ex.Message}");
            }
        }

        private async Task HeartbeatCore()
        {
            bool isAllStillValid = false;
            try
            {
                // Any exception counts as a failed check, so this method only ever sets Running or
                // NoLicenseTemporary, never Exited.
                isAllStillValid = await CheckAllConsumptionsAsync();
                IoC.Logger.Info($"LicenseBitConsumptionManager.HeartbeatCore: Heartbeat consumptions alive: {isAllStillValid.ToString()}");
            }
            catch (Exception ex)
            {
                IoC.Logger.Error($"LicenseBitConsumptionManager.HeartbeatCore: Exception during heartbeat: {ex.Message}");
                isAllStillValid = false;
            }

            State = isAllStillValid ? LicenserState.Running : LicenserState.NoLicenseTemporary;
        }

        private async Task<bool> CheckAllConsumptionsAsync()
        {
            return await licenseService.RefreshLimitationsAsync();
        }

        private void HeartbeatTimerCallback(object? state)
        {
            // Run on a background thread so the timer callback itself returns quickly,
            // preventing timer drift caused by network I/O on the timer thread.
            _ = Task.Run(async () =>
            {
                try
                {
                    // Errors are caught here because nothing else awaits the discarded task.
                    await SendHeartbeat().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    IoC.Logger.Error($"LicenseManager.HeartbeatTimerCallback: Exception: {ex.Message}");
                }
            });
        }


        // Sends a heartbeat without consuming a limitation.
        private async Task SendHeartbeat()
        {
            await limitationsGate.WaitAsync();
            try
            {
                if (State != LicenserState.Running && State != LicenserState.NoLicenseTemporary)
                {
                    return;
                }

                LicenserState previousState = State;
                await HeartbeatCore();

                // LicenseLost fires only after two failed checks in a row. For example, Running
                // followed by a failed tick quietly gives NoLicenseTemporary, and a second failure
                // raises the event. A success in between resets the state to Running. A failed
                // retry inside ConsumeLimitation also counts as the first failure.
                if (previousState != LicenserState.Running && State != LicenserState.Running)
                {
                    // Declared nullable, and passed to the event handlers as is.
                    string? limitationName = auth.GetConsumedLimitationName();
                    this.LicenseLost?.Invoke(this, limitationName);
                    // Runs while the gate is still held, so no consumption or tick can start until
                    // the handlers and the rollback finish.
                    KickAllClients();
                }
            }
            finally
            {
                limitationsGate.Release();
            }
        }

    }
}
