/*
 * Converts a beam resultant between a local frame and the global frame by rotating points with a
 * stored quaternion. It holds the local components: a scalar along local X, plus separate
 * normal-force objects for local Y and local Z built over the same length and start. The
 * constructor computes the global unit vectors of the three local axes once. The global force
 * vectors are rebuilt on every call from the current component values.
 */
using System;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization.Resultant
{
    public class Resultant3D : IResultant3D
    {
        private readonly Quaternion localToGlobalRotation;

        private double forceX;
        private readonly Point3D unitForceX;
        private readonly Point3D unitForceY;
        private readonly Point3D unitForceZ;

        public ResultantNormalForce ForceY { get; set; }
        public ResultantNormalForce ForceZ { get; set; }

        public Resultant3D(double length, double start, Quaternion localToGlobalRotation)
        {
            // Must be assigned before the unit vectors below, because ConvertToGlobalForce reads
            // this field.
            this.localToGlobalRotation = localToGlobalRotation;
            unitForceX = ConvertToGlobalForce(new Point3D(1.0, 0.0, 0.0));
            unitForceY = ConvertToGlobalForce(new Point3D(0.0, 1.0, 0.0));
            unitForceZ = ConvertToGlobalForce(new Point3D(0.0, 0.0, 1.0));

            ForceY = new ResultantNormalForce(length, start);
            ForceZ = new ResultantNormalForce(length, start);
        }

        public Resultant3D SetForceX(double x)
        {
            forceX = x;
            return this;
        }

        public Point3D GetUnitForceX()
        {
            return unitForceX;
        }

        public Point3D GetUnitForceY()
        {
            return unitForceY;
        }

        public Point3D GetUnitForceZ()
        {
            return unitForceZ;
        }

        public Point3D ConvertTLocalForce(Point3D globalForce)
        {
            // Rotates by the inverse of a copy of the stored rotation and works on a copy of the
            // point, so neither the caller's point nor localToGlobalRotation itself is handed to
            // Rotate or Inverse.
            return ((Point3D) globalForce.DeepCopy()).Rotate(localToGlobalRotation.DeepCopy().Inverse());
        }

        public Point3D ConvertToGlobalForce(Point3D localForce)
        {
            return ((Point3D) localForce.DeepCopy()).Rotate(localToGlobalRotation);
        }

        public double GetForceX()
        {
            return forceX;
        }

        public double GetShear()
        {
            return Math.Abs(forceX);
        }

        public Point3D GetForceXGlobal()
        {
            return ConvertToGlobalForce(new Point3D(forceX, 0.0, 0.0));
        }

        public Point3D GetForceYGlobal()
        {
            return ConvertToGlobalForce(new Point3D(0.0, ForceY.GetForce(), 0.0));
        }

        public Point3D GetGlobalResultant()
        {
            return ConvertToGlobalForce(new Point3D(forceX, ForceY.GetForce(), ForceZ.GetForce()));
        }
    }
}
