/*
 * Zeroes a plastic line's capacity in each local direction that no connected line can carry.
 * SetForceDirections first gathers, from each connected line whose limit in a direction exceeds 1,
 * that line's corresponding local vector: left for shear, up for Y and forward for Z. Each of this
 * line's own local vectors is then tested against all gathered vectors, and a direction is free
 * when it is perpendicular to every one of them (|dot| < 1E-6). For a free direction, Fix sets
 * both the Ultimate and the Other limits of that direction to 0, changing the line's
 * PlasticEdgeLimits in place. With no connected lines, every direction is free.
 */
using System.Collections.Generic;
using Common.Geometry;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    [UsedImplicitly]
    public class ReleaseFreeLines
    {
        private PlasticLine                   thisLine;
        private List<Point3D> plasticDirections;

        public void Fix(PlasticLine plasticLine)
        {
            thisLine = plasticLine;
            SetForceDirections();
            XDirection();
            YDirection();
            ZDirection();
        }

        private void SetForceDirections()
        {
            plasticDirections = new List<Point3D>();
            foreach (PlasticLine connectedLines in thisLine.ConnectedTo)
            {
                Quaternion    quaternion = connectedLines.GetQuaternion();
                IEdgeForce3D lineResistance = connectedLines.GetPlasticEdgeLimit();
                // Y and Z count as resisted if either compression or tension exceeds 1, which the
                // Max calls below check.
                if (1 < lineResistance.GetShear()) plasticDirections.Add(quaternion.GetLeftVector());
                if (1 < System.Math.Max(lineResistance.GetYCompression(), lineResistance.GetYTension())) plasticDirections.Add(quaternion.GetUpVector());
                if (1 < System.Math.Max(lineResistance.GetZCompression(), lineResistance.GetZTension())) plasticDirections.Add(quaternion.GetForwardVector());
            }
        }

        private void XDirection()
        {
            if (!IsDirectionFree(thisLine.GetQuaternion().GetLeftVector())) return;
            // Both limit sets are zeroed so that any load case reading either one sees no shear
            // capacity.
            thisLine.PlasticEdgeLimits.GetOther().SetShear(0);
            thisLine.PlasticEdgeLimits.GetUltimate().SetShear(0);
        }

        private void YDirection()
        {
            if (!IsDirectionFree(thisLine.GetQuaternion().GetUpVector())) return;
            thisLine.PlasticEdgeLimits.GetUltimate().SetYCompression(0);
            thisLine.PlasticEdgeLimits.GetOther().SetYCompression(0);
            thisLine.PlasticEdgeLimits.GetUltimate().SetYTension(0);
            thisLine.PlasticEdgeLimits.GetOther().SetYTension(0);
        }

        private void ZDirection()
        {
            if (!IsDirectionFree(thisLine.GetQuaternion().GetForwardVector())) return;
            thisLine.PlasticEdgeLimits.GetUltimate().SetZCompression(0);
            thisLine.PlasticEdgeLimits.GetOther().SetZCompression(0);
            thisLine.PlasticEdgeLimits.GetUltimate().SetZTension(0);
            thisLine.PlasticEdgeLimits.GetOther().SetZTension(0);
        }

        private bool IsDirectionFree(Point3D direction)
        {
            foreach (Point3D plasticDirection in plasticDirections)
            {
                // Any gathered direction with a component of 1E-6 or more along this axis makes
                // the axis resisted.
                if (!(System.Math.Abs(plasticDirection.DotProduct(direction)) < System.Math.Pow(10, -6))) return false;
            }

            return true;
        }
    }
}
