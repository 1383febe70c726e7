/*
 * Tests whether a geometry direction is parallel to a given direction within a tolerance, treating
 * a null geometry direction as not parallel.
 */
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry.LineRayCalculations
{
    internal sealed class IsParallelToleranceCalculator : ICalculate<bool>
    {
        private readonly Point2D geometryDirection;

        private readonly Point2D direction;

        public IsParallelToleranceCalculator(Point2D geometryDirection, Point2D direction)
        {
            this.geometryDirection = geometryDirection;
            this.direction = direction;
        }

        public IToleranceBuilder<bool> InitializeToleranceBuilder() => new ToleranceBuilder<bool>(this);

        public bool Calculate(double tolerance)
        {
            // The null check comes first, so a part without a direction never reaches IsParallel.
            return geometryDirection != null && geometryDirection.IsParallel(
                       direction,
                       tolerance);
        }
    }
}
