/*
 * Concrete fabrication kind, prefabricated or in situ, numbered from one.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ConcreteFabricationEnum
    {
        Prefabricated = 1,

        InSitu = 2,
    }
}
