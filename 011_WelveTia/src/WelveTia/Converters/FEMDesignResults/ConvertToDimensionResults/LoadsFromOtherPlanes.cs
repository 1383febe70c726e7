using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using Math = System.Math;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Point2D = Common.Geometry.Point2D;
using Point3D = Common.Geometry.Point3D;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class LoadsFromOtherPlanes
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;

        public LoadsFromOtherPlanes([NotNull] IUnitOfWork unitOfWork, [NotNull] IElementJoinedMarkService elementJoinedMarkService,
            [NotNull] IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
        }

        public List<ILineLoad3D> GetLineLoadsFromOtherPlanes(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, bool withLoadsInEdgeConnection)
        {
            var retVal = new List<ILineLoad3D>();
            var elements = elementJoinedMarkService.GetShellsNotCoverNotOnSelectedPlane(plane).ToList();
            var listBox3D = new List<BoundingBox3D>();
            foreach (var elementDefinition in planeelements)
            {
                listBox3D.Add(elementDefinition.GetBoundingBox3D());
            }
            // The plane elements' combined box prefilters the other shells. Only those whose box
            // intersects it have their edges examined.
            var boundingBox3D = new BoundingBox3D(listBox3D);
            foreach (var otherElements in elements)
            {
                if (otherElements.GetBoundingBox3D().IsIntersecting(boundingBox3D))
                {
                    foreach (var geometry in elementService.GetGeometries(otherElements.Element))
                    {
                        foreach (var edge in geometry.OuterGeometry.Edges)
                        {
                            foreach (var lineLoad in GetEdgeLineLoad(plane, planeelements, quaternion, otherElements.Element, edge, withLoadsInEdgeConnection))
                            {
                                retVal.Add(lineLoad);
                            }
                        }
                        // Hole edges are processed like outer edges, so connections on hole
                        // boundaries also give loads.
                        foreach (var contour in geometry.Holes)
                        {
                            foreach (var edge in contour.Edges)
                            {
                                foreach (var lineLoad in GetEdgeLineLoad(plane, planeelements, quaternion, otherElements.Element, edge, withLoadsInEdgeConnection))
                                {
                                    retVal.Add(lineLoad);
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        public List<IPointLoad> GetBarLoads(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, bool withLoadsInEdgeConnection = true)
        {
            var retVal = new List<IPointLoad>();
            // Bar loads are collected once per load combination calculated in FEM-Design. Each
            // load carries its combination's guid as LoadCaseGuid.
            foreach (var loadcombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign())
            {
                foreach (var pointload in GetBarLoads(plane, planeelements, quaternion, loadcombination.Guid, withLoadsInEdgeConnection))
                {
                    retVal.Add(pointload);
                }
            }
            return retVal;
        }

        private List<IPointLoad> GetBarLoads(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, Guid loadCombinationGuid, bool withLoadsInEdgeConnection = true)
        {
            var retVal = new List<IPointLoad>();
            var elements = elementJoinedMarkService.GetAllBarElements().ToList();
            foreach (var barElement in elements)
            {
                var barmark = elementService.GetElementMark(barElement.Element.Guid);
                IEdge edge;
                // Only beams, columns, trusses and fictitious bars have an edge. For any other
                // type the edge is null, and GetBarLoad reads its EdgeType.
                switch (elementService.GetElementType(barElement.Element.Guid))
                {
                    case ElementType.Beam:
                    case ElementType.Column:
                    case ElementType.Truss:
                        var bar = unitOfWork.BarRepository.Get(barElement.Element.MarkGuid);
                        edge = bar.Edge!;
                        break;
                    case ElementType.FictitiousBar:
                        var fictitiousbar = unitOfWork.FictitiousBarRepository.Get(barElement.Element.MarkGuid);
                        edge = fictitiousbar.Edge!;
                        break;
                    default:
                        edge = null!;
                        break;
                }

                foreach (var pointload in GetBarLoad(plane, planeelements, quaternion, loadCombinationGuid, barElement.Element, edge, withLoadsInEdgeConnection))
                {
                    retVal.Add(pointload);
                }
            }
            return retVal;
        }

        private List<ILineLoad3D> GetEdgeLineLoad(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, IElement otherElement, IEdge otherEdge, bool withLoadsInEdgeConnection)
        {
            var retVal = new List<ILineLoad3D>();
            if (otherEdge.EdgeType == EdgeType.Normal)
            {
                // Edges without an edge connection have no connection line results, so they are
                // skipped.
                if (otherEdge.EdgeConnectionType != Guid.Empty)
                {
                    var otherPoint1 = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                    var otherPoint2 = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                    var vector = new Point3D(otherPoint1, otherPoint2);
                    // Only edges lying in the chosen plane within the tolerance given by the last
                    // argument are converted. Edges of the other element that merely cross the
                    // plane are ignored.
                    if (plane.IsOnPlane(otherPoint1, vector, 6))
                    {
                        var otherGeometry = elementService.GetGeometry(otherElement, otherEdge).GetContour(otherEdge);
                        foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().ToList())
                        {
                            // Results are looked up by the edge's connection line index. A
                            // combination with no stored result for that line is skipped.
                            var dimensionResultLine = unitOfWork.DimensionResultRepository.GetDimensionResult(
                                loadCombination.Guid,
                                otherElement.Guid,
                                elementService.GetEdgeConnectionLineIndex(otherElement, otherEdge));
                            if (dimensionResultLine != null)
                            {
                                foreach (var lineDistribution in dimensionResultLine.ForceDistribution.X)
                                {
                                    var lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, otherGeometry, otherEdge, otherPoint1, otherPoint2,
                                        lineDistribution, ForceType.ForceX, withLoadsInEdgeConnection);
                                    if (lineLoad3D != null)
                                    {
                                        retVal.Add(lineLoad3D);
                                    }
                                }
                                foreach (var lineDistribution in dimensionResultLine.ForceDistribution.Y)
                                {
                                    var lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, otherGeometry, otherEdge, otherPoint1, otherPoint2,
                                        lineDistribution, ForceType.ForceY, withLoadsInEdgeConnection);
                                    if (lineLoad3D != null)
                                    {
                                        retVal.Add(lineLoad3D);
                                    }
                                }
                                foreach (var lineDistribution in dimensionResultLine.ForceDistribution.Z)
                                {
                                    var lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, otherGeometry, otherEdge, otherPoint1, otherPoint2,
                                        lineDistribution, ForceType.ForceZ, withLoadsInEdgeConnection);
                                    if (lineLoad3D != null)
                                    {
                                        retVal.Add(lineLoad3D);
                                    }
                                }
                                foreach (var lineDistribution in dimensionResultLine.MomentDistribution.X)
                                {
                                    var lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, otherGeometry, otherEdge, otherPoint1, otherPoint2,
                                        lineDistribution, ForceType.MomentX, withLoadsInEdgeConnection);
                                    if (lineLoad3D != null)
                                    {
                                        retVal.Add(lineLoad3D);
                                    }
                                }
                                foreach (var lineDistribution in dimensionResultLine.MomentDistribution.Y)
                                {
                                    var lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, otherGeometry, otherEdge, otherPoint1, otherPoint2,
                                        lineDistribution, ForceType.MomentY, withLoadsInEdgeConnection);
                                    if (lineLoad3D != null)
                                    {
                                        retVal.Add(lineLoad3D);
                                    }
                                }
                                foreach (var lineDistribution in dimensionResultLine.MomentDistribution.Z)
                                {
                                    var lineLoad3D = AddLineLoadFromOtherEdge(plane, planeelements, quaternion, loadCombination.Guid, otherElement, otherGeometry, otherEdge, otherPoint1, otherPoint2,
                                        lineDistribution, ForceType.MomentZ, withLoadsInEdgeConnection);
                                    if (lineLoad3D != null)
                                    {
                                        retVal.Add(lineLoad3D);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        private List<IPointLoad> GetBarLoad(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, Guid loadCombinationGuid, IElement otherElement, IEdge otherEdge, bool withLoadsInEdgeConnection)
        {
            var retVal = new List<IPointLoad>();
            if (otherEdge.EdgeType == EdgeType.Normal)
            {
                // Line index 0 is used for every bar, so each bar is expected to have a single
                // result line.
                var fEMResult = unitOfWork.FEMResultRepository.GetAllFEMResultWithinLoadCombinationElementAndLineIndex(loadCombinationGuid, otherElement.Guid, 0);
                var otherPoint1 = otherEdge.Points[0].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var otherPoint2 = otherEdge.Points[1].TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var originPoint = new Point2D(0, 0).TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var XPoint = new Point2D(1, 0).TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var YPoint = new Point2D(0, 1).TransformLocalToGlobal(otherElement.Quaternion, otherElement.Placement);
                var ZPoint = new Point3D(0, 0, 1).TransformPoint(otherElement.Quaternion).Add(otherElement.Placement);
                var XVector = new Point3D(originPoint, XPoint);
                var YVector = new Point3D(originPoint, YPoint);
                var ZVector = new Point3D(originPoint, ZPoint);

                // Each end gets its own loads only when that end lies on the plane within the
                // tolerance of 5.
                if (plane.IsPointOnPlane(otherPoint1, 5))
                {
                    var lineResult = new LineResult();
                    lineResult.Moment = new Force();
                    lineResult.Force = new Force();
                    // At the start end, X is kept while Y and Z are negated for both force and
                    // moment. The end at line 265 uses the opposite pattern, so each end's
                    // internal force is turned into the load the bar puts on the plane.
                    lineResult.Force.X = fEMResult.LineResults.First().Force.X;
                    lineResult.Force.Y = -fEMResult.LineResults.First().Force.Y;
                    lineResult.Force.Z = -fEMResult.LineResults.First().Force.Z;
                    lineResult.Moment.X = fEMResult.LineResults.First().Moment.X;
                    lineResult.Moment.Y = -fEMResult.LineResults.First().Moment.Y;
                    lineResult.Moment.Z = -fEMResult.LineResults.First().Moment.Z;

                    var assignedToElementGuid = GetElement(planeelements, otherPoint1, withLoadsInEdgeConnection);
                    var barForceXLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint1, XVector, lineResult.Force.X, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceXLoad != null) { retVal.Add(barForceXLoad); }
                    var barForceYLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint1, YVector, lineResult.Force.Y, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceYLoad != null) { retVal.Add(barForceYLoad); }
                    var barForceZLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint1, ZVector, lineResult.Force.Z, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceZLoad != null) { retVal.Add(barForceZLoad); }
                    var barForceXMomLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint1, XVector, lineResult.Moment.X, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceXMomLoad != null) { retVal.Add(barForceXMomLoad); }
                    var barForceYMomLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint1, YVector, lineResult.Moment.Y, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceYMomLoad != null) { retVal.Add(barForceYMomLoad); }
                    var barForceZMomLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint1, ZVector, lineResult.Moment.Z, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceZMomLoad != null) { retVal.Add(barForceZMomLoad); }
                }

                if (plane.IsPointOnPlane(otherPoint2, 5))
                {
                    var lineResult = new LineResult();
                    lineResult.Moment = new Force();
                    lineResult.Force = new Force();
                    var assignedToElementGuid = GetElement(planeelements, otherPoint2, withLoadsInEdgeConnection);
                    lineResult.Force.X = -fEMResult.LineResults.Last().Force.X;
                    lineResult.Force.Y = fEMResult.LineResults.Last().Force.Y;
                    lineResult.Force.Z = fEMResult.LineResults.Last().Force.Z;
                    lineResult.Moment.X = -fEMResult.LineResults.Last().Moment.X;
                    lineResult.Moment.Y = fEMResult.LineResults.Last().Moment.Y;
                    lineResult.Moment.Z = fEMResult.LineResults.Last().Moment.Z;

                    var barForceXLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint2, XVector, lineResult.Force.X, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceXLoad != null) { retVal.Add(barForceXLoad); }
                    var barForceYLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint2, YVector, lineResult.Force.Y, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceYLoad != null) { retVal.Add(barForceYLoad); }
                    var barForceZLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint2, ZVector, lineResult.Force.Z, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceZLoad != null) { retVal.Add(barForceZLoad); }
                    var barForceXMomLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint2, XVector, lineResult.Moment.X, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceXMomLoad != null) { retVal.Add(barForceXMomLoad); }
                    var barForceYMomLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint2, YVector, lineResult.Moment.Y, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceYMomLoad != null) { retVal.Add(barForceYMomLoad); }
                    var barForceZMomLoad = AddBarLoad(plane, loadCombinationGuid, otherPoint2, ZVector, lineResult.Moment.Z, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                    if (barForceZMomLoad != null) { retVal.Add(barForceZMomLoad); }
                }

                // Only the inner pairs of results are visited. Result 2i-1 and result 2i share a
                // placement, so their difference is the jump in force at that point. The first
                // result and the last result are the bar ends and are handled above. Example: with
                // 6 results, i runs only as 1 and 2, pairing (1,2) and (3,4).
                for (int i = 1; i < fEMResult.LineResults.Count() / 2; i++)
                {
                    // The placement is measured along the bar's local X axis from the first end
                    // point. That axis is a unit vector, so the placement is used directly as a
                    // distance.
                    var newPoint = new Point3D(
                        otherPoint1.X + XVector.X * fEMResult.LineResults[2 * i - 1].Placement,
                        otherPoint1.Y + XVector.Y * fEMResult.LineResults[2 * i - 1].Placement,
                        otherPoint1.Z + XVector.Z * fEMResult.LineResults[2 * i - 1].Placement);
                    if (plane.IsPointOnPlane(newPoint, 5))
                    {
                        var assignedToElementGuid = GetElement(planeelements, newPoint, withLoadsInEdgeConnection);
                        var lineResult = new LineResult();
                        lineResult.Moment = new Force();
                        lineResult.Force = new Force();
                        // The signs here are the reverse of those on the Y and Z components and on
                        // the moments. This keeps each inner jump consistent with the end
                        // convention used above, where the start end keeps X and negates Y and Z.
                        lineResult.Force.X = +fEMResult.LineResults[2 * i].Force.X - fEMResult.LineResults[2 * i - 1].Force.X;
                        lineResult.Force.Y = -fEMResult.LineResults[2 * i].Force.Y + fEMResult.LineResults[2 * i - 1].Force.Y;
                        lineResult.Force.Z = -fEMResult.LineResults[2 * i].Force.Z + fEMResult.LineResults[2 * i - 1].Force.Z;
                        lineResult.Moment.X = fEMResult.LineResults[2 * i].Moment.X - fEMResult.LineResults[2 * i - 1].Moment.X;
                        lineResult.Moment.Y = -fEMResult.LineResults[2 * i].Moment.Y + fEMResult.LineResults[2 * i - 1].Moment.Y;
                        lineResult.Moment.Z = -fEMResult.LineResults[2 * i].Moment.Z + fEMResult.LineResults[2 * i - 1].Moment.Z;

                        var barForceXLoad = AddBarLoad(plane, loadCombinationGuid, newPoint, XVector, lineResult.Force.X, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                        if (barForceXLoad != null) { retVal.Add(barForceXLoad); }
                        var barForceYLoad = AddBarLoad(plane, loadCombinationGuid, newPoint, YVector, lineResult.Force.Y, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                        if (barForceYLoad != null) { retVal.Add(barForceYLoad); }
                        var barForceZLoad = AddBarLoad(plane, loadCombinationGuid, newPoint, ZVector, lineResult.Force.Z, LoadType.Force, assignedToElementGuid, withLoadsInEdgeConnection);
                        if (barForceZLoad != null) { retVal.Add(barForceZLoad); }
                        var barForceXMomLoad = AddBarLoad(plane, loadCombinationGuid, newPoint, XVector, lineResult.Moment.X, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                        if (barForceXMomLoad != null) { retVal.Add(barForceXMomLoad); }
                        var barForceYMomLoad = AddBarLoad(plane, loadCombinationGuid, newPoint, YVector, lineResult.Moment.Y, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                        if (barForceYMomLoad != null) { retVal.Add(barForceYMomLoad); }
                        var barForceZMomLoad = AddBarLoad(plane, loadCombinationGuid, newPoint, ZVector, lineResult.Moment.Z, LoadType.Moment, assignedToElementGuid, withLoadsInEdgeConnection);
                        if (barForceZMomLoad != null) { retVal.Add(barForceZMomLoad); }
                    }
                }
            }
            return retVal;
        }

        private ILineLoad3D AddLineLoadFromOtherEdge(Plane plane, IEnumerable<IElementDefinition<ICoverMark>> planeelements, Quaternion quaternion, Guid loadCombinationGuid, IElement otherElement, IContour? otherContour, IEdge otherEdge, Point3D otherPoint1, Point3D otherPoint2, ILineDistribution otherLineDistribution, ForceType otherForceType, bool withLoadsInEdgeConnection = true)
        {
            ILineLoad3D? retVal = null;
            // x1 and x2 are distances along the other edge from its first point. They are scaled
            // by the edge length, so an x of half the length gives the midpoint.
            var newPoint1 = NewOtherPoint(otherLineDistribution.x1, otherPoint1, otherPoint2);
            var newPoint2 = NewOtherPoint(otherLineDistribution.x2, otherPoint1, otherPoint2);
            // The edge handed to FindVector3DYUnitVector is built in the plane's local coordinates
            // from the full edge end points, not from the distribution points. Its perpendicular
            // therefore depends only on the edge direction.
            var newLocalPoint1 = otherPoint1.TransformGlobalToLocal(quaternion, plane.Point);
            var newLocalPoint2 = otherPoint2.TransformGlobalToLocal(quaternion, plane.Point);
            var newEdge = new Edge();
            newEdge.Points.Add(newLocalPoint1);
            newEdge.Points.Add(newLocalPoint2);
            newEdge.EdgeType = EdgeType.Normal;

            var vectorAlongEdge = new Point3D(otherPoint1, otherPoint2).ConvertToUnitVector();
            var vectorOrthogonal = FindVector3DYUnitVector(quaternion, plane.Point, newEdge, true);
            var vectorOrthogonal2 = FindVector3DZUnitVector(quaternion, plane.Point, true);

            // otherContour must not be null here. Its winding picks which side the perpendicular
            // and the normal point to, so reversing it flips the sign of every projected value.
            var otherOrthogonal = FindVector3DYUnitVector(otherElement.Quaternion, otherElement.Placement, otherEdge, otherContour!.Clockwise());
            var otherOrthogonal2 = FindVector3DZUnitVector(otherElement.Quaternion, otherElement.Placement, otherContour.Clockwise());

            // Each component is projected onto the plane's direction by the cosine of the angle
            // between the two elements' axes. Fx keeps the edge direction and only has its sign
            // flipped. Mx has no case and returns null, so edge moments about the edge axis are
            // never transferred.
            switch (otherForceType)
            {
                case ForceType.ForceX:
                    retVal = new LineLoad3D
                    {
                        Guid = Guid.NewGuid(),
                        LoadType = LoadType.Force,
                        Direction = vectorAlongEdge,
                        Start = newPoint1,
                        End = newPoint2,
                        StartValue =     -otherLineDistribution.y1,
                        EndValue = -otherLineDistribution.y2,
                        LoadCaseGuid = loadCombinationGuid
                    };
                    retVal.AssignedToElementGuid = GetElement(planeelements, newPoint1, newPoint2, withLoadsInEdgeConnection);
                    break;
                case ForceType.ForceY:
                    // Example: if the in-plane perpendicular and the other element's perpendicular
                    // are 60 degrees apart, y1 = 10 becomes 5.
                    retVal = new LineLoad3D
                    { Guid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = vectorOrthogonal, Start = newPoint1, End = newPoint2, StartValue = otherLineDistribution.y1 * Math.Cos(vectorOrthogonal.AngleBetweenVectors(otherOrthogonal)), EndValue = otherLineDistribution.y2 * Math.Cos(vectorOrthogonal.AngleBetweenVectors(otherOrthogonal)), LoadCaseGuid = loadCombinationGuid };
                    retVal.AssignedToElementGuid = GetElement(planeelements, newPoint1, newPoint2, withLoadsInEdgeConnection);
                    break;
                case ForceType.ForceZ:
                    retVal = new LineLoad3D
                    { Guid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = vectorOrthogonal, Start = newPoint1, End = newPoint2, StartValue = otherLineDistribution.y1 * Math.Cos(vectorOrthogonal.AngleBetweenVectors(otherOrthogonal2)), EndValue = otherLineDistribution.y2 * Math.Cos(vectorOrthogonal.AngleBetweenVectors(otherOrthogonal2)), LoadCaseGuid = loadCombinationGuid };
                    retVal.AssignedToElementGuid = GetElement(planeelements, newPoint1, newPoint2, withLoadsInEdgeConnection);
                    break;
                case ForceType.MomentY:
                    retVal = new LineLoad3D
                    { Guid = Guid.NewGuid(), LoadType = LoadType.Moment, Direction = vectorOrthogonal2, Start = newPoint1, End = newPoint2, StartValue = otherLineDistribution.y1 * Math.Cos(vectorOrthogonal2.AngleBetweenVectors(otherOrthogonal)), EndValue = otherLineDistribution.y2 * Math.Cos(vectorOrthogonal2.AngleBetweenVectors(otherOrthogonal)), LoadCaseGuid = loadCombinationGuid };
                    retVal.AssignedToElementGuid = GetElement(planeelements, newPoint1, newPoint2, withLoadsInEdgeConnection);
                    break;
                case ForceType.MomentZ:
                    retVal = new LineLoad3D
                    { Guid = Guid.NewGuid(), LoadType = LoadType.Moment, Direction = vectorOrthogonal2, Start = newPoint1, End = newPoint2, StartValue = otherLineDistribution.y1 * Math.Cos(vectorOrthogonal2.AngleBetweenVectors(otherOrthogonal2)), EndValue = otherLineDistribution.y2 * Math.Cos(vectorOrthogonal2.AngleBetweenVectors(otherOrthogonal2)), LoadCaseGuid = loadCombinationGuid };
                    retVal.AssignedToElementGuid = GetElement(planeelements, newPoint1, newPoint2, withLoadsInEdgeConnection);
                    break;
                default:
                    return null;
            }
            // A load is kept only if at least one end value exceeds 0.0001 in magnitude and it is
            // assigned to an element. This stops near-zero results from creating empty loads.
            if (Math.Abs(retVal.StartValue) > 0.0001 || Math.Abs(retVal.EndValue) > 0.0001)
            {
                if (retVal.AssignedToElementGuid != Guid.Empty)
                {
                    return retVal;
                }
            }
            return null;
        }

        private IPointLoad AddBarLoad(Plane plane, Guid loadCombinationGuid, Point3D point, Point3D forceDirection, double value, LoadType loadType, Guid assignedToElementGuid, bool withLoadsInEdgeConnection)
        {
            // The point is checked again here because callers pass inner points that were already
            // tested and end points alike. Zero values and unassigned loads give null.
            if (plane.IsPointOnPlane(point, 5))
            {
                var newLoad = new PointLoad
                {
                    Guid = Guid.NewGuid(),
                    LoadType = loadType,
                    LoadCaseGuid = loadCombinationGuid,
                    Placement = point,
                    Value = value,
                    Direction = forceDirection,
                    AssignedToElementGuid = assignedToElementGuid
                };
                if (Math.Abs(newLoad.Value) > 0.0001 && newLoad.AssignedToElementGuid != Guid.Empty)
                {
                    return newLoad;
                }
            }
            return null;
        }

        private Guid GetElement(IEnumerable<IElementDefinition<ICoverMark>> planeelements, Point3D startPoint, Point3D endPoint, bool withLoadsInEdgeConnection)
        {
            // A line load is assigned to the element that contains the midpoint of its start and
            // end.
            var newpoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            return GetElement(planeelements, newpoint, withLoadsInEdgeConnection);
        }

        private Guid GetElement(IEnumerable<IElementDefinition<ICoverMark>> planeelements, Point3D point, bool withLoadsInEdgeConnection)
        {
            List<IElementDefinition<ICoverMark>> elementList;
            if (withLoadsInEdgeConnection)
            {
                // When withLoadsInEdgeConnection is false, an element is also skipped if
                // elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint returns true
                // for the point in that element's local coordinates.
                elementList = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(point.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
            }
            else
            {
                elementList = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(point.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).Where(x => !elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(x.Element, point.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
            }
            // Guid.Empty means no plane element owns the point. Both AddBarLoad and
            // AddLineLoadFromOtherEdge then drop the load.
            if (elementList.Count == 1)
            {
                return elementList[0].Element.Guid;
            }
            if (elementList.Count == 0)
            {
                return Guid.Empty;
            }
            // When more than one plane element contains the point, the point is moved 0.01 down in
            // global Z and tested again. An element that contains both the original and the
            // shifted point takes the load. If the shifted point lies in no element, or no element
            // matches, the first hit is used.
            var newpoint = new Point3D(point.X, point.Y, point.Z - 0.01);
            List<IElementDefinition<ICoverMark>> elementList2;
            if (withLoadsInEdgeConnection)
            {
                elementList2 = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(newpoint.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
            }
            else
            {
                elementList2 = planeelements.Where(x => elementService.GetGeometry(x.Element).IsPointInside(newpoint.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).Where(x => !elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(x.Element, newpoint.TransformGlobalToLocal(x.Element.Quaternion, x.Element.Placement))).ToList();
            }
            if (elementList2.Count == 0)
            {
                return elementList[0].Element.Guid;
            }

            foreach (var x in elementList)
            {
                foreach (var x2 in elementList2)
                {
                    if (x2.Element.Guid == x.Element.Guid)
                    {
                        return x2.Element.Guid;
                    }
                }
            }
            return elementList[0].Element.Guid;
        }

        private static Point3D FindVector3DXUnitVector(Quaternion quaternion, Point3D placement, Point3D point1, Point3D point2) => new Point3D(point1, point2).ConvertToUnitVector();

        private static Point3D FindVector3DYUnitVector(Quaternion quaternion, Point3D placement, IEdge edge, bool clockwise)
        {
            // The perpendicular is taken in the element's local 2D space and then carried to
            // global. Clockwise chooses the right-hand or left-hand normal of the edge direction.
            var vector = new Point2D(edge.Points[0], edge.Points[1]).ConvertToUnitVector();
            var newVector = clockwise ? new Point2D(vector.DeepCopy().GetPerpendicularClockwise()) : new Point2D(vector.DeepCopy().GetPerpendicularCounterClockwise());

            var origo = new Point2D(0, 0);
            var point = new Point2D(newVector.X, newVector.Y);
            var vector3DPoint1 = origo.TransformLocalToGlobal(quaternion, placement);
            var vector3DPoint2 = point.TransformLocalToGlobal(quaternion, placement);
            return new Point3D(vector3DPoint1, vector3DPoint2).ConvertToUnitVector();
        }

        private static Point3D FindVector3DZUnitVector(Quaternion quaternion, Point3D placement, bool clockwise)
        {
            var origo = new Point2D(0, 0);
            var vector3DPoint1 = origo.TransformLocalToGlobal(quaternion, placement);
            // A clockwise contour uses local -Z, so the normal faces the same side as the edge
            // perpendicular from FindVector3DYUnitVector.
            var vector3DPoint2 = clockwise ? new Point3D(0, 0, -1).TransformPoint(quaternion).Add(placement) : new Point3D(0, 0, 1).TransformPoint(quaternion).Add(placement);
            return new Point3D(vector3DPoint1, vector3DPoint2).ConvertToUnitVector();
        }

        private static Point3D NewOtherPoint(double x, Point3D otherPoint1, Point3D otherPoint2)
        {
            // A zero-length edge divides by zero and gives NaN coordinates.
            var length = otherPoint1.LengthToPoint(otherPoint2);
            var x2 = otherPoint1.X + x / length * (otherPoint2.X - otherPoint1.X);
            var y2 = otherPoint1.Y + x / length * (otherPoint2.Y - otherPoint1.Y);
            var z2 = otherPoint1.Z + x / length * (otherPoint2.Z - otherPoint1.Z);
            return new Point3D(x2, y2, z2);
        }
    }
}
