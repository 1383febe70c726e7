/*
 * Writes each 3D surface load through the fluent writer. It picks a force or moment entry, derives
 * intensity sample points and their values, and writes placement and rotation. It then adds the
 * outer contour edge by edge, every hole, the optional element assignment and the comment, and
 * finally calls Build. A constant load gets one value at its placement; otherwise three local
 * samples from the outline are read on the load's intensity plane and carried into global
 * coordinates. An unsupported edge type is logged and ends the export with an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.ExtensionMethods;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Shells.Geometry;
using SurfaceLoad = Fluent.StruXML.Loads.SurfaceLoad;

namespace WelveTia.StruXML.Loads;

public class SurfaceLoadStruXMLBuilder
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IFluentStruXML fluentStruXML;

    public SurfaceLoadStruXMLBuilder(IUnitOfWork unitOfWork, IFluentStruXML fluentStruXML)
    {
        this.unitOfWork = unitOfWork;
        this.fluentStruXML = fluentStruXML;
    }

    public void AddSurfaceLoads(IEnumerable<ISurfaceLoad3D> surfaceLoads)
    {
        foreach (var surfaceLoad in surfaceLoads)
        {
            Fluent.StruXML.Common.IGuidBuilder<
                Fluent.StruXML.Loads.Common.ILoadCaseGuidBuilder<
                    Fluent.StruXML.Common.IDirectionBuilder<
                        Fluent.StruXML.Common.ILocationBuilder<
                            SurfaceLoad.IQuaternionBuilder<
                                SurfaceLoad.ISurfaceLoadIntensityBuilder<
                                    IOuterGeometry<SurfaceLoad.ISurfaceLoadBuilder>>>>>>> surfaceLoadBuilder;
            if (surfaceLoad.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
            {
                surfaceLoadBuilder = fluentStruXML
                    .AddLoad()
                    .SurfaceLoad();
            }
            else
            {
                surfaceLoadBuilder = fluentStruXML
                    .AddLoad()
                    .SurfaceMoment();
            }

            var points = new List<Fluent.StruXML.Geometry.Point3D>();
            var valuesLoads = new List<double>();
            // For a constant load there is one sample at the placement, and its value is the Z of
            // the maximum-intensity point.
            if (surfaceLoad.IsForceConstant())
            {
                points.Add(new Fluent.StruXML.Geometry.Point3D(surfaceLoad.Placement.X, surfaceLoad.Placement.Y, surfaceLoad.Placement.Z));
                valuesLoads.Add(surfaceLoad.GetMaximumLoadIntensityPoint().Z);
            }
            else
            {
                var gridLineStringPointList = new List<Common.Geometry.Point2D>();
                // If the outline has any circle or arc, the samples come from the first such edge
                // instead of from edge start points.
                if (surfaceLoad.Geometry.OuterGeometry.Edges.Any(x =>
                        x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Circle ||
                        x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Arc))
                {
                    var circleEdge = surfaceLoad.Geometry.OuterGeometry.Edges.First(x =>
                        x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Circle ||
                        x.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Arc);
                    // The arc is rebuilt from the edge's centre, radius and angles and sampled at
                    // 0, π/2 and π. Three distinct points on a circle are never collinear.
                    var arcEdges = Common.Geometry.Arc2D.NewArc()
                        .Center(circleEdge.GetCenter())
                        .Radius(circleEdge.Radius)
                        .Clockwise()
                        .StartAngle(circleEdge.StartAngle)
                        .EndAngle(circleEdge.EndAngle);
                    gridLineStringPointList.Add(arcEdges.GetPointAtAngle(0));
                    gridLineStringPointList.Add(arcEdges.GetPointAtAngle(Math.PI / 2));
                    gridLineStringPointList.Add(arcEdges.GetPointAtAngle(Math.PI));
                }
                else
                {
                    // Otherwise the start points of the first three edges are used; an outline
                    // with fewer than three edges yields fewer samples.
                    gridLineStringPointList = surfaceLoad
                        .Geometry
                        .OuterGeometry
                        .Edges
                        .Take(3)
                        .Select(x => x.GetStartPoint2D())
                        .ToList();
                }

                // The samples are in the load's local 2D frame, so each is carried to global
                // coordinates with the load's quaternion and placement.
                points = gridLineStringPointList
                    .Select(x => x.TransformLocalToGlobal(surfaceLoad.Quaternion, surfaceLoad.Placement))
                    .Select(x => new Fluent.StruXML.Geometry.Point3D(x.X, x.Y, x.Z))
                    .ToList();
                // The values are read from the local plane at the same local samples and rounded
                // to 6 decimals, so points and values stay paired by index.
                valuesLoads = gridLineStringPointList
                    .Select(x => surfaceLoad.LocalLoadIntensityPlane.GetZ(x).Round(6))
                    .ToList();
            }

            // The call order is fixed by the builder stages: guid, load case, direction, location,
            // quaternion, intensities, then the outer geometry.
            var geometryOfStruXML = surfaceLoadBuilder
                .SetGuid(surfaceLoad.Guid)
                .LoadCase(surfaceLoad.LoadCaseGuid)
                .Direction(surfaceLoad.Direction.X, surfaceLoad.Direction.Y, surfaceLoad.Direction.Z)
                .Location(surfaceLoad.Placement.X, surfaceLoad.Placement.Y, surfaceLoad.Placement.Z)
                .Quaternion(surfaceLoad.Quaternion.W, surfaceLoad.Quaternion.X, 
                    surfaceLoad.Quaternion.Y, surfaceLoad.Quaternion.Z)
                .SetIntensities(points, valuesLoads)
                .OuterGeometry();
            // AddContour returns the builder it received once the edges have been added, and the
            // chain continues from it.
            geometryOfStruXML =
                AddContour(geometryOfStruXML, surfaceLoad.Geometry.OuterGeometry);

            // Closing the outer contour yields the hole stage.
            IHoleBuilder<SurfaceLoad.ISurfaceLoadBuilder>? holeBuilder = geometryOfStruXML
                .BuildContour();

            // AddHoles returns the final stage, which takes the assignment, the comment and Build.
            var supportBuilder = AddHoles(holeBuilder, surfaceLoad.Geometry.Holes);
            if (this.unitOfWork.OtherProjectInformationRepository.GetAssignLoadToStruXML())
            {
                supportBuilder = supportBuilder
                    .AssignedToStructure(surfaceLoad.AssignedToElementGuid);
            }

            supportBuilder
                .Comment(surfaceLoad.Comment)
                .Build();
        }
    }

    /// <summary>
    /// Adds a contour's edges in stored order to the given builder. Lines use their 2D start and
    /// end points, while arcs and circles use Points[0] as centre plus the radius. Every edge
    /// passes its connection type and its start and end joined flags.
    /// </summary>
    private static IContourBuilder<IHoleBuilder<SurfaceLoad.ISurfaceLoadBuilder>> AddContour(
        IContourBuilder<IHoleBuilder<SurfaceLoad.ISurfaceLoadBuilder>> geometryBuilder,
        IContour contour)
    {
        foreach (var edge in contour.Edges)
        {
            // Start and end points are computed for every edge, but only the Line case reads them.
            var startPoint = edge.GetStartPoint2D();
            var endPoint = edge.GetEndPoint2D();
            switch (edge.EdgeType)
            {
                case Domain.DataTransferObject.Enums.EdgeType.Line:
                    geometryBuilder
                        .AddLine()
                        .StartPoint(startPoint.X, startPoint.Y)
                        .EndPoint(endPoint.X, endPoint.Y)
                        .EdgeConnectionGuid(edge.EdgeConnectionType)
                        .IsStartPointJoined(edge.IsStartPointJoined)
                        .IsEndPointJoined(edge.IsEndPointJoined)
                        .BuildEdgeConnection();
                    break;
                case Domain.DataTransferObject.Enums.EdgeType.Arc:
                    geometryBuilder
                        .AddArc()
                        .Center(edge.Points[0].X, edge.Points[0].Y)
                        .Radius(edge.Radius)
                        .StartAngle(edge.StartAngle)
                        .EndAngle(edge.EndAngle)
                        .EdgeConnectionGuid(edge.EdgeConnectionType)
                        .IsStartPointJoined(edge.IsStartPointJoined)
                        .IsEndPointJoined(edge.IsEndPointJoined)
                        .BuildEdgeConnection();
                    break;
                case Domain.DataTransferObject.Enums.EdgeType.Circle:
                    geometryBuilder
                        .AddCircle()
                        .Center(edge.Points[0].X, edge.Points[0].Y)
                        .Radius(edge.Radius)
                        .EdgeConnectionGuid(edge.EdgeConnectionType)
                        .IsStartPointJoined(edge.IsStartPointJoined)
                        .IsEndPointJoined(edge.IsEndPointJoined)
                        .BuildEdgeConnection();
                    break;
                // Any other edge type is logged as fatal and throws ArgumentOutOfRangeException,
                // which stops this load and all that follow.
                default:
                    Common.InversionOfControl.Base.IoC.Logger.Fatal(
                        $"The given edge type is not supported");
                    throw new ArgumentOutOfRangeException(
                        @"The given edge type is not supported");
            }
        }

        return geometryBuilder;
    }

    /// <summary>
    /// Each hole opens a new contour through AddHole, and AddContour fills it. BuildGeometry is
    /// then called on the hole stage, directly when there are no holes.
    /// </summary>
    private static SurfaceLoad.ISurfaceLoadBuilder AddHoles(
        IHoleBuilder<SurfaceLoad.ISurfaceLoadBuilder> holeBuilder,
        IEnumerable<IContour> holes)
    {
        foreach (var innerContour in holes)
        {
            IContourBuilder<IHoleBuilder<SurfaceLoad.ISurfaceLoadBuilder>> holeContourBuilder =
                holeBuilder
                     .AddHole();

            holeContourBuilder = AddContour(holeContourBuilder, innerContour);
        }

        return holeBuilder.BuildGeometry();
    }
}
