/*
 * Passes its client wrapper and logger to the shared consumption base without adding behavior.
 */
namespace LicenseSystemLibrary.Desktop.Services;

using Core.Services;
using Microsoft.Extensions.Logging;

public class ConsumptionManager : ConsumptionManagerBase, IConsumptionManager
{
    public ConsumptionManager(ISlasconeClientWrapper slasconeClient, ILogger<ConsumptionManager> logger) : base(
        slasconeClient, logger)
    {
    }
}
