/*
 * Enforces one running instance across sessions through a Global-prefixed named mutex held by this
 * object until disposal, and shuts down the WPF application on its dispatcher thread.
 */
using System;
using System.Threading;
using System.Windows;

namespace WebLicenseServiceApp.Services
{
    public sealed class WpfServiceLifetime : IServiceLifetime, IDisposable
    {
        private const string InstanceMutexName = @"Global\WEB_LICENSE_SERVICE_INSTANCE";

        private Mutex instanceMutex;

        public bool TryAcquireSingleInstance()
        {
            bool createdNew;
            // Initial ownership goes to the creator, so createdNew is false when another process
            // already holds the name.
            instanceMutex = new Mutex(true, InstanceMutexName, out createdNew);
            if (!createdNew)
            {
                // Releasing the losing handle leaves Dispose nothing to release.
                instanceMutex.Dispose();
                instanceMutex = null;
            }

            return createdNew;
        }

        public void Shutdown()
        {
            Application app = Application.Current;
            if (app == null)
            {
                return;
            }

            // Invoke runs the shutdown on the UI thread, so any thread may call this, and it
            // blocks until done.
            app.Dispatcher.Invoke(delegate
            {
                app.Shutdown();
            });
        }

        public void Dispose()
        {
            if (instanceMutex != null)
            {
                instanceMutex.Dispose();
                instanceMutex = null;
            }
        }
    }
}
