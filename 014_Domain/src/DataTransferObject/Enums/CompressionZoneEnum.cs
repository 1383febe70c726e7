/*
 * Compression-zone choice, plasticity or elasticity class, numbered from one.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum CompressionZoneEnum
    {
        PlasticityClass = 1,

        ElasticityClass = 2,
    }
}
