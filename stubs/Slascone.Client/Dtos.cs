// Stand-in for the Slascone.Client data transfer objects: the Slascone SDK is served by no registry
// here. Only the properties the licence libraries (010, 001) set and read.
using System;
using System.Collections.Generic;

namespace Slascone.Client
{
    public enum ConsumptionResetPeriod
    {
        None,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    public class LicenseDto
    {
        public Guid Id { get; set; }
        public bool Is_active { get; set; }
        public bool Is_expired { get; set; }
        public string Prioritized_software_release { get; set; }
        public LicenseTemplateDto Template { get; set; }
        public LicenseTypeDto License_type { get; set; }
        public ICollection<LicenseLimitationDto> License_limitations { get; set; }
        public ICollection<LicenseFeatureDto> License_features { get; set; }
        public ICollection<LicenseUserDto> License_users { get; set; }
    }

    public class LicenseTemplateDto
    {
        public string Name { get; set; }
    }

    public class LicenseTypeDto
    {
        public string Name { get; set; }
    }

    public class LicenseLimitationDto
    {
        public Guid Limitation_id { get; set; }
        public string Limitation_name { get; set; }
        public Guid? Current_user_transaction_id { get; set; }
        public ConsumptionResetPeriod Consumption_reset_mode { get; set; }
    }

    public class LicenseFeatureDto
    {
        public Guid Feature_id { get; set; }
        public string Feature_name { get; set; }
        public bool Is_active { get; set; }
    }

    public class LicenseUserDto
    {
        public string User_id { get; set; }
        public ICollection<SessionDto> Active_sessions { get; set; }
    }

    public class SessionDto
    {
        public Guid? Session_id { get; set; }
    }

    public class LicenseInfoDto
    {
        public string License_key { get; set; }
        public Guid Product_id { get; set; }
        public bool Is_license_valid { get; set; }
        public bool Is_license_expired { get; set; }
        public Guid? Token_key { get; set; }
        public DateTime? Expiration_date_utc { get; set; }
        public DateTime? Created_date_utc { get; set; }
        public int? Freeride { get; set; }
        public ICollection<ProvisioningFeatureDto> Features { get; set; }
        public ICollection<ProvisioningLimitationDto> Limitations { get; set; }
        public ICollection<LicenseUserDto> License_users { get; set; }
    }

    public class ProvisioningFeatureDto
    {
        public string Name { get; set; }
        public bool Is_active { get; set; }
    }

    public class ProvisioningLimitationDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public decimal? Value { get; set; }
    }

    public class GetLicensesByUserDto
    {
        public Guid Product_id { get; set; }
        public string User_id { get; set; }
        public bool Active_licenses_only { get; set; }
    }

    public class ActivateClientDto
    {
        public Guid Product_id { get; set; }
        public string License_key { get; set; }
        public string Client_id { get; set; }
        public string Software_version { get; set; }
    }

    public class DeviceLicenseAssignmentDto
    {
        public string Client_id { get; set; }
        public bool Activated { get; set; }
        public Guid? Token_key { get; set; }
    }

    public class AddHeartbeatDto
    {
        public Guid Product_id { get; set; }
        public string Client_id { get; set; }
        public string User_id { get; set; }
        public string Software_version { get; set; }
        public string Operating_system { get; set; }
        public Guid? Token_key { get; set; }
    }

    public class SessionRequestDto
    {
        public Guid License_id { get; set; }
        public string Client_id { get; set; }
        public string User_id { get; set; }
        public Guid? Session_id { get; set; }
        public double? Checkout_period { get; set; }
    }

    public class SessionStatusDto
    {
        public bool Is_session_valid { get; set; }
        public DateTimeOffset? Session_modified_date { get; set; }
    }

    public class FullConsumptionHeartbeatDto
    {
        public string Client_id { get; set; }
        public Guid? Token_key { get; set; }
        public ICollection<ConsumptionHeartbeatValueDto> Consumption_heartbeat { get; set; }
    }

    public class ConsumptionHeartbeatValueDto
    {
        public Guid Limitation_id { get; set; }
        public string User_id { get; set; }
        public decimal Value { get; set; }
    }

    public class ConsumptionDto
    {
        public Guid Limitation_id { get; set; }
        public Guid? Transaction_id { get; set; }
        public decimal? Remaining { get; set; }
    }

    public class ConsumptionTransactionDto
    {
        public Guid Limitation_id { get; set; }
        public Guid Transaction_id { get; set; }
    }

    public class ConsumptionBalanceDto
    {
        public Guid Limitation_id { get; set; }
        public decimal? Remaining { get; set; }
    }

    public class FullUsageHeartbeatByNameDto
    {
        public Guid Product_id { get; set; }
        public string Client_id { get; set; }
        public string User_id { get; set; }
        public Guid? Token_key { get; set; }
        public bool Create_usage_feature_if_not_exists { get; set; }
        public ICollection<UsageFeatureNameDto> Usage_heartbeat { get; set; }
    }

    public class UsageFeatureNameDto
    {
        public string Usage_feature_name { get; set; }
        public DateTimeOffset? Timestamp_utc { get; set; }
        public decimal Value { get; set; }
    }
}

namespace Slascone.Client.Xml
{
    public class ActivationDto
    {
        public string License_key { get; set; }
        public string Client_id { get; set; }
    }
}
