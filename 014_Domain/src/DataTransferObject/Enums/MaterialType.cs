/*
 * Material kinds with Unknown as zero; three steel variants come before the general Steel at four.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum MaterialType
    {
        Unknown = 0,

        SteelRolled = 1,

        SteelColdWorked = 2,

        SteelWelded = 3,

        Steel = 4,

        Concrete = 5,

        Timber = 6,

        CrossLaminatedTimber = 7,

        OrthotropicShell = 8
    }
}
