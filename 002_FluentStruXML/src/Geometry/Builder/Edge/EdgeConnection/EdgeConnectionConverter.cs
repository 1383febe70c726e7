/*
 * Converts one contour edge, held as 2D points, into a StruXML Edge_type record. The quaternion
 * supplies the orientation and the placement point the origin for global positions. Convert stores
 * the input edge and a fresh output in fields, then runs SetType, SetEdgeConnection and SetPoints
 * in that order, each filling part of the same output object. Because those fields are overwritten
 * on every call, one instance must not convert two edges at the same time.
 */
using System;
using System.Linq;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Contour;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection
{
    public class EdgeConnectionConverter : IConvert<Geometry.Contour.Edge, Edge_type>
    {
        private readonly Quaternion quaternion;
        private readonly Point3D placement;

        private Edge_type edgeType;
        private Geometry.Contour.Edge edge;

        public EdgeConnectionConverter(Quaternion quaternion, Point3D placement)
        {
            this.quaternion = quaternion;
            this.placement = placement;
        }

        public Edge_type Convert(Geometry.Contour.Edge input)
        {
            edge = input;
            edgeType = new Edge_type();

            SetType();
            SetEdgeConnection();
            SetPoints();

            return edgeType;
        }

        private void SetType()
        {
            // Lines carry only their type. Arcs and circles also get a radius and a normal derived
            // from the quaternion's forward vector, and arcs additionally get angles and an x
            // axis.
            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    edgeType.Type = Edgetype.LINE;
                    break;

                case EdgeType.Arc:
                    edgeType.Radius = edge.Radius;
                    ArcAngles();
                    edgeType.Type = Edgetype.ARC;
                    break;

                case Geometry.Contour.EdgeType.Circle:
                    Point3D forwardVector = quaternion.GetForwardVector();

                    edgeType.Radius = edge.Radius;
                    edgeType.Normal = new Point_type_3d(forwardVector.X, forwardVector.Y, forwardVector.Z);
                    edgeType.Type = Edgetype.CIRCLE;
                    break;

                default:
                    // Any edge type other than Line, Arc or Circle throws here, before the
                    // connection or the points are filled in.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetEdgeConnection()
        {
            // Guid.Empty means no connection was chosen, so Edge_connection stays unset. Otherwise
            // a new connection record references the chosen guid as its predefined rigidity and
            // gets a newly generated guid of its own on every conversion.
            if (edge.EdgeConnectionType == Guid.Empty) return;

            var reference = new Reference_type
            {
                Guid = edge.EdgeConnectionType.ToString()
            };

            edgeType.Edge_connection = new Ec_type
            {
                Guid = Guid.NewGuid().ToString(),
                Predefined_rigidity = reference,
                Action = Modification_type.Added,
                Last_change = DateTime.Now,
                Joined_start_point = edge.IsStartPointJoined,
                Joined_end_point = edge.IsEndPointJoined,
                Moving_local = edge.MovingLocal
            };
        }

        private void ArcAngles()
        {
            // The output arc always starts at angle 0 with a non-negative sweep, and the direction
            // moves into the normal, which is flipped when the angles run backwards. Example:
            // StartAngle 90 and EndAngle 30 give End_angle |90-30| = 60 and a negated forward
            // vector as the normal.
            Point3D forwardVector = quaternion.GetForwardVector();
            if (edge.EndAngle < edge.StartAngle)
                forwardVector.Scale(-1);

            edgeType.Start_angle = 0;
            edgeType.End_angle = Math.Abs(edge.StartAngle - edge.EndAngle);
            edgeType.Normal = new Point_type_3d(forwardVector.X, forwardVector.Y, forwardVector.Z);

            // The x axis is built from the center (the first point) and the arc's start point,
            // made a unit vector and rotated with the quaternion. A new Point3D is passed as the
            // origin argument instead of the placement.
            Point3D xAxisVector = new Point2D(edge.Points[0], edge.GetStartPoint2D()).ConvertToUnitVector()
                .TransformLocalToGlobal(quaternion, new Point3D());
            edgeType.X_axis = new Point_type_3d(xAxisVector.X, xAxisVector.Y, xAxisVector.Z);
        }

        private void SetPoints()
        {
            edgeType.Point = new System.Collections.Generic.List<Point_type_3d>();
            // Each stored point is transformed with the quaternion and the placement, and the
            // results are added in input order. For arcs and circles from the builders, that point
            // is the center.
            foreach (Point3D point in edge.Points.Select(edgePoint => edgePoint.TransformLocalToGlobal(quaternion, placement)))
            {
                edgeType.Point.Add(new Point_type_3d(point.X, point.Y, point.Z));
            }
        }
    }
}
