/*
 * Keeps the two background triggers for sending statistics: handlers on process exit and on
 * application domain unload, and a thread that sends on a timer. Registering and disabling use
 * separate locks for hooks and timer, and each register call first checks its static field, so
 * repeated registration adds nothing. Disabling detaches the handlers, interrupts the timer thread
 * and clears the fields, so that a later register starts over.
 */
using System;
using System.Security;
using System.Threading;
using iText.Commons;
using Microsoft.Extensions.Logging;

namespace iText.Licensing.Base.Statistics {
/// <summary>Detection/processing mechanisms of statistics info.</summary>
internal sealed class StatisticsEventHandlerUtil {
    private static volatile EventHandler processExitHandler = null;
    private static volatile EventHandler domainUnloadHandler = null;
    private static volatile Thread scheduledTask = null;
    private static readonly Object SHUTDOWN_HOOK_LOCK = new Object();
    private static readonly Object SCHEDULED_TASK_LOCK = new Object();

    private StatisticsEventHandlerUtil() {
    }

    internal static void RegisterProcessAllShutdownHook() {
        lock (SHUTDOWN_HOOK_LOCK) {
            // The same delegate instance is kept in the field so that it can later be removed with
            // -=; a newly built lambda would not match it.
            if (processExitHandler == null) {
                processExitHandler = (s, e) => StatisticsEventSender.SendStatisticsOnExit();
                try {
                    AppDomain.CurrentDomain.ProcessExit += processExitHandler;
                }
                catch (System.Security.SecurityException) {
                    ITextLogManager.GetLogger(typeof(StatisticsEventHandlerUtil)).LogError("Unable to register statistics event handler shutdown hook because of security reasons.");
                    ;
                    processExitHandler = null;
                }
                catch (Exception) {
                }
            }
            // Has its own field and try block, so a failure on the exit handler does not stop this
            // one from being attached.
            if (domainUnloadHandler == null) {
                domainUnloadHandler = (s, e) => StatisticsEventSender.SendStatisticsOnExit();
                try {
                    AppDomain.CurrentDomain.DomainUnload += domainUnloadHandler;
                }
                catch (System.Security.SecurityException) {
                    ITextLogManager.GetLogger(typeof(StatisticsEventHandlerUtil)).LogError("Unable to register statistics event handler shutdown hook because of security reasons.");
                    ;
                    domainUnloadHandler = null;
                }
                catch (Exception) {
                    return;
                }
            }
        }
    }

    internal static void DisableShutdownHooks() {
        lock (SHUTDOWN_HOOK_LOCK) {
            if (processExitHandler != null) {
                try {
                    AppDomain.CurrentDomain.ProcessExit -= processExitHandler;
                }
                catch (System.Security.SecurityException) {
                    ITextLogManager.GetLogger(typeof(StatisticsEventHandlerUtil)).LogError("Unable to unregister statistics event handler shutdown hook because of security permissions.");
                    ;
                }
                catch (Exception) {
                }
                finally {
                    // Fields are cleared in finally whether or not removal succeeded, so the next
                    // Register attaches a fresh handler.
                    processExitHandler = null;
                }
            }
            if (domainUnloadHandler != null) {
                try {
                    AppDomain.CurrentDomain.DomainUnload -= domainUnloadHandler;
                }
                catch (System.Security.SecurityException) {
                    ITextLogManager.GetLogger(typeof(StatisticsEventHandlerUtil)).LogError("Unable to unregister statistics event handler shutdown hook because of security permissions.");
                    ;
                }
                catch (Exception) {
                }
                finally {
                    domainUnloadHandler = null;
                }
            }
        }
    }

    internal static void RegisterTimedProcessing() {
        lock (SCHEDULED_TASK_LOCK) {
            if (scheduledTask != null) {
                return;
            }
            // Each round sleeps for the sender's current wait time, read anew so that backoff
            // changes take effect, then starts a send on a separate non-background thread, so a
            // send in progress does not stop the process from waiting for it at exit.
            scheduledTask = new Thread(() => {
                while (true) {
                    try {
                        Thread.Sleep((int)StatisticsEventSender.GetWaitTime().GetTime());
                        StatisticsEventSender.TrySendStatisticsAsync(false);
                    }
                    catch (ThreadInterruptedException) {
                        break;
                    }
                    catch (Exception exc) {
                        ITextLogManager.GetLogger(typeof(StatisticsEventHandlerUtil)).LogError("Unexpected exception encountered in service thread. Shutting it down.", exc);
                        break;
                    }
                }
            });
            // Background, so this thread on its own never keeps the process alive.
            scheduledTask.IsBackground = true;
            scheduledTask.Start();
        }
    }

    internal static void DisableTimedProcessing() {
        lock (SCHEDULED_TASK_LOCK) {
            if (scheduledTask != null) {
                try {
                    scheduledTask.Interrupt();
                }
                catch (System.Security.SecurityException) {
                    ITextLogManager.GetLogger(typeof(StatisticsEventHandlerUtil)).LogError("Unable to interrupt a thread.");
                    ;
                }
                finally {
                    // The field is cleared even if interrupting failed, so a later register starts
                    // a new thread.
                    scheduledTask = null;
                }
            }
        }
    }
}
}
