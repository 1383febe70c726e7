namespace Domain.License
{
    public enum LicenseBitConsumptionResult
    {
        /// <summary>
        /// Success is 0; the other members give the reason checkout failed.
        /// </summary>
        Success,

        /// <summary>
        /// A general missing-license case, apart from the specific cases below.
        /// </summary>
        NoLicenseGeneral,

        /// <summary>
        /// User has no PREFAB related license
        /// </summary>
        NoLicensePurchased,

        /// <summary>
        /// User has no available PREFAB seats
        /// </summary>
        NoLicenseSeatTaken,

        /// <summary>
        /// Exception was thrown (most probably from baseperpetual)
        /// </summary>
        LicenseLost,

        /// <summary>
        /// License system for unknown reason could not check out the license
        /// </summary>
        Failure

    }
}
