/*
 * Kinds of load combination; Unknown is the zero default.
 */
namespace DataStructureDimension.Enums
{
    public enum LoadCombinationType
    {
        Unknown = 0,
        Characteristic = 1,
        Frequent = 2,
        QuasiPermanent = 3,
        Ultimate = 4,
        Accident = 5,
        AccidentSeismic = 6,
    }
}
