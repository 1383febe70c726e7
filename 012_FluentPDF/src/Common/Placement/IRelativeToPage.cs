/*
 * RelativeToPage takes x and y, HereAt takes only x, and each returns its own builder type.
 */
namespace FluentPDF.Common.Placement
{
    public interface IRelativeToPage<out TBuilder, out THereAtBuilder> : IFluentInterface
    {
        TBuilder RelativeToPage(double x, double y);
        THereAtBuilder HereAt(double x);
    }
}
