using Common.Geometry;

namespace Domain.Services.Building
{
    /// <summary>
    /// Service for the overall building geometry.
    /// </summary>
    public interface IBuildingService
    {
        /// <summary>
        /// need to be the same bounding as the printing page calculated in the BuildingPartsDrawingFloorPlanViewModel
        /// </summary>
        /// <returns></returns>
        BoundingBox3D GetBoundingBox();
    }
}
