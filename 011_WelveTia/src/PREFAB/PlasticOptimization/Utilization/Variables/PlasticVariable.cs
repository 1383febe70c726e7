/*
 * Pairs a solver variable with the line ray it acts along and an element id, and tells whether two
 * variables belong to the same element.
 */
using Google.OrTools.LinearSolver;
using Common.Geometry;
using Common.Interfaces.Geometry;

namespace PREFAB.PlasticOptimization.Utilization.Variables
{
    public class PlasticVariable : IDirection<Point3D>
    {
        public Variable Variable { get; set; }
        public LineRay3D LineRay { get; set; }

        public Point3D GetDirection()
        {
            return LineRay.Direction;
        }

        public Line3D Get3DLine()
        {
            return LineRay.Get3DLine();
        }


        /// <summary>
        /// -1 means no element is assigned.
        /// </summary>
        public int ElementId { get; set; } = -1;

        /// <summary>
        /// True only for a set, matching id together with the same ray point and parallel ray
        /// directions; an unassigned id never matches, not even another unassigned one.
        /// </summary>
        public bool SameElement(PlasticVariable variable)
        {
            if (ElementId == -1)
                return false;

            if (ElementId != variable.ElementId)
                return false;

            if (!variable.LineRay.Point.Equals(LineRay.Point))
                return false;

            if (!variable.LineRay.Direction.IsParallel(LineRay.Direction, 6))
                return false;

            return true;
        }
    }
}
