/*
 * Distribution types numbered from zero: trapeze, elastic, plastic, constant by element.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum DistributionType
    {
        Trapeze = 0,

        Elastic = 1,

        Plastic = 2,

        ConstantByElement = 3
    }
}
