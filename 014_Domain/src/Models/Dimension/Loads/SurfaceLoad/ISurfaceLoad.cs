/*
 * Declares resultant and constancy queries for a surface load. The out modifier lets an
 * ISurfaceLoad<Point3D> be used as an ISurfaceLoad<Point2D>.
 */
using Common.Geometry;
using Common.Interfaces;

namespace Domain.Models.Dimension.Loads.SurfaceLoad
{
    public interface ISurfaceLoad<out T> : IAverage where T : Point2D
    {
        bool IsForceConstant();
        bool IsForceConstant(int decimals);
        double GetResultant();
        double GetResultantAbsolute();
        T GetResultantLocation();
    }
}
