using FluentPDF.Common;

namespace FluentPDF.Chart.Interfaces
{
    /// <summary>
    /// Interface for the max and min graph
    /// </summary>
    public interface IMaxMinBuilder : IBuilder<IUserChartBuilder>, IFluentInterface
    {
        /// <summary>
        /// Add a new graph group
        /// </summary>
        /// <returns>Group builder</returns>
        IMaxMinGroupBuilder<IPointSeriesBuilder> AddGraphGroup();
    }
}
