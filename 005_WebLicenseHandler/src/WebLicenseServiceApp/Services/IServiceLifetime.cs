/*
 * Declares acquiring a single running instance with success reported, and application shutdown.
 */
namespace WebLicenseServiceApp.Services
{
    public interface IServiceLifetime
    {
        bool TryAcquireSingleInstance();

        void Shutdown();
    }
}
