/*
 * Starts a windowless WPF process that hosts the license named-pipe server. OnStartup runs in a
 * fixed order: it binds the file-locations singleton and stores the log path on it, sets up a
 * log4net rolling file appender, binds the logger, and registers the license, authorization and
 * HTTP services in the shared Ninject kernel. Only after that does it resolve the pipe server and
 * run it on its own thread. The app stays up until Shutdown is called explicitly, and OnExit only
 * logs a message before the base shutdown.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Windows;
using Autofac;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Implementations;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Newtonsoft.Json;
using Ninject;
using WebLicenseHandler.Models;
using WebLicenseHandler.Services;
using WebLicenseServiceApp.Services;
using ILogger = Common.InversionOfControl.ILogger;
using Log = Common.Implementations.Log;

namespace WebLicenseServiceApp
{
    public partial class App : Application
    
    {
        /// <summary>
        /// Keeps the pipe server resolved at startup referenced for the life of the app.
        /// </summary>
        private IWebLicensePipeServer? _pipeServer;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Keep the app alive with no visible windows
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // Expands %USERPROFILE% once, so the file-locations object and the log4net appender
            // both get the same absolute path.
            var loggerPath = Environment.ExpandEnvironmentVariables(
                "%USERPROFILE%\\Documents\\Pribedex\\PREFAB\\WebLicenseServiceLogger.log");

            // Bound first so that the LoggerPath set just below lands on the one shared instance
            // every later resolution returns.
            IoC.Kernel.Bind<IDefaultFileLocations>()
               .To<WebLicenseServiceFileLocations>()
               .InSingletonScope();

            IoC.Get<IDefaultFileLocations>().LoggerPath = loggerPath;

            // The appender is attached here, before the first log call in OnStartup.
            ConfigureLog4Net(loggerPath);

            IoC.Kernel.Bind<ILogger>()
               .To<Log>()
               .InSingletonScope();

            // All bindings must exist before the pipe server is resolved below, because Ninject
            // builds dependencies at resolution time.
            SetupIoC();

            IoC.Logger.Info("WebLicenseServiceApp starting...", "D:\\work\\b44961f3e91cc6dc\\WelveTia\\License\\WebLicenseServiceApp\\App.xaml.cs", "OnStartup", 48);

            _pipeServer = IoC.Get<IWebLicensePipeServer>();
            // Run executes on a dedicated thread so that OnStartup can return and the WPF
            // dispatcher keeps working; IsBackground lets the process end at shutdown even while
            // Run is still going.
            var pipeThread = new Thread(() => _pipeServer!.Run())
            {
                IsBackground = true,
                Name = "PipeServerThread"
            };
            pipeThread.Start();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The null-conditional call skips logging if IoC.Logger is null at exit.
            IoC.Logger?.Info("WebLicenseServiceApp exiting.", "D:\\work\\b44961f3e91cc6dc\\WelveTia\\License\\WebLicenseServiceApp\\App.xaml.cs", "OnExit", 64);
            base.OnExit(e);
        }

        #region Configure

        private static void ConfigureLog4Net(string logFilePath)
        {
            try
            {
                // Creates the log folder before the appender opens the file; a null directory name
                // skips this step.
                var logDir = Path.GetDirectoryName(logFilePath);
                if (logDir != null && !Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository();

                var layout = new log4net.Layout.PatternLayout
                {
                    ConversionPattern = "%date [%thread] %-5level %logger - %message%newline"
                };
                layout.ActivateOptions();

                // Rolls by size: once the active file passes 10MB it gets a numeric suffix, and a
                // new file starts under the same name because StaticLogFileName is set. With 5
                // backups, disk use stays near 6 × 10MB = 60MB.
                var appender = new log4net.Appender.RollingFileAppender
                {
                    File = logFilePath,
                    AppendToFile = true,
                    RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Size,
                    MaxSizeRollBackups = 5,
                    MaximumFileSize = "10MB",
                    StaticLogFileName = true,
                    Layout = layout
                };
                appender.ActivateOptions();

                hierarchy.Root.AddAppender(appender);
                // The Debug threshold on the root passes every Debug-and-above event to the
                // appender. Setting Configured marks the repository as set up in code.
                hierarchy.Root.Level = log4net.Core.Level.Debug;
                hierarchy.Configured = true;

                // Bind log4net.ILog for services that require it.
                IoC.Kernel.Bind<log4net.ILog>()
                   .ToMethod(_ => log4net.LogManager.GetLogger(typeof(App)))
                   .InSingletonScope();
            }
            catch (Exception)
            {
            }
        }

        private static void SetupIoC()
        {
            IoC.Kernel.Bind<IAuth>()
               .To<Auth>()
               .InSingletonScope();
            IoC.Kernel.Bind<IAuthorizationClientService>()
               .To<Auth0ClientService>()
               .InSingletonScope();
            IoC.Kernel.Bind<IAuthorizationManager>()
               .To<AuthorizationManager>()
               .InSingletonScope();
            // No scope is given, so Ninject creates a new RefreshTokenStorage on each resolution,
            // each one pointed at the roaming application-data folder.
            IoC.Kernel.Bind<IRefreshTokenStorage>()
               .To<RefreshTokenStorage>()
               .WithConstructorArgument("filePath",
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                        + "\\PribeDex\\PREFAB");

            // An empty Autofac container is built and bound as a constant, so every ILifetimeScope
            // request gets this same instance.
            var container = new ContainerBuilder().Build();
            IoC.Kernel.Bind<ILifetimeScope>()
               .ToConstant(container);

            // Left in Ninject's default transient scope, unlike the singleton license service
            // below.
            IoC.Kernel.Bind<ILicenseInitializerService>()
               .To<LicenseInitializerService>();
            IoC.Kernel.Bind<ILicenseService>()
               .To<LicenseService>()
               .InSingletonScope();

            IoC.Kernel.Bind<HeartbeatOptions>()
               .ToSelf()
               .InSingletonScope();

            IoC.Kernel.Bind<ILicenseBitConsumptionManager>()
               .To<LicenseBitConsumptionManager>()
               .InSingletonScope();

            // Named HttpClient registrations for the LSSS backend and the portal-data-service
            // organization endpoint. Each gets its own base address, timeout and Accept header.
            var lsssBaseAddress = IoC.Get<PribedexPortalSettings>().Audience;
            // Audience is read once at registration and captured by the factory. The client is
            // created lazily on first request, and new Uri throws at that point if the value is
            // not a valid absolute URI.
            IoC.Kernel.Bind<HttpClient>()
               .ToMethod(context =>
                {
                    var client = new HttpClient
                    {
                        BaseAddress = new Uri(lsssBaseAddress),
                        Timeout = TimeSpan.FromSeconds(30)
                    };
                    client.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));
                    return client;
                })
               .InSingletonScope()
               .Named("LsssHttpClient");

            // Portal-data-service base URL from the portalDataBaseUrl app setting,
            // with a development fallback.
            var organizationBaseAddress = ConfigurationManager.AppSettings["portalDataBaseUrl"];
            // A null setting and an empty setting both fall back to the development address.
            if (organizationBaseAddress.IsNullOrEmpty())
            {
                organizationBaseAddress = "https://portal-data-service-dev.example/";
            }
            // Built the same way as the client above; the names keep the two singletons apart for
            // the constructor arguments below.
            IoC.Kernel.Bind<HttpClient>()
               .ToMethod(context =>
                {
                    var client = new HttpClient
                    {
                        BaseAddress = new Uri(organizationBaseAddress),
                        Timeout = TimeSpan.FromSeconds(30)
                    };
                    client.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));
                    return client;
                })
               .InSingletonScope()
               .Named("OrganizationHttpClient");

            // The httpClient constructor parameter is filled with the named singleton, so every
            // LsssService shares one client.
            IoC.Kernel.Bind<ILsssService>()
               .To<LsssService>()
               .WithConstructorArgument("httpClient", ctx => ctx.Kernel.Get<HttpClient>("LsssHttpClient"));

            // OrganizationApiService gets the organization client the same way.
            IoC.Kernel.Bind<IOrganizationApiService>()
               .To<OrganizationApiService>()
               .WithConstructorArgument("httpClient", ctx => ctx.Kernel.Get<HttpClient>("OrganizationHttpClient"));

            // WPF service lifetime.
            IoC.Kernel.Bind<IServiceLifetime>()
               .To<WpfServiceLifetime>()
               .InSingletonScope();

            // Named-pipe server.
            IoC.Kernel.Bind<IWebLicensePipeServer>()
               .To<WebLicensePipeServer>()
               .InSingletonScope();

        }

        #endregion
    }
}
