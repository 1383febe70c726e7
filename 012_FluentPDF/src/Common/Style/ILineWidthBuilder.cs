namespace FluentPDF.Common.Style
{
    /// <summary>
    /// LineWidth takes points and LineWidthMillimeter takes millimeters; they set the same property
    /// in different units.
    /// </summary>
    public interface ILineWidthBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// In Points
        /// </summary>
        /// <returns></returns>
        TBuilder LineWidth(double lineWidth);
        /// <summary>
        /// In millimeters
        /// </summary>
        /// <returns></returns>
        TBuilder LineWidthMillimeter(double lineWidth);
    }
}
