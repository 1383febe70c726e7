/*
 * Element kinds with Unknown as zero; no member has value 4, so casting 4 gives an unnamed value.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ElementType
    {
        Unknown = 0,

        Cover = 1,

        Wall = 2,

        Plate = 3,

        Timber = 5,

        Beam = 6,

        Column = 7,

        Truss = 8,

        ProfiledPlate = 9,

        RebarAnchorage = 10,

        FictitiousBar = 11,

        FictitiousShell = 12,
    }
}
