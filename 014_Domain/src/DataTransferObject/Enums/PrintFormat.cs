/*
 * Print format, full size or A4, numbered from one.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum PrintFormat
    {
        FullSizeFormat = 1,

        A4Format = 2,
    }
}
