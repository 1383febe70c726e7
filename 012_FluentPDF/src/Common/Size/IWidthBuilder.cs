namespace FluentPDF.Common.Size
{
    /// <summary>
    /// Adds, defines a Width to an object. Only include within an object.
    /// </summary>
    public interface IWidthBuilder<out TFacade> : IFluentInterface
    {
        TFacade Width(double width);
    }
}
