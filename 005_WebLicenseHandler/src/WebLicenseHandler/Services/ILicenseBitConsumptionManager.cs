/*
 * Declares license consumption management: heartbeat initialisation reporting success, consuming
 * or checking limitations by name, kicking all clients, the current state and a LicenseLost event.
 */
using System;
using System.Threading.Tasks;
using Domain.License;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    public interface ILicenseBitConsumptionManager
    {
        event EventHandler<string> LicenseLost;
        LicenserState State { get; }
        Task<bool> InitHeartbeat();

        Task<LicenseBitConsumptionResult> ConsumeLimitation(string limitationNames);

        bool CheckLimitation(string limitationNames);

        void KickAllClients();
    }
}
