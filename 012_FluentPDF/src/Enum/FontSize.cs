/*
 * Sizes numbered 1 to 10; names that differ only in case, such as large and Large, are separate
 * members.
 */
namespace FluentPDF.Enum
{
    public enum FontSize
    {
        tiny = 1,
        Tiny = 2,
        Scriptsize = 3,
        Footnotesize = 4,
        Normalsize = 5,
        large = 6,
        Large = 7,
        LARGE = 8,
        huge = 9,
        Huge = 10
    }
}
