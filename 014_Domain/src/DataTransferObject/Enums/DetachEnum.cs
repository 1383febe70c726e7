/*
 * Detach options: none, compression or tension along local X, Y or Z, or both sides; values 1 to
 * 8.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum DetachEnum
    {
        None = 1,

        XLocalDirectionCompression = 2,

        XLocalDirectionTension = 3,

        YLocalDirectionCompression = 4,

        YLocalDirectionTension = 5,

        ZLocalDirectionCompression = 6,

        ZLocalDirectionTension = 7,

        BothSides = 8
    }
}
