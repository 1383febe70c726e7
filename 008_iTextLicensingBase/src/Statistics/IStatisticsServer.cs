using System.Collections.Generic;

namespace iText.Licensing.Base.Statistics {
    /// <summary>Where statistics records go; Write tells whether they were taken.</summary>
    internal interface IStatisticsServer {
        bool Write(IList<ProductStatistics> statisticsList);
    }
}
