using System;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace Program.Tests.StruXML
{
    public class EdgeConnectionConverterTests
    {
        /// <summary>
        /// An arc is written from angle 0 over the absolute sweep; a clockwise arc (end angle below
        /// the start) flips the normal instead, and its x axis points at the start point.
        /// </summary>
        [Fact]
        public void ReversedArcIsWrittenWithFlippedNormal()
        {
            var edge = new Edge { EdgeType = EdgeType.Arc, Radius = 2, StartAngle = Math.PI / 2, EndAngle = Math.PI / 6 };
            edge.Points.Add(new Point2D(1, 1));

            var converter = new EdgeConnectionConverter(new Quaternion(1, 0, 0, 0), new Point3D(0, 0, 5));
            Edge_type result = converter.Convert(edge);

            Assert.Equal(Edgetype.ARC, result.Type);
            Assert.Equal(0, result.Start_angle);
            Assert.Equal(Math.PI / 3, result.End_angle.Value, 9);
            Assert.Equal(-1, result.Normal.Z, 9);
            Assert.Equal(0, result.X_axis.X, 9);
            Assert.Equal(1, result.X_axis.Y, 9);
            Assert.Equal(5, result.Point[0].Z);
            Assert.Null(result.Edge_connection);
        }
    }
}
