/*
 * Holds a truss member's result: a signed axial force read back as separate tension and
 * compression parts, a shear vector and an error value, each set through a fluent setter.
 */
using System;
using Common.Geometry;
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization.Truss
{
    public class TrussResultant : INormalForce2D
    {
        private double force;
        private Point3D shear;
        private double error;

        public bool AnyLoad()
        {
             // A force with magnitude under 0.001 counts as no load.
             return !(Math.Abs(force) < 0.001);
        }

        public double GetTension()
        {
            // Positive force is tension and negative is compression. Compression keeps its
            // negative sign, and a zero force gives 0 from both.
            if (force < 0) return 0;
            return force;
        }

        public double GetCompression()
        {
            if (0 < force) return 0;
            return force;
        }

        public double GetForce()
        {
            return force;
        }

        public Point3D GetShear()
        {
            return shear;
        }

        public TrussResultant SetForce(double newForce)
        {
            force = newForce;
            return this;
        }

        public TrussResultant SetShear(Point3D point3D)
        {
            shear = point3D;
            return this;
        }

        public double GetError()
        {
            return Math.Abs(error);
        }

        public TrussResultant SetErrorShear(double tensionError)
        {
            error = tensionError;
            return this;
        }
    }
}
