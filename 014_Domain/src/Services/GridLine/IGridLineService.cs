using Common.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Services.GridLine
{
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
