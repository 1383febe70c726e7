/*
 * Computes a volume and its center for a 2D geometry relative to a plane. Each edge of the outer
 * boundary and then of every hole adds its share through the Common.Math.Volume formulas. The edge
 * type selects the line, arc or circle formula, and edges of any other type add nothing. The outer
 * boundary's winding sets a multiplier, -1 for clockwise and +1 otherwise, which is applied to the
 * sums. GetCenterOfVolume computes the total volume first, because each per-edge center formula
 * takes it as input.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using common = Common.Math.Volume;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using System.Linq;
namespace Domain.Mathematics.Volume
{
    public class Volume
    {
        public double GetVolume(IGeometry geometry, Plane plane)
        {

            double result = 0;

            // Example: for a clockwise outer boundary the multiplier is -1, so the summed result
            // is negated at the end.
            var edgeMultiplier =  geometry.DeepCopy().OuterGeometry.Clockwise() ? -1 : 1;

            // Each edge's contribution comes from its own formula; the outer boundary's edges are
            // added without any per-edge sign change.
            foreach (var edge in geometry.DeepCopy().OuterGeometry.Edges)
            {

                switch (edge.EdgeType)
                {

                    case EdgeType.Line:

                        result += common.Volume.VolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment()
                            .Point1(edge.GetStartPoint2D())
                            .Point2(edge.GetEndPoint2D()));

                        break;

                    case EdgeType.Arc:

                        result += common.Volume.VolumeByPlaneAndArc(plane, Arc2D.NewArc()
                            .Center(edge.Points.First().DeepCopy())
                            .Radius(edge.Radius)
                            .StartAngle(edge.StartAngle)
                            .EndAngle(edge.EndAngle));

                        break;

                    case EdgeType.Circle:

                        result += common.Volume.VolumeByPlaneAndCircle(plane, Circle2D.NewCircle()
                            .Center(edge.Points.First().DeepCopy())
                            .Radius(edge.Radius));

                        break;

                }
                
            }


            // Hole lines and arcs are added as they stand, so their sign comes from the hole
            // edges' own direction. Hole circles are handled separately below.
            foreach (var edge in geometry.DeepCopy().Holes.SelectMany(x => x.Edges))
            {

                switch (edge.EdgeType)
                {

                    case EdgeType.Line:

                        result += common.Volume.VolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment()
                            .Point1(edge.GetStartPoint2D())
                            .Point2(edge.GetEndPoint2D()));

                        break;

                    case EdgeType.Arc:

                        result += common.Volume.VolumeByPlaneAndArc(plane, Arc2D.NewArc()
                            .Center(edge.Points.First().DeepCopy())
                            .Radius(edge.Radius)
                            .StartAngle(edge.StartAngle)
                            .EndAngle(edge.EndAngle));

                        break;

                    case EdgeType.Circle:

                        // A hole circle always reduces the returned value by its volume. With
                        // multiplier -1, result += c and the final negation gives -c; with +1,
                        // result -= c and the final step keeps -c.
                        result -= edgeMultiplier * common.Volume.VolumeByPlaneAndCircle(plane, Circle2D.NewCircle()
                            .Center(edge.Points.First().DeepCopy())
                            .Radius(edge.Radius));

                        break;

                }

            }

            // Applies the winding sign to the combined outer and hole sum.
            return edgeMultiplier * result;

        }

        /// <summary>
        /// Sums per-edge center contributions, each computed with the total volume from GetVolume.
        /// Unlike GetVolume, this method reads the geometry directly instead of from DeepCopy, and
        /// passes the first edge point as the center as is.
        /// </summary>
        public Point2D GetCenterOfVolume(IGeometry geometry, Plane plane)
        {

            var sumOfCenters = new Point2D();

            Point2D centerOfVolume = new Point2D();

            var volume = GetVolume(geometry, plane);

            var edgeMultiplier = geometry.OuterGeometry.Clockwise() ? -1 : 1;

            foreach (var edge in geometry.OuterGeometry.Edges)
            {

                switch (edge.EdgeType)
                {

                    case EdgeType.Line:

                        // Outer line edges use edge.GetLineSegment, while hole line edges below
                        // build the segment from the start and end points.
                        centerOfVolume = common.Volume.CenterOfVolumeByPlaneAndLineSegment(plane, edge.GetLineSegment(), volume);

                        break;

                    case EdgeType.Arc:

                        // Arc formulas take the winding multiplier as an argument; line and circle
                        // formulas do not.
                        centerOfVolume = common.Volume.CenterOfVolumeByPlaneAndArc(plane, Arc2D.NewArc()
                            .Center(edge.Points.First())
                            .Radius(edge.Radius)
                            .StartAngle(edge.StartAngle)
                            .EndAngle(edge.EndAngle), volume, edgeMultiplier);

                        break;

                    case EdgeType.Circle:

                        centerOfVolume = common.Volume.CenterOfVolumeByPlaneAndCircle(plane, Circle2D.NewCircle()
                            .Center(edge.Points.First())
                            .Radius(edge.Radius), volume);

                        break;

                }

                sumOfCenters.Add(centerOfVolume);

            }

            foreach (var edge in geometry.Holes.SelectMany(x => x.Edges))
            {

                switch (edge.EdgeType)
                {

                    case EdgeType.Line:

                        centerOfVolume = common.Volume.CenterOfVolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment()
                            .Point1(edge.GetStartPoint2D())
                            .Point2(edge.GetEndPoint2D()), volume);

                        break;

                    case EdgeType.Arc:

                        centerOfVolume = common.Volume.CenterOfVolumeByPlaneAndArc(plane, Arc2D.NewArc()
                            .Center(edge.Points.First())
                            .Radius(edge.Radius)
                            .StartAngle(edge.StartAngle)
                            .EndAngle(edge.EndAngle), volume, edgeMultiplier);

                        break;

                    case EdgeType.Circle:

                        // Scaling by -multiplier here, followed by the final scale by multiplier,
                        // gives -m·m = -1, so a hole circle's center contribution is always
                        // negated.
                        centerOfVolume = common.Volume.CenterOfVolumeByPlaneAndCircle(plane, Circle2D.NewCircle()
                            .Center(edge.Points.First())
                            .Radius(edge.Radius), volume).Scale(-edgeMultiplier);

                        break;

                }

                sumOfCenters.Add(centerOfVolume);

            }

            // Applies the winding sign to the summed center contributions, matching GetVolume.
            return sumOfCenters.Scale(edgeMultiplier);

        }

    }
}
