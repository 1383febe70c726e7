namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// The Core heartbeat manager under the desktop name the container registers and the desktop
    /// services ask for.
    /// </summary>
    public interface IHeartbeatManager : Core.Services.IHeartbeatManager
    {
    }
}
