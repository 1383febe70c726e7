/*
 * Describes one concentrated load with a scalar Value at a 3D Placement, bound to ILoadGeneric
 * with itself as T. Several interfaces listed here already come through ILoadGeneric. It adds
 * projections of the load into a 2D plane given by a quaternion, and a setter that takes a force
 * vector.
 */
using Domain.Interfaces;
using Common.Interfaces.Forces;
using Common.Geometry;
using Common.Geometry.Common;
using Common.FileManagement;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Math;

namespace Domain.Models.Dimension.Loads.PointLoad
{
    public interface IPointLoad : ILoadGeneric<IPointLoad>, ICloneable<IPointLoad>, IEquilibriumVector, IPlaneChecks,
        I3DLocationChecks, IForce, IBox3DExtension, IMinMax<double>, IObjectRotation<IPointLoad>
    {
        double Value { get; set; }
        Point3D Placement { get; set; }

        Point2D GetRotatedLoad2D(Quaternion quaternion, int loadDecimals = 3);
        double Get2DRotationAngle(Quaternion plane);
        double GetRotatedMomentLoad(Quaternion quaternion);

        /// <summary>
        /// Sets this load's value and direction from the given force vector and returns this load.
        /// </summary>
        IPointLoad SetForce(Point3D force);
    }
}
