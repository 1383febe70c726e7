/*
 * Load case categories with Unknown as zero, then permanent, soil, static, imposed, wind, snow,
 * ice, accident, seismic and dynamic.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum LoadCaseType
    {
        Unknown = 0,

        Permanent = 1,

        PermanentSoil = 2,

        Static = 3,

        Imposed = 4,

        Wind = 5,

        Snow = 6,

        Ice = 7,

        Accident = 8,

        Seismic = 9,

        Dynamic = 10
    }
}
