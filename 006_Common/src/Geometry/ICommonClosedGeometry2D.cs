/*
 * Gives a closed 2D geometry as an ILineRayGeometry for line ray operations.
 */
using Common.Geometry.LineRayCalculations;

namespace Common.Geometry;

public interface ICommonClosedGeometry2D
{
    ILineRayGeometry LineRayOperations();
}
