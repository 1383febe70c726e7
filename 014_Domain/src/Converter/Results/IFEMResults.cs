using System.Collections.Generic;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.Converter.Results
{
    /// <summary>
    /// Service for unit conversion of <see cref="IFEMResult"/>.
    /// </summary>
    public interface IFEMResults
    {
        /// <summary>
        /// Only the point loads passed in are taken into account, so callers must filter to the
        /// element's own loads first.
        /// </summary>
        void GetFEMResults(IEnumerable<IPointLoad> pointLoadsAssignedToElement);

        /// <summary>
        /// Returned as long because result files can exceed the int range.
        /// </summary>
        long GetFileSize();
    }
}
