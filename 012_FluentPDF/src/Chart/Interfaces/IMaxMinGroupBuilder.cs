using System.Collections.Generic;
using FluentPDF.Common;

namespace FluentPDF.Chart.Interfaces
{
    /// <summary>
    /// Interface for a max min graph group
    /// </summary>
    public interface IMaxMinGroupBuilder<out TBuilder>
    {
        /// <summary>
        /// Add a new point series
        /// </summary>
        /// <param name="points">List</param>
        /// <returns>New point series</returns>
        TBuilder AddPointSeries(List<PdfPoint> points);
    }
}
