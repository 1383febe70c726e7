using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Shells.Geometry;
using System;
using System.Collections.Generic;
using Common.InversionOfControl.Base;

namespace PREFAB.StruXML.Geometry {
    /// <summary>
    /// Provides methods to add geometry objects to a geometry builder.
    /// </summary>
    public static class GeometryBuilder {

        /// <summary>
        /// Adds a full <see cref="IGeometry"/> to the given <see cref="IContourBuilder{T}"/>.
        /// This includes the outer geometry and all its holes.
        /// </summary>
        /// <param name="geometryBuilder">The builder to add the outer geometry to.</param>
        /// <param name="geometry">The geometry to add.</param>
        public static T AddGeometry<T>(this IContourBuilder<IHoleBuilder<T>> geometryBuilder,
            IGeometry geometry) {
            // The outer contour must be built before holes, because AddContour returns the hole
            // builder that AddHoles needs; geometry is only finished by BuildGeometry after every
            // hole is added.
            return AddHoles(AddContour(geometryBuilder, geometry.OuterGeometry), geometry.Holes);
        }

        /// <summary>
        /// Adds a full <see cref="IGeometry"/> to the given <see cref="IOuterGeometry{T}"/>.
        /// This includes the outer geometry and all its holes.
        /// </summary>
        /// <param name="geometryBuilder">The builder to add the outer geometry to.</param>
        /// <param name="geometry">The geometry to add.</param>
        public static T AddGeometry<T>(this IOuterGeometry<T> geometryBuilder,
            IGeometry geometry) {
            // Opens the outer geometry builder and then uses the contour overload above, so both
            // overloads produce the same edges and holes.
            return geometryBuilder
                .OuterGeometry()
                .AddGeometry(geometry);
        }

        /// <summary>
        /// Adds the passed <paramref name="contour"/> to the <see cref="IContourBuilder{T}"/> and returns an
        /// <see cref="IHoleBuilder{T}"/> to which holes can be added.
        /// </summary>
        /// <returns>The <paramref name="geometryBuilder"/> with the added contour as <see cref="IHoleBuilder{T}"/></returns>
        private static IHoleBuilder<T> AddContour<T>(IContourBuilder<IHoleBuilder<T>> geometryBuilder, IContour contour) {
            // Edges are added in the order the contour lists them, so the exported outline follows
            // the same sequence.
            foreach (IEdge edge in contour.Edges) {
                // Start and end points are read for every edge but only line edges use them; arcs
                // and circles use the first point as centre instead.
                var startPoint = edge.GetStartPoint2D();
                var endPoint = edge.GetEndPoint2D();
                switch (edge.EdgeType) {
                    case EdgeType.Line:
                        geometryBuilder.AddLine()
                            .StartPoint(startPoint.X, startPoint.Y)
                            .EndPoint(endPoint.X, endPoint.Y)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined)
                            .BuildEdgeConnection();
                        break;
                    case EdgeType.Arc:
                        // An arc is described by centre, radius and angles rather than its end
                        // points, so Points[0] must hold the centre.
                        geometryBuilder.AddArc()
                            .Center(edge.Points[0].X, edge.Points[0].Y)
                            .Radius(edge.Radius)
                            .StartAngle(edge.StartAngle)
                            .EndAngle(edge.EndAngle)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined)
                            .BuildEdgeConnection();
                        break;
                    case EdgeType.Circle:
                        geometryBuilder.AddCircle()
                            .Center(edge.Points[0].X, edge.Points[0].Y)
                            .Radius(edge.Radius)
                            .EdgeConnectionGuid(edge.EdgeConnectionType)
                            .IsStartPointJoined(edge.IsStartPointJoined)
                            .IsEndPointJoined(edge.IsEndPointJoined)
                            .BuildEdgeConnection();
                        break;
                    // Any other edge type is logged as fatal and throws, so one unsupported edge
                    // aborts the whole geometry.
                    default:
                        IoC.Logger.Fatal("The given edge type is not supported");
                        throw new ArgumentOutOfRangeException("The given edge type is not supported");
                }
            }

            // Closes this contour and hands back the hole builder, whether the contour was the
            // outer one or a hole.
            return geometryBuilder.BuildContour();
        }

        /// <summary>
        /// Adds the passed <paramref name="holes"/> to the <see cref="IHoleBuilder{T}"/> and returns the
        /// built geometry.
        /// </summary>
        private static T AddHoles<T>(IHoleBuilder<T> holeBuilder,
            IEnumerable<IContour> holes) {
            // Each hole gets a fresh builder from AddHole; with no holes the geometry is built
            // from the outer contour alone.
            foreach (IContour holeContour in holes) {
                AddContour(holeBuilder.AddHole(), holeContour);
            }

            return holeBuilder.BuildGeometry();
        }
    }
}
