/*
 * Arrow styles numbered from 1, so default(ArrowStyle), which is 0, has no name.
 */
namespace FluentPDF.Enum
{
    public enum ArrowStyle
    {
        Arrow = 1,
        SpanDirection = 2
    }
}
