/*
 * Internal logical operators matching the And, Or and Not membership steps; None is 0 and the
 * default.
 */
namespace FluentPDF.Enum
{
    internal enum VisibilityExpression
    {
        None = 0,
        And = 1,
        Or = 2,
        Not = 3
    }
}
