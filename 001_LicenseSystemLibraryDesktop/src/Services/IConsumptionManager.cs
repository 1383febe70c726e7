namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// The Core consumption manager under the desktop name the container registers and the
    /// desktop services ask for.
    /// </summary>
    public interface IConsumptionManager : Core.Services.IConsumptionManager
    {
    }
}
