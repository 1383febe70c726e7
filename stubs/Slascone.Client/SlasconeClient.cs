// Stand-in for the Slascone.Client SDK client (ISlasconeClientV2 and its factory): the Slascone
// SDK is served by no registry here and no licence server can be reached. This stand-in is a
// licence server that always refuses: the user has no licences, activation, heartbeats, sessions,
// rollbacks and usage heartbeats answer 409, consumptions get no transaction id, no licence or
// activation file has a valid signature and there is no offline licence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slascone.Client.Interfaces;
using Slascone.Client.Xml;

namespace Slascone.Client.Interfaces
{
    public interface ISlasconeClientV2
    {
        IDataGatheringClient DataGathering { get; }
        ILicenseClient License { get; }
        IProvisioningClient Provisioning { get; }
        void SetAppDataFolder(string appDataFolder);
        void SetSignaturePublicKeyXml(string publicKeyXml);
        void SetSignatureValidationMode(int mode);
        bool IsFileSignatureValid(string path);
        LicenseInfoDto ReadLicenseFile(string path);
        bool IsReleaseCompliant(LicenseInfoDto license, string version);
        ActivationDto ReadActivationFile(string path);
        ApiResponse<LicenseInfoDto> GetOfflineLicense();
    }

    public interface IDataGatheringClient
    {
        Task<ApiResponse<ICollection<ConsumptionDto>>> AddConsumptionHeartbeatAsync(FullConsumptionHeartbeatDto consumptionHeartbeat);
        Task<ApiResponse<string>> AddUsageHeartbeatByNameAsync(FullUsageHeartbeatByNameDto usageHeartbeat, CancellationToken cancellationToken);
        Task<ApiResponse<ConsumptionDto>> RollbackConsumptionHeartbeatAsync(ConsumptionTransactionDto rollback, CancellationToken cancellationToken);
    }

    public interface ILicenseClient
    {
        Task<ApiResponse<ICollection<DeviceLicenseAssignmentDto>>> GetLicenseAssignmentsAsync(Guid licenseId);
        Task<ApiResponse<ICollection<ConsumptionBalanceDto>>> GetConsumptionBalanceAsync(Guid licenseId);
    }

    public interface IProvisioningClient
    {
        Task<ApiResponse<LicenseInfoDto>> ActivateLicenseAsync(ActivateClientDto activateClient);
        Task<ApiResponse<ICollection<LicenseDto>>> GetLicensesByUserAsync(GetLicensesByUserDto request);
        Task<ApiResponse<LicenseInfoDto>> AddHeartbeatAsync(AddHeartbeatDto heartbeat);
        Task<ApiResponse<SessionStatusDto>> OpenSessionAsync(SessionRequestDto openSession);
        Task<ApiResponse<string>> CloseSessionAsync(SessionRequestDto closeSession);
    }
}

namespace Slascone.Client
{
    public static class SlasconeClientV2Factory
    {
        /// <summary>
        /// The URL, ISV id and provisioning key are ignored; every call gets the refusing answers
        /// below without any network request.
        /// </summary>
        public static ISlasconeClientV2 BuildClient(string baseUrl, Guid isvId, string provisioningKey)
        {
            return new RefusingSlasconeClient();
        }
    }

    internal sealed class RefusingSlasconeClient : ISlasconeClientV2, IDataGatheringClient, ILicenseClient, IProvisioningClient
    {
        private const string Refused = "Licence server stand-in: no licence is granted.";

        public IDataGatheringClient DataGathering => this;
        public ILicenseClient License => this;
        public IProvisioningClient Provisioning => this;

        /// <summary>
        /// These settings are dropped; the SDK keeps them for its offline licence reads and
        /// signature checks.
        /// </summary>
        public void SetAppDataFolder(string appDataFolder) { }
        public void SetSignaturePublicKeyXml(string publicKeyXml) { }
        public void SetSignatureValidationMode(int mode) { }

        public bool IsFileSignatureValid(string path) => false;
        /// <summary>
        /// The SDK parses the licence file; here every read throws.
        /// </summary>
        public LicenseInfoDto ReadLicenseFile(string path) => throw new InvalidOperationException(Refused);
        public bool IsReleaseCompliant(LicenseInfoDto license, string version) => false;
        public ActivationDto ReadActivationFile(string path) => throw new InvalidOperationException(Refused);
        public ApiResponse<LicenseInfoDto> GetOfflineLicense() => Answer<LicenseInfoDto>(404, default);

        public Task<ApiResponse<ICollection<ConsumptionDto>>> AddConsumptionHeartbeatAsync(FullConsumptionHeartbeatDto consumptionHeartbeat)
        {
            // Every limitation is answered without a transaction id: the limit is reached.
            ICollection<ConsumptionDto> consumptions = consumptionHeartbeat.Consumption_heartbeat
                .Select(c => new ConsumptionDto { Limitation_id = c.Limitation_id, Transaction_id = null, Remaining = 0 })
                .ToList();
            return Task.FromResult(Answer(200, consumptions));
        }

        public Task<ApiResponse<string>> AddUsageHeartbeatByNameAsync(FullUsageHeartbeatByNameDto usageHeartbeat, CancellationToken cancellationToken)
            => Task.FromResult(Answer<string>(409, null));

        public Task<ApiResponse<ConsumptionDto>> RollbackConsumptionHeartbeatAsync(ConsumptionTransactionDto rollback, CancellationToken cancellationToken)
            => Task.FromResult(Answer<ConsumptionDto>(409, null));

        public Task<ApiResponse<ICollection<DeviceLicenseAssignmentDto>>> GetLicenseAssignmentsAsync(Guid licenseId)
            => Task.FromResult(Answer<ICollection<DeviceLicenseAssignmentDto>>(200, new List<DeviceLicenseAssignmentDto>()));

        public Task<ApiResponse<ICollection<ConsumptionBalanceDto>>> GetConsumptionBalanceAsync(Guid licenseId)
            => Task.FromResult(Answer<ICollection<ConsumptionBalanceDto>>(409, null));

        public Task<ApiResponse<LicenseInfoDto>> ActivateLicenseAsync(ActivateClientDto activateClient)
            => Task.FromResult(Answer<LicenseInfoDto>(409, null));

        public Task<ApiResponse<ICollection<LicenseDto>>> GetLicensesByUserAsync(GetLicensesByUserDto request)
            => Task.FromResult(Answer<ICollection<LicenseDto>>(200, new List<LicenseDto>()));

        public Task<ApiResponse<LicenseInfoDto>> AddHeartbeatAsync(AddHeartbeatDto heartbeat)
            => Task.FromResult(Answer<LicenseInfoDto>(409, null));

        public Task<ApiResponse<SessionStatusDto>> OpenSessionAsync(SessionRequestDto openSession)
            => Task.FromResult(Answer<SessionStatusDto>(409, null));

        public Task<ApiResponse<string>> CloseSessionAsync(SessionRequestDto closeSession)
            => Task.FromResult(Answer<string>(409, null));

        /// <summary>
        /// Error stays null even on 409; the SDK fills it with the server's error object on a
        /// conflict.
        /// </summary>
        private static ApiResponse<T> Answer<T>(int statusCode, T result)
            => new ApiResponse<T> { StatusCode = statusCode, Message = statusCode == 200 ? null : Refused, Result = result };
    }
}

namespace Slascone.Client.DeviceInfos
{
    public static class WindowsDeviceInfos
    {
        /// <summary>
        /// The SDK reads the computer system product id through WMI; the stand-in has none, so the
        /// device identifier falls back as it does when WMI is unavailable.
        /// </summary>
        public static string ComputerSystemProductId => throw new PlatformNotSupportedException("No WMI in the Slascone stand-in.");
    }
}
