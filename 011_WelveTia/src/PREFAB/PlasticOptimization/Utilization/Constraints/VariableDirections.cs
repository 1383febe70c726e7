/*
 * Gathers mutually non-parallel directions from the plastic variables' GetDirection values. When
 * three or more are found, it returns three vectors built from the first two by cross products;
 * with fewer, it returns the directions as found.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using PREFAB.PlasticOptimization.Utilization.Variables;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    public class VariableDirections
    {
        private readonly List<PlasticVariable> plasticVariables;

        public VariableDirections(List<PlasticVariable> plasticVariables)
        {
            this.plasticVariables = plasticVariables;
        }

        private List<Point3D> GetDirections()
        {
            List<Point3D> directions = new List<Point3D>();

            foreach (Point3D direction in plasticVariables.Select(x => x.GetDirection()).ToList())
            {
                if (3 < directions.Count)
                {
                    break;
                }

                // Directions parallel to one already kept, tested with IsParallel at 6, are
                // skipped.
                if (directions.Any(x => x.IsParallel(direction, 6)))
                {
                    continue;
                }

                directions.Add(direction);
            }

            if (directions.Count < 3)
            {
                return directions;
            }

            // Only the first two kept directions feed the result: secondNew is perpendicular to
            // both, and thirdNew to first and secondNew, so for first (1,0,0) and (0,1,0) the set
            // is (1,0,0), (0,0,-1), (0,1,0).
            Point3D first = directions.First();
            Point3D secondNew = directions[1].CrossProduct(first);
            Point3D thirdNew = first.DeepCopy().CrossProduct(secondNew);
            return new List<Point3D> { first, secondNew, thirdNew };
        }
    }
}
