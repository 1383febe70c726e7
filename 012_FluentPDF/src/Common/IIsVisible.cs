namespace FluentPDF.Common
{
    /// <summary>
    /// Interface to check if an object should be visible in the PDF
    /// </summary>
    public interface IIsVisible<out T> : IFluentInterface
    {
        /// <summary>
        /// Shows or hides the object in the output.
        /// </summary>
        T IsVisible(bool visible);
    }
}
