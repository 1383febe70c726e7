/*
 * Internal scaling modes; None is 0 and therefore the default.
 */
namespace FluentPDF.Enum
{
    internal enum ScaleType
    {
        None = 0,
        Everything = 1,
        EverythingExceptFontSize = 2,
        EverythingToSize = 3
    }
}
