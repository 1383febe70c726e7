namespace FluentPDF.Common.Size
{
    /// <summary>
    /// Adds, defines a Height to an object. Only include within an object.
    /// </summary>
    public interface IHeightBuilder<out TFacade> : IFluentInterface
    {
        TFacade Height(double height);
    }
}
