using System;
using FluentPDF.Common;

namespace FluentPDF.Chart.Graph
{
    /// <summary>
    /// Interface for the Function Graph Builder
    /// </summary>
    public interface IFunctionBuilder : IFluentInterface
    {
        /// <summary>
        /// Add a new function
        /// </summary>
        /// <param name="function">Function</param>
        /// <returns>Graph</returns>
        IGraphBuilder AddFunction(Func<double, double> function);
    }
}
