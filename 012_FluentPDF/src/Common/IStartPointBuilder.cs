/*
 * Sets a start point from absolute coordinates or through a relative-reference chain.
 */
namespace FluentPDF.Common
{
    public interface IStartPointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder StartPoint(double x, double y);

        IRelativeToName<TBuilder> StartPoint();
    }
}
