namespace FluentPDF.Common
{
    /// <summary>
    /// Interface to define the boundaries of a force (from canvas)
    /// </summary>
    internal interface IForceBoundingBox : IFluentInterface
    {
        /// <summary>
        /// The corners depend on the largest force value, because drawn force lengths scale with
        /// it.
        /// </summary>
        PdfPoint LeftLowerCorner(double maxValue);

        PdfPoint RightTopCorner(double maxValue);
    }
}
