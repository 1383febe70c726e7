/*
 * Adds point supports at shell corners, but only when every shell lies in a vertical plane. It
 * creates one low-stiffness connection with a new GUID and gathers each distinct global corner
 * position once. It then writes the connection and the supports through IStruXMLBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Domain.DataTransferObject.EdgeConnection;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.StruXML;

namespace PREFAB.StruXML.Supports
{
    public class PointSupportStruXMLExport
    {
        private readonly IStruXMLBuilder struXMLBuilder;

        public PointSupportStruXMLExport(IStruXMLBuilder struXMLBuilder)
        {
            this.struXMLBuilder = struXMLBuilder;
        }

        public void Export(IReadOnlyCollection<IElementDefinition<ICoverMark>> shells)
        {
            // The export runs only if every normal has a Z component of magnitude at most 0.00001.
            // A wall with normal (1,0,0) passes. A slab with normal (0,0,1) has |Z| = 1, which
            // cancels the whole export even if the other shells are walls. An empty collection
            // passes and writes the connection with no points.
            if (shells.Any(x => 0.00001 < Math.Abs(x.Element.GetPlane().NormalVector3D.Z)))
            {
                return;
            }

            var edgeConnection = CreateLowStiffnessConnection();
            var points = CollectSupportPoints(shells, edgeConnection.Guid);

            // The connection is added before the point supports that refer to its GUID.
            struXMLBuilder
                .AddSupportConnections(new List<IEdgeConnection> { edgeConnection })
                .AddPointSupports(points);
        }

        private static EdgeConnection CreateLowStiffnessConnection()
        {
            // Translation stiffness is 5 in both directions on all three axes. Rotational
            // stiffness is 0 on all three axes.
            return new EdgeConnection
            {
                Guid = Guid.NewGuid(),
                Name = "PREFAB Low stiffness",
                Stiffnesses = new Stiffnesses
                {
                    MovingLocalX = new Stiffness(5, 5),
                    MovingLocalY = new Stiffness(5, 5),
                    MovingLocalZ = new Stiffness(5, 5),
                    RotationLocalX = new Stiffness(0, 0),
                    RotationLocalY = new Stiffness(0, 0),
                    RotationLocalZ = new Stiffness(0, 0),
                }
            };
        }

        private static List<IPointSupport> CollectSupportPoints(IEnumerable<IElementDefinition<ICoverMark>> shells, Guid edgeConnectionGuid)
        {
            var result = new List<IPointSupport>();
            // Deduplication across shells happens in global coordinates, so a corner shared by two
            // shells gets only one support.
            var visited = new HashSet<Point3D>(new Point3DComparer(3));

            foreach (var shell in shells)
            {
                // Within one shell, deduplication happens in local 2D, so the shared endpoint of
                // two neighbouring edges is counted once. Only the outer geometry's edges are
                // read.
                var localVertices = new HashSet<Point2D>(new Point2DComparer(2));

                foreach (var edge in shell.Mark.Geometry.OuterGeometry.Edges)
                {
                    localVertices.Add(edge.GetStartPoint2D());
                    localVertices.Add(edge.GetEndPoint2D());
                }

                foreach (var v in localVertices)
                {
                    var global = shell.TransformLocalToGlobal(v);
                    // The first shell to reach a position wins, and its rotation is used for that
                    // support.
                    if (visited.Add(global))
                    {
                        result.Add(new Domain.Models.Dimension.Support.PointSupport
                        {
                            Guid = Guid.NewGuid(),
                            Position = global,
                            Rotation = shell.Element.Quaternion,
                            EdgeType = edgeConnectionGuid,
                        });
                    }
                }
            }
            return result;
        }
    }
}
