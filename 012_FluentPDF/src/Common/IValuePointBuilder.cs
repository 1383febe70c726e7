namespace FluentPDF.Common
{
    /// <summary>
    /// Sets a point.
    /// </summary>
    public interface IValuePointBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Value(double x, double y);
    }
}
