/*
 * Calculation method: None at zero, BasedOnFEMDesign, or PrefabPlasticRedistribution.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum MethodEnum
    {
        None = 0,

        BasedOnFEMDesign = 1,

        PrefabPlasticRedistribution = 2
    }
}
