/*
 * Wraps the primary region's shape builder, whose Build leads to the given secondary region, and
 * gives its outline-then-holes paths to the calculators.
 */
using Clipper2Lib;
using System.Collections.Generic;
using GeometryMerge.Geometry;

namespace GeometryMerge.Region
{
    internal class PrimaryRegion
    {
        private readonly Shape<ISecondaryRegion>? shape;

        internal PrimaryRegion(ISecondaryRegion? builder, double tolerance)
        {
            shape = new Shape<ISecondaryRegion>(builder, tolerance);
        }

        internal IShapeBuilder<ISecondaryRegion>? Initialize()
        {
            return shape;
        }

        internal IEnumerable<Path64> Shape()
        {
            return shape.Paths();
        }
    }
}
