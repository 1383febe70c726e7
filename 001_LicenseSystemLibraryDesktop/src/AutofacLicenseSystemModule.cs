/*
 * Registers the licensing services in an Autofac container, each as one shared instance per
 * container. The settings object and logger factory go in as ready-made instances, while most
 * services are left for Autofac to construct from their own constructor dependencies. The client
 * wrapper is the exception: a lambda asks the registered creation service for a client and passes
 * it in. Autofac builds each instance on first resolve, so registration order here does not fix
 * construction order.
 */
namespace LicenseSystemLibrary.Desktop;

using Autofac;
using Core.Abstractions;
using Core.Models;
using Desktop.Services;
using Core.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

public static class AutofacLicenseSystemModule
{
    public static void RegisterLicenseSystemLibrary(this ContainerBuilder builder, SlasconeSettings appSettings,
        ILoggerFactory? loggerFactory = null)
    {
        builder.RegisterInstance(appSettings).As<SlasconeSettings>().SingleInstance();

        // With no factory supplied, the null factory is used, so logging output is discarded but
        // every ILogger<T> dependency still resolves.
        var factory = loggerFactory ?? NullLoggerFactory.Instance;
        builder.RegisterInstance(factory).As<ILoggerFactory>().SingleInstance();
        // The open generic maps each ILogger<T> to a Logger<T> built from the registered factory;
        // SingleInstance gives one logger per T.
        builder.RegisterGeneric(typeof(Logger<>))
            .As(typeof(ILogger<>))
            .SingleInstance();

        builder.RegisterInstance(SystemClock.Instance).As<ISystemClock>().SingleInstance();
        builder.RegisterType<DefaultEnvironmentInfo>().As<IEnvironmentInfo>().SingleInstance();


        // Autofac uses the constructor with the most parameters it can satisfy, so this
        // registration lets ClientManager use its five-argument constructor.
        builder.RegisterType<WindowsDeviceIdentifier>().As<IDeviceIdentifier>().SingleInstance();
        builder.RegisterType<SlasconeClientCreation>().As<ISlasconeClientCreation>().SingleInstance();
        // A lambda is used because the wrapper takes an already created client; being
        // SingleInstance, CreateSlasconeClient runs once, on first resolve.
        builder.Register(c => new SlasconeClientWrapper(
                c.Resolve<ISlasconeClientCreation>().CreateSlasconeClient(),
                c.Resolve<ILogger<SlasconeClientWrapper>>()
            ))
            .As<Services.ISlasconeClientWrapper>()
            .SingleInstance();
        builder.RegisterType<LicenseStateCache>().As<ILicenseStateCache>().SingleInstance();
        builder.RegisterType<LicenseManager>().As<Services.ILicenseManager>().SingleInstance();
        builder.RegisterType<ClientManager>().As<IClientManager>().SingleInstance();
        builder.RegisterType<HeartbeatManager>().As<Services.IHeartbeatManager>().SingleInstance();
        builder.RegisterType<SessionManager>().As<ISessionManager>().SingleInstance();
        builder.RegisterType<ConsumptionManager>().As<Services.IConsumptionManager>().SingleInstance();
        builder.RegisterType<LicenseMaintenanceWorker>().As<ILicenseMaintenanceWorker>().SingleInstance();
        builder.RegisterType<SlasconeService>().As<Services.ISlasconeService>().SingleInstance();
    }
}
