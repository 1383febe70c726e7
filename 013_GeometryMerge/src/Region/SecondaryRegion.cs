/*
 * Wraps one secondary region's shape builder. Build on it returns the shared clipper, and Shape
 * gives its outline-then-holes paths to the calculators.
 */
using Clipper2Lib;
using System.Collections.Generic;
using GeometryMerge.Clipping;
using GeometryMerge.Geometry;

namespace GeometryMerge.Region
{
    internal class SecondaryRegion : ISecondaryRegion
    {
        private readonly Shape<IClipping>? shape;

        public SecondaryRegion(IClipping clipping, double tolerance)
        {
            shape = new Shape<IClipping>(clipping, tolerance);
        }

        public IShapeBuilder<IClipping>? SecondRegion()
        {
            return shape;
        }

        internal IEnumerable<Path64> Shape()
        {
            return shape.Paths();
        }
    }
}
