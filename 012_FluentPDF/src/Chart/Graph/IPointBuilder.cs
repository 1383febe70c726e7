using System.Collections.Generic;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Interface for the Pointbuilder
    /// </summary>
    public interface IPointBuilder : IFluentInterface
    {
        /// <summary>
        /// Add new point series
        /// </summary>
        /// <param name="points">Points</param>
        /// <returns>New setting</returns>
        IGraphPointBuilder AddPointSeries(IEnumerable<PdfPoint> points);

        /// <summary>
        /// Add one point
        /// </summary>
        /// <param name="x">X position</param>
        /// <param name="y">Y position</param>
        /// <returns>New setting</returns>
        IGraphPointBuilder AddPoint(double x, double y);

        /// <summary>
        /// Add one point
        /// </summary>
        /// <param name="point">Point</param>
        /// <returns>New setting</returns>
        IGraphPointBuilder AddPoint(PdfPoint point);

        /// <summary>
        /// Can set if lines should be shown
        /// </summary>
        /// <param name="showLines">Show the lines or not</param>
        /// <returns>Setting</returns>
        IGraphPointBuilder ShowLines(bool showLines);

        /// <summary>
        /// Can set if points should be shown
        /// </summary>
        /// <param name="showPoints">Show the points or not</param>
        /// <returns>Setting</returns>
        IGraphPointBuilder ShowPoints(bool showPoints);
    }
}
