/*
 * Declares a pipe server contract with run and stop operations.
 */
namespace WebLicenseServiceApp.Services
{
    public interface IWebLicensePipeServer
    {
        void Run();

        void Stop();
    }
}
