using Common.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Services.GridLine
{
    // Inside Domain.Services the name Plane is also the namespace Domain.Services.Plane.
    using Plane = global::Common.Geometry.Plane;
    /// <summary>
    /// Gridline naming for planes.
    /// </summary>
    public interface IGridLineService
    {
        /// <summary>
        /// includeText chooses whether descriptive text is added to the name.
        /// </summary>
        string GetGridLineName(Plane plane, bool includeText);
    }
}
