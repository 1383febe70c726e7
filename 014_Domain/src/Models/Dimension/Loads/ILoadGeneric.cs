/*
 * Declares the shared contract for loads: it joins many model, geometry, force, table, rotation
 * and equality interfaces and adds three operations that each return the load type T. ILineLoad3D,
 * IPointLoad and ISurfaceLoad3D each pass themselves as T.
 */
using System;
using Domain.Interfaces;
using Common.Interfaces;
using Common.Interfaces.Forces;
using Common.Geometry;
using Common.Geometry.Common;
using Common.FileManagement;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Math;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Loads
{
    public interface ILoadGeneric<T> : ILoad, IModel, ICloneable<T>, IEquilibriumVector, IPlaneChecks, I3DLocationChecks, IForce, IBox3DExtension, IMinMax<double>, ITextTableBuilder<T>, IObjectRotation<T>, IEquatable<T>
    {
        T GetForceInDirection(Point3D direction);
        /// <summary>
        /// Both the old and the new location and rotation are required, so callers must keep the
        /// previous placement of the element before moving the load.
        /// </summary>
        T RotateToNewElementLocation(Point3D previouslyLocation, Quaternion previouslyRotation, Point3D newLocation, Quaternion newRotation);
        T ScaleForce(double scale);
    }
}
