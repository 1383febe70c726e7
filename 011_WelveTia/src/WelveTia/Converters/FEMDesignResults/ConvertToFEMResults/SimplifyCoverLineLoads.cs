using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;

namespace WelveTia.Converters.FEMDesignResults.ConvertToFEMResults
{
    /// <summary>
    /// The analysis program gives a cover's line load on an element in sections, one per finite
    /// element along it. Sections that go on along the same line in the same direction, with the
    /// value going on at the same rate, are joined into one load, which is the same load.
    /// </summary>
    public class SimplifyCoverLineLoads
    {
        private const double Tolerance = 1e-6;

        public IEnumerable<ILineLoad3D> MergeCoverLineLoads(List<ILineLoad3D> lineLoads)
        {
            var merged = new List<ILineLoad3D>();
            foreach (var lineLoad in lineLoads)
            {
                var previous = merged.Count > 0 ? merged[merged.Count - 1] : null;
                if (previous != null && GoesOn(previous, lineLoad))
                {
                    previous.End = lineLoad.End;
                    previous.EndValue = lineLoad.EndValue;
                    continue;
                }

                merged.Add(lineLoad);
            }

            return merged;
        }

        private static bool GoesOn(ILineLoad3D previous, ILineLoad3D next)
        {
            if (!previous.End.Equals(next.Start, Tolerance) || !previous.Direction.Equals(next.Direction, Tolerance) ||
                Math.Abs(previous.EndValue - next.StartValue) > Tolerance)
            {
                return false;
            }

            var previousLength = previous.Start.LengthToPoint(previous.End);
            var nextLength = next.Start.LengthToPoint(next.End);
            var previousAlong = new Point3D(previous.Start, previous.End).ConvertToUnitVector();
            var nextAlong = new Point3D(next.Start, next.End).ConvertToUnitVector();
            return previousAlong.Equals(nextAlong, Tolerance) &&
                   Math.Abs((previous.EndValue - previous.StartValue) / previousLength - (next.EndValue - next.StartValue) / nextLength) < Tolerance;
        }
    }
}
