/*
 * Holds the state of one clipping request: the tolerance, the primary region and the list of
 * secondary regions. The calculators read these through Primary, Secondary and GetTolerance.
 */
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using GeometryMerge.Geometry;
using GeometryMerge.Clipping;

namespace GeometryMerge.Region
{
    public class GeometryBuilder : IClip
    {
        private PrimaryRegion primaryRegion;
        private Clipping.Clipper? clipper;
        private double tolerance;
        private readonly List<SecondaryRegion> secondaryRegions = new();

        /// <summary>
        /// Resets the request and wires the chain: the primary shape's Build yields the first
        /// secondary region, whose Build yields the clipper. Call this before anything reads the
        /// regions.
        /// </summary>
        public IShapeBuilder<ISecondaryRegion> Tolerance(double inputTolerance)
        {
            tolerance = inputTolerance;
            secondaryRegions.Clear();
            clipper = new Clipping.Clipper(this);
            var secondaryRegion = new SecondaryRegion(clipper, tolerance);
            primaryRegion = new PrimaryRegion(secondaryRegion, tolerance);
            secondaryRegions.Add(secondaryRegion);
            return primaryRegion.Initialize();
        }

        internal IShapeBuilder<IClipping> AddAnotherRegion()
        {
            // Build on each added region also returns the same clipper, so chaining can continue.
            var secondaryRegion = new SecondaryRegion(clipper, tolerance);
            secondaryRegions.Add(secondaryRegion);
            return secondaryRegion.SecondRegion();
        }

        internal IEnumerable<Path64?> Primary()
        {
            return primaryRegion.Shape();
        }

        internal IEnumerable<IEnumerable<Path64?>> Secondary()
        {
            return secondaryRegions.Select(x => x.Shape());
        }

        internal double GetTolerance()
        {
            return tolerance;
        }
    }
}
