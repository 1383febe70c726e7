using System.Collections.Generic;
using GeometryMerge.Geometry;
using GeometryMerge.Region;

namespace GeometryMerge.Clipping
{
    /// <summary>
    /// A Region clipper that can do the following:
    /// - Subtract all the secondary Regions from the Primary Region
    /// - Intersection of all the secondary Regions and the Primary Region
    /// - Union of all the secondary Regions and the Primary Region
    /// All of these can be done separately
    /// </summary>
    internal class Clipper : IClipping
    {
        private readonly GeometryBuilder geometryBuilder;


        public Clipper(GeometryBuilder geometryBuilder)
        {
            this.geometryBuilder = geometryBuilder;
        }

        /// <summary>
        /// Starts a new secondary shape. Its Build returns this clipper again, so more regions can
        /// be chained.
        /// </summary>
        public IShapeBuilder<IClipping> AddAnotherRegion()
        {
            return geometryBuilder.AddAnotherRegion();
        }

        public List<ClippedGeometry> Intersection()
        {
            return new IntersectionCalculator(geometryBuilder).Calculate();
        }

        public ClippedGeometry UnionCascaded()
        {
            return new UnionCalculator(geometryBuilder).Calculate();
        }

        public List<ClippedGeometry> Subtract()
        {
            return new SubtractionCalculator(geometryBuilder).Calculate();
        }
    }
}
