/*
 * Shear distribution: compression zone, all, or detach, numbered from zero.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ShearDistributionType
    {
        CompressionZone = 0,

        All = 1,

        Detach = 2,
    }
}
