/*
 * Feeds one geometry and a sequence of other geometries into the GeometryMerge builders to get one
 * clipping object. The main geometry's outer contour and holes are added first, using the given
 * tolerance, and are then built into the clipping. Each other geometry is then added as another
 * region to the latest result, so the regions pile up in input order. Every contour is given to
 * the builder only through the start point of each of its line segments.
 */
using System.Collections.Generic;
using GeometryMerge;
using GeometryMerge.Geometry;
using GeometryMerge.Region;
using IGeometry = Domain.Models.Dimension.GeometryParts.IGeometry;

namespace Domain.Services.Geometry
{
    public class ToClippingConverter
    {
        private readonly IGeometry geometry;
        private readonly double tolerance;

        public ToClippingConverter(IGeometry geometry, double tolerance)
        {
            this.geometry = geometry;
            this.tolerance = tolerance;
        }

        public GeometryMerge.Clipping.IClipping Clipping(IEnumerable<IGeometry> other)
        {
/*
             * So the algorithm can't take an list in on go.
             *      For each Geometry
             *          Add main region and create regions
             *          Go through other regions and add clipping.
             * Then continue
             */

            IShapeBuilder<ISecondaryRegion> clipping = new GeometryBuilder().Tolerance(tolerance);
            // Only Point1 is added, so a contour of n segments gives n points, and segment end
            // points are not added on their own.
            foreach (var lineSegment in geometry.OuterGeometry.ToLineSegments())
            {
                clipping.AddPoint(lineSegment.Point1.X, lineSegment.Point1.Y);
            }

            foreach (var hole in geometry.Holes)
            {
                // Each hole gets its own builder from NewHole, and its points go to that hole
                // instead of the outer shape.
                var holeClipping = clipping.NewHole();
                foreach (var lineSegment in hole.ToLineSegments())
                {
                    holeClipping.AddPoint(lineSegment.Point1.X, lineSegment.Point1.Y);
                }
            }

            // Builds the main shape into the clipping result. With an empty other sequence, this
            // is what gets returned.
            GeometryMerge.Clipping.IClipping result = clipping.Build().SecondRegion().Build();
            foreach (var otherGeometry in other)
            {
                // The new region is started from the current result, and the result is replaced
                // after Build, so each geometry adds onto all the ones before it.
                IShapeBuilder<GeometryMerge.Clipping.IClipping> clip = result.AddAnotherRegion();
                foreach (var lineSegment in otherGeometry.OuterGeometry.ToLineSegments())
                {
                    clip.AddPoint(lineSegment.Point1.X, lineSegment.Point1.Y);
                }
                foreach (var hole in otherGeometry.Holes)
                {
                    var holeClipping = clip.NewHole();
                    foreach (var lineSegment in hole.ToLineSegments())
                    {
                        holeClipping.AddPoint(lineSegment.Point1.X, lineSegment.Point1.Y);
                    }
                }
                result = clip.Build();
            }
            return result;
        }
    }
}
