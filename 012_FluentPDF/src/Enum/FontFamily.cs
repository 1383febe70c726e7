/*
 * Font family choices numbered from 1, so the default 0 has no name.
 */
namespace FluentPDF.Enum
{
    public enum FontFamily
    {
        FontAwesomeRegular = 1,
        FontAwesomeSolid = 2,
        FontAwesomeBrand = 3,
        ModernUI = 4,
    }
}
