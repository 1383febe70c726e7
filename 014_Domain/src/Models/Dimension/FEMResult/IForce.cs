using System;
using System.Diagnostics.CodeAnalysis;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Domain.Models.Dimension.FEMResult

{
    /// <summary>
    /// Force in local member system
    /// </summary>
    public interface IForce : ICloneable<IForce>, IFloatingEquatable<IForce>, IEquatable<IForce>,
        IAddSubtractPoint<IForce, Point3D>
    {
        /// <summary>
        /// Components in the local member system, as the summary says.
        /// </summary>
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }

        Point3D GetVector3D();
        IForce Rotate(Quaternion quaternion);
        IForce SwitchSign();

        bool IsZero();
        /// <summary>
        /// Components count as zero when they round to zero at the given number of decimals.
        /// </summary>
        bool IsZero(int decimalTolerance);

        /// <summary>
        /// Add and Subtract change this force in place and return it.
        /// </summary>
        IForce Add(IForce force);
        IForce Subtract(IForce force);
    }
}
