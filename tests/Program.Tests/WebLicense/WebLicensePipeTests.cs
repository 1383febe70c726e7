using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Common.InversionOfControl.Base;
using Domain.License;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject;
using Program.Tests.Start;
using WebLicenseHandler.Models;
using WebLicenseHandler.Services;
using WebLicenseServiceApp.Services;
using Common.Services.Settings;
using PREFAB;
using Xunit;

namespace Program.Tests.WebLicense
{
    /// <summary>
    /// The licence service's pipe server, wired as its App.SetupIoC wires it, with the
    /// refusing sign-in and Slascone stand-ins behind it, and the main program's pipe client and
    /// web licence system meeting it over a real named pipe.
    /// </summary>
    [Collection("IoC")]
    public class WebLicensePipeTests
    {
        /// <summary>
        /// Stands in for WpfServiceLifetime, whose Shutdown needs the WPF application.
        /// </summary>
        private class TestServiceLifetime : IServiceLifetime
        {
            public readonly ManualResetEventSlim ShutDown = new ManualResetEventSlim();

            public bool TryAcquireSingleInstance() => true;

            public void Shutdown() => ShutDown.Set();
        }

        /// <summary>
        /// Answers the no-licence retry dialog in place of the user: declines.
        /// </summary>
        private class DecliningNoLicenseService : INoLicenseService
        {
            public readonly List<LicenseBitConsumptionResult> Prompts = new List<LicenseBitConsumptionResult>();

            public bool PromptUser(LicenseBitConsumptionResult result, List<LicenseType> licenseTypes, bool isImport)
            {
                Prompts.Add(result);
                return false;
            }

            public void ShowAlreadyLoggedInMessage()
            {
            }
        }

        private readonly string pipeName = "WebLicenseTest" + Guid.NewGuid().ToString("N");
        private readonly TestServiceLifetime serviceLifetime = new TestServiceLifetime();

        public WebLicensePipeTests()
        {
            // The main program's wiring; the licence service program's own bindings follow, as
            // its App.SetupIoC makes them (that App is a WPF class, which does not load here).
            TheProgram.Start();
            IoC.Kernel.Rebind<IAuth>().To<Auth>().InSingletonScope();
            IoC.Kernel.Rebind<IAuthorizationClientService>().To<Auth0ClientService>().InSingletonScope();
            IoC.Kernel.Rebind<IAuthorizationManager>().To<AuthorizationManager>().InSingletonScope();
            IoC.Kernel.Rebind<IRefreshTokenStorage>().To<RefreshTokenStorage>()
                .WithConstructorArgument("filePath", Path.Combine(Path.GetTempPath(), pipeName));
            IoC.Kernel.Rebind<ILifetimeScope>().ToConstant(new ContainerBuilder().Build());
            IoC.Kernel.Rebind<ILicenseInitializerService>().To<LicenseInitializerService>();
            IoC.Kernel.Rebind<ILicenseService>().To<LicenseService>().InSingletonScope();
            IoC.Kernel.Rebind<HeartbeatOptions>().ToSelf().InSingletonScope();
            IoC.Kernel.Rebind<ILicenseBitConsumptionManager>().To<LicenseBitConsumptionManager>().InSingletonScope();
            IoC.Kernel.Rebind<ILsssService>().To<LsssService>()
                .WithConstructorArgument("httpClient", ctx => new HttpClient { BaseAddress = new Uri("https://lsss.invalid/") });
            IoC.Kernel.Rebind<IOrganizationApiService>().To<OrganizationApiService>()
                .WithConstructorArgument("httpClient", ctx => new HttpClient { BaseAddress = new Uri("https://portal.invalid/") });
            IoC.Kernel.Rebind<IServiceLifetime>().ToConstant(serviceLifetime);
            IoC.Kernel.Rebind<IWebLicensePipeServer>().To<WebLicensePipeServer>().InSingletonScope()
                .WithConstructorArgument("pipeName", pipeName);

            // The main program's web licence over this test's pipe, with a quick PING.
            IoC.Kernel.Rebind<PipeClientOptions>().ToConstant(new PipeClientOptions { PipeName = pipeName, PingIntervalMs = 100, PongWatchdogMs = 2000 });
            IoC.Kernel.Rebind<IWebLicensePipeClient>().To<WebLicensePipeClient>().InSingletonScope();
        }

        private IWebLicensePipeServer StartServer()
        {
            var server = IoC.Get<IWebLicensePipeServer>();
            new Thread(() => server.Run()) { IsBackground = true }.Start();
            return server;
        }

        [Fact]
        public async Task PingIsAnsweredSignInAndLicenceBitAreRefusedAndStopEndsTheSession()
        {
            var server = StartServer();
            var client = IoC.Get<IWebLicensePipeClient>();
            var connectionLost = false;
            client.ConnectionLost += (s, e) => connectionLost = true;

            Assert.True(await client.StartAsync());

            // The PONG watchdog (2 s) would drop the connection if the PINGs went unanswered.
            await Task.Delay(2500);
            Assert.True(client.IsConnected);
            Assert.False(connectionLost);

            Assert.Equal(Auth0LoginResult.Failure, await client.RequestLoginAsync());
            Assert.Equal(LicenseBitConsumptionResult.Failure, await client.ConsumeLicenseBitAsync(LicenseType.Full));

            await client.Stop();

            Assert.False(client.IsConnected);
            // The service ends when its last client leaves.
            Assert.True(serviceLifetime.ShutDown.Wait(5000));
            Assert.False(connectionLost);
            server.Stop();
        }

        [Fact]
        public async Task TheServerReadsAndAnswersInTheClientsKeys()
        {
            var server = StartServer();
            using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous))
            {
                await pipe.ConnectAsync(5000);
                var reader = new StreamReader(pipe);
                var writer = new StreamWriter(pipe) { AutoFlush = true };

                // The consume request exactly as WebLicensePipeClient writes it.
                await writer.WriteLineAsync(JsonConvert.SerializeObject(new { requestType = "CONSUME_LICENSE_BIT", data = LicenseType.Full.GetDescription() }));
                var reply = JObject.Parse(await reader.ReadLineAsync());

                // Not signed in: the manager refuses; an unread request would answer UnknownCommand.
                Assert.Equal("FAILURE", (string)reply["responseType"]);
                Assert.Equal(LicenseBitConsumptionResult.Failure, reply["data"].ToObject<LicenseBitConsumptionResult>());
                await writer.WriteLineAsync("STOP");
            }
            Assert.True(serviceLifetime.ShutDown.Wait(5000));
            server.Stop();
        }

        [Fact]
        public async Task WebLicenseSystemWithRefusedSignInAsksTheUserAndHasNoLicence()
        {
            var server = StartServer();
            var noLicenseService = new DecliningNoLicenseService();
            IoC.Kernel.Rebind<INoLicenseService>().ToConstant(noLicenseService);
            // Asked only when a licence is lost, which never happens here.
            IoC.Kernel.Rebind<ILicenseLostSaveService>().ToMethod(ctx => null);
            // Built anew, so it takes the answers above and the test's pipe.
            IoC.Kernel.Rebind<WebLicenseSystem>().ToSelf().InSingletonScope();
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Web);
            var licenseSystem = IoC.Get<ILicenseSystemAccessor>().Current;
            Assert.IsType<WebLicenseSystem>(licenseSystem);

            Assert.False(await licenseSystem.InitAsync());

            Assert.Equal(new[] { LicenseBitConsumptionResult.Failure }, noLicenseService.Prompts);
            Assert.False(await licenseSystem.HasActiveLicenseAsync());
            await licenseSystem.CloseAsync();
            server.Stop();
        }
    }
}
