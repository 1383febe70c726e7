/*
 * Image source kinds, SVG or other, numbered from 1.
 */
namespace FluentPDF.Enum
{
    public enum ImageType
    {
        Other = 1,
        Svg = 2
    }
}
