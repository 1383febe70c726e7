namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// PREFAB_2023.09.20. - StruXML 3.5.4: is not used
    /// </summary>
    public enum RedistributionTypeEnum
    {
        /// <summary>
        /// Starts at 0, so default(RedistributionTypeEnum) is FEMDesign.
        /// </summary>
        FEMDesign = 0,

        PlasticOptimized = 1,

        PlasticOptimizedStoreyMode = 2
    }
}
