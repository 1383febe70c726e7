/*
 * Wraps one straight edge of a cover-mark element, or one line support, together with its stored
 * dimension results per load combination, and turns those results into 3D line loads. Each
 * constructor fixes a local frame: X runs along the segment, and Y and Z come from the edge
 * geometry or from the support rotation. All force conversion goes through that frame. Forces from
 * other elements' edges on the same line are found by GetIntersectingEdgeResults, projected onto
 * this frame by SelectLineLoadsOnEdge and merged per axis. The merged lists then either replace
 * this edge's stored distribution (only when resultants agree), or are returned per combination or
 * as reversed line loads.
 */
#nullable enable
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Services;
using Domain.Interfaces;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;

#endregion

namespace WelveTia.Converters.FEMDesignResults.FixEquilibrium;

/// <summary>
/// Only one of element or lineSupport is set, depending on the constructor used. For the
/// line-support form, edge is null and isClockwise and isHole keep their default false.
/// </summary>
public class DimensionResult3D : ILineSegment3DExtension, ILine3DExtensions, IDirection<Point3D>, IBox3DExtension, ITextTableBuilder<DimensionResult3D>, Common.FileManagement.ICloneable<DimensionResult3D>
{
    /// <summary>
    /// Origin for every distance along the edge: distribution x-values are measured from this
    /// point, and loads are rebuilt by stepping from it along the edge direction.
    /// </summary>
    private readonly Point3D startPoint;
    private readonly Point3D globalX;
    private readonly Point3D globalY;
    private readonly Point3D globalZ;
    private readonly LineSegment3D lineSegment;
    private readonly IUnitOfWork unitOfWork;
    private readonly ILineSupport? lineSupport;
    private readonly IElementDefinition<ICoverMark>? element;
    private readonly bool isClockwise;
    private readonly IEdge? edge;
    private readonly int lineIndex;
    /// <summary>
    /// Stored results for this edge, one per load combination, looked up by LoadCombinationGuid;
    /// they are read once in the constructor from DimensionResultRepository.
    /// </summary>
    private readonly IEnumerable<IDimensionResult> result;
    private readonly IEdgeConnection edgeConnection;
    private readonly bool isHole;
    private readonly Quaternion quaternion;

    public DimensionResult3D(IUnitOfWork unitOfWork, IElementDefinition<ICoverMark> element, bool isClockwise, IEdge edge, bool isHole)
    {
        this.unitOfWork = unitOfWork;
        this.element = element;
        this.isClockwise = isClockwise;
        this.edge = edge;
        quaternion = element.Element.Quaternion;
        // Index of this edge among the mark's edge connections; together with the element guid it
        // keys the stored results.
        lineIndex = element.Mark.GetEdgeConnectionLineIndex(edge);
        this.isHole = isHole;
        result = unitOfWork.DimensionResultRepository.GetDimensionResults(element.Element.Guid, lineIndex);

        // The edge's 2D end points are mapped into global space with the element rotation and
        // placement, so the segment lies where the element is.
        startPoint = edge.GetStartPoint2D().TransformLocalToGlobal(quaternion, element.Element.Placement);
        Point3D endPoint = edge.GetEndPoint2D().TransformLocalToGlobal(quaternion, element.Element.Placement);

        lineSegment = LineSegment3D.NewLineSegment().Point1(startPoint).Point2(endPoint);

        Point2D direction2D = new Point2D(edge.GetStartPoint2D(), edge.GetEndPoint2D()).ConvertToUnitVector();

        // The perpendicular side is chosen by winding: for a clockwise outline it turns
        // counter-clockwise, otherwise clockwise. This places local Y on the same side of the
        // outline for either winding.
        Point2D localYdirection2D = isClockwise ? direction2D.GetPerpendicularCounterClockwise() : direction2D.GetPerpendicularClockwise();
        globalX = lineSegment.GetDirection();
        // Transformed with a zero placement, so globalY is a pure direction with no translation.
        globalY = localYdirection2D.TransformLocalToGlobal(quaternion, new Point3D());
        // Z is the cross product X × Y, which completes the edge frame normal to both axes.
        globalZ = (globalX.DeepCopy().CrossProduct(globalY));
        edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

    }

    /// <summary>
    /// Line-support form: the result key uses line index 0, and Y and Z are taken straight from the
    /// support rotation instead of from an outline.
    /// </summary>
    public DimensionResult3D(IUnitOfWork unitOfWork, ILineSupport lineSupport)
    {
        this.unitOfWork = unitOfWork;
        this.lineSupport = lineSupport;
        quaternion = lineSupport.Rotation;
        lineIndex = 0;
        result = unitOfWork.DimensionResultRepository.GetDimensionResults(lineSupport.Guid, lineIndex);

        startPoint = lineSupport.Start.DeepCopy();
        lineSegment = LineSegment3D.NewLineSegment().Point1(startPoint).Point2(lineSupport.End);
        globalX = lineSegment.GetDirection();
        globalY = quaternion.GetUpVector();
        globalZ = quaternion.GetForwardVector();
        edgeConnection = unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);
    }

    public IEdgeConnection GetEdgeConnection()
    {
        return edgeConnection;
    }

    public IElementDefinition<ICoverMark>? GetElement() => element;

    public ILineSupport? GetLineSupport() => lineSupport;
    public bool IsClockwise() => isClockwise;

    public Guid GetElementGuid()
    {
        if (element is null)
        {
            // Only the line-support constructor leaves element null, and it always sets
            // lineSupport.
            return lineSupport!.Guid;
        }

        return element.Element.Guid;
    }

    /// <summary>
    /// Results are concatenated in X, Y, Z order; a combination with no stored result adds nothing.
    /// </summary>
    public IEnumerable<ILineLoad3D> GetAllForce(Guid loadCombinationGuid)
    {
        List<ILineLoad3D> forces = [];
        forces.AddRange(GetForceX(loadCombinationGuid));
        forces.AddRange(GetForceY(loadCombinationGuid));
        forces.AddRange(GetForceZ(loadCombinationGuid));
        return forces;
    }

    /// <summary>
    /// Runs the single-combination overload for each guid in turn, so loads are grouped by
    /// combination in input order.
    /// </summary>
    public IEnumerable<ILineLoad3D> GetAllForce(IEnumerable<Guid> loadCombinationGuids)
    {
        List<ILineLoad3D> forces = [];
        foreach (var loadCombinationGuid in loadCombinationGuids)
        {
            foreach (var force in GetAllForce(loadCombinationGuid))
            {
                forces.Add(force);
            }
        }

        return forces;
    }

    /// <summary>
    /// Turns each X distribution of the combination into a line load along the edge. Distributions
    /// for which AnyLoad is false are dropped, and a missing combination gives an empty list.
    /// GetForceY and GetForceZ do the same with the Y and Z lists and axes.
    /// </summary>
    public IList<ILineLoad3D> GetForceX(Guid loadCombinationGuid)
    {
        List<ILineLoad3D> lineLoads = [];

        IDimensionResult? result = GetLoadCombination(loadCombinationGuid);
        if (result is null)
        {
            return lineLoads;
        }

        foreach (var lineDistribution in result.ForceDistribution.X)
        {
            ILineLoad3D lineLoad = LineDistributionToLoad(lineDistribution, globalX);

            if (lineLoad.AnyLoad())
            {
                // The load is tagged with the combination it came from, so mixed lists from
                // GetAllForce stay traceable.
                lineLoad.LoadCaseGuid = loadCombinationGuid;
                lineLoads.Add(lineLoad);
            }
        }

        return lineLoads;
    }

    public IList<ILineLoad3D> GetForceY(Guid loadCombinationGuid)
    {
        List<ILineLoad3D> lineLoads = [];

        IDimensionResult? result = GetLoadCombination(loadCombinationGuid);
        if (result is null)
        {
            return lineLoads;
        }

        foreach (var lineDistribution in result.ForceDistribution.Y)
        {
            ILineLoad3D lineLoad = LineDistributionToLoad(lineDistribution, globalY);

            if (lineLoad.AnyLoad())
            {
                lineLoad.LoadCaseGuid = loadCombinationGuid;
                lineLoads.Add(lineLoad);
            }
        }

        return lineLoads;
    }

    public IList<ILineLoad3D> GetForceZ(Guid loadCombinationGuid)
    {
        List<ILineLoad3D> lineLoads = [];

        IDimensionResult? result = GetLoadCombination(loadCombinationGuid);
        if (result is null)
        {
            return lineLoads;
        }

        foreach (var lineDistribution in result.ForceDistribution.Z)
        {
            ILineLoad3D lineLoad = LineDistributionToLoad(lineDistribution, globalZ);

            if (lineLoad.AnyLoad())
            {
                lineLoad.LoadCaseGuid = loadCombinationGuid;
                lineLoads.Add(lineLoad);
            }
        }

        return lineLoads;
    }

    public Quaternion GetQuaternion() => quaternion;

    /// <summary>
    /// Decides from the sign of globalY against the element's up vector. When that dot product is
    /// below 1e-6 in magnitude, the left vector is used instead. For example, up·Y = -0.7 on an
    /// outer edge gives true, and the same on a hole edge gives false.
    /// </summary>
    public bool IsPdfReaction()
    {
        double slopeFactor = quaternion.GetUpVector().DotProduct(globalY);

        if (Math.Abs(slopeFactor) < Math.Pow(10, -6))
        {
            slopeFactor = quaternion.GetLeftVector().DotProduct(globalY);
        }

        // relative to the element
        if (slopeFactor < 0)
        {
            // A hole's outline faces the other way, so the hole flag flips the answer.
            return !isHole;
        }

        return isHole;
    }

    /// <summary>
    /// For each combination, the Y resultants are summed first and then the absolute value is
    /// taken. For example, resultants 3 and -5 give |-2| = 2, not 5. With no stored results the
    /// answer is 0.
    /// </summary>
    public double GetMaximumAbsoluteNormalForceResultant()
    {
        var maximumNormalForce = 0d;
        foreach (var dimensionResult in result)
        {
            var normalForce = dimensionResult.ForceDistribution.Y.Sum(lineDistribution => lineDistribution.GetResultant());
            maximumNormalForce = Math.Max(maximumNormalForce, Math.Abs(normalForce));
        }

        return maximumNormalForce;
    }

    /// <summary>
    /// Collects reactions from other elements' edges on this line for one combination and projects
    /// them onto this frame. It then hands them to SetPlaneForces; nothing changes when no such
    /// edge exists.
    /// </summary>
    public void FixEquilibriumBetweenElements(IList<DimensionResult3D> otherEdgeResults, Guid loadCombinationGuid)
    {
        List<ILineDistribution> shearForce = new();
        List<ILineDistribution> normalForceY = new();
        List<ILineDistribution> normalForceZ = new();

        List<DimensionResult3D> intersectingEdgeResults = GetIntersectingEdgeResults(otherEdgeResults).ToList();
        if (!intersectingEdgeResults.Any())
        {
            return;
        }

        foreach (var edceResult in intersectingEdgeResults)
        {
            IList<ILineLoad3D> reactionsX = edceResult.GetForceX(loadCombinationGuid);
            IList<ILineLoad3D> reactionsY = edceResult.GetForceY(loadCombinationGuid);
            IList<ILineLoad3D> reactionsZ = edceResult.GetForceZ(loadCombinationGuid);
            // Only neighbour X reactions feed shear, while both Y and Z reactions are projected
            // onto Y and onto Z, because a neighbour's Y or Z may point anywhere in this frame.
            shearForce.AddRange(SelectLineLoadsOnEdge(reactionsX, globalX));
            normalForceY.AddRange(SelectLineLoadsOnEdge(reactionsY, globalY));
            normalForceY.AddRange(SelectLineLoadsOnEdge(reactionsZ, globalY));
            normalForceZ.AddRange(SelectLineLoadsOnEdge(reactionsY, globalZ));
            normalForceZ.AddRange(SelectLineLoadsOnEdge(reactionsZ, globalZ));
        }

        SetPlaneForces(loadCombinationGuid, shearForce, normalForceY, normalForceZ);
    }

    /// <summary>
    /// Builds a fresh distribution per load combination from neighbour reactions alone, ignoring
    /// this edge's own results. An empty dictionary means no neighbour edge shares the line.
    /// </summary>
    public Dictionary<Guid, ForceDistribution> MissingEdgeResults(IList<DimensionResult3D> otherEdgeResults)
    {
        List<DimensionResult3D> intersectingEdgeResults = GetIntersectingEdgeResults(otherEdgeResults).ToList();

        Dictionary<Guid, ForceDistribution> forcePerCombination = new();
        if (!intersectingEdgeResults.Any())
        {
            return forcePerCombination;
        }

        foreach (var loadCombinationGuid in unitOfWork.LoadCombinationRepository.GetAllGuids())
        {
            List<ILineDistribution> shearForce = new();
            List<ILineDistribution> normalForceY = new();
            List<ILineDistribution> normalForceZ = new();

            ForceDistribution force = new();

            foreach (var edgeResult in intersectingEdgeResults)
            {
                IList<ILineLoad3D> reactionsX = edgeResult.GetForceX(loadCombinationGuid);
                IList<ILineLoad3D> reactionsY = edgeResult.GetForceY(loadCombinationGuid);
                IList<ILineLoad3D> reactionsZ = edgeResult.GetForceZ(loadCombinationGuid);
                shearForce.AddRange(SelectLineLoadsOnEdge(reactionsX, globalX));
                normalForceY.AddRange(SelectLineLoadsOnEdge(reactionsY, globalY));
                normalForceY.AddRange(SelectLineLoadsOnEdge(reactionsZ, globalY));
                normalForceZ.AddRange(SelectLineLoadsOnEdge(reactionsY, globalZ));
                normalForceZ.AddRange(SelectLineLoadsOnEdge(reactionsZ, globalZ));
            }

            force.X.AddRange(force.MergeLineDistribution(shearForce));
            force.Y.AddRange(force.MergeLineDistribution(normalForceY));
            force.Z.AddRange(force.MergeLineDistribution(normalForceZ));
            // Dictionary.Add throws on a repeated key, so GetAllGuids must yield each combination
            // once.
            forcePerCombination.Add(loadCombinationGuid, force);
        }

        return forcePerCombination;
    }

    /// <summary>
    /// Merges neighbour reactions with this edge's own loads for one combination and returns them
    /// as line loads pointing against each axis. It needs at least one stored result, since the
    /// merge helper calls First on result.
    /// </summary>
    public IList<ILineLoad3D> GetLoadExternalPlanes(IList<DimensionResult3D> loadsOnThisPlane, Guid loadCombinationGuid)
    {
        List<ILineDistribution> shearForce = new();
        List<ILineDistribution> normalForceY = new();
        List<ILineDistribution> normalForceZ = new();

        List<DimensionResult3D> intersectingEdgeViolations = GetIntersectingEdgeResults(loadsOnThisPlane).Where(x => x.GetElementGuid() != GetElementGuid()).ToList();
        foreach (var edgeViolation in intersectingEdgeViolations)
        {
            IList<ILineLoad3D> reactionsX = edgeViolation.GetForceX(loadCombinationGuid);
            IList<ILineLoad3D> reactionsY = edgeViolation.GetForceY(loadCombinationGuid);
            IList<ILineLoad3D> reactionsZ = edgeViolation.GetForceZ(loadCombinationGuid);

            shearForce.AddRange(SelectLineLoadsOnEdge(reactionsX, globalX));
            normalForceY.AddRange(SelectLineLoadsOnEdge(reactionsY, globalY));
            normalForceY.AddRange(SelectLineLoadsOnEdge(reactionsZ, globalY));
            normalForceZ.AddRange(SelectLineLoadsOnEdge(reactionsY, globalZ));
            normalForceZ.AddRange(SelectLineLoadsOnEdge(reactionsZ, globalZ));
        }

        // Own loads have direction -axis, so projecting them gives a factor of -1: a stored X
        // value of 4 enters the shear list as -4.
        shearForce.AddRange(SelectLineLoadsOnEdge(GetForceX(loadCombinationGuid), globalX));
        normalForceY.AddRange(SelectLineLoadsOnEdge(GetForceY(loadCombinationGuid), globalY));
        normalForceZ.AddRange(SelectLineLoadsOnEdge(GetForceZ(loadCombinationGuid), globalZ));

        List<ILineLoad3D> reactionsOnLine = GetMergedLineDistributionsToLineLoads(shearForce, globalX.DeepCopy().Scale(-1)).ToList();
        reactionsOnLine.AddRange(GetMergedLineDistributionsToLineLoads(normalForceY, globalY.DeepCopy().Scale(-1)).ToList());
        reactionsOnLine.AddRange(GetMergedLineDistributionsToLineLoads(normalForceZ, globalZ.DeepCopy().Scale(-1)).ToList());
        return reactionsOnLine;
    }

    /// <summary>
    /// Builds support reactions against -X and -Y from the given loads and this edge's own X and Y
    /// loads, then clips them to segment. It returns an empty list when this edge has no stored
    /// result.
    /// </summary>
    public IList<ILineLoad3D> GetSupportLoad(IList<DimensionResult3D> loadsOtherPlanes, Guid loadCombinationGuid, LineSegment3D segment)
    {
        List<ILineDistribution> shearForce = new();
        List<ILineDistribution> normalForceLoadDirection = new();
        // Reversed axes: a neighbour load built from a distribution on an opposite-running edge
        // points along -X of this edge, so its factor is +1.
        Point3D xDirection = globalX.DeepCopy().Scale(-1);
        Point3D yDirection = globalY.DeepCopy().Scale(-1);

        if (result.Any() is false)
        {
            return new List<ILineLoad3D>();
        }

        foreach (var loadOtherPlane in loadsOtherPlanes)
        {
            IList<ILineLoad3D> reactionsX = loadOtherPlane.GetForceX(loadCombinationGuid);
            IList<ILineLoad3D> reactionsY = loadOtherPlane.GetForceY(loadCombinationGuid);
            IList<ILineLoad3D> reactionsZ = loadOtherPlane.GetForceZ(loadCombinationGuid);
            shearForce.AddRange(SelectLineLoadsOnEdge(reactionsX, xDirection));
            // Z reactions of the other planes also go into the load-direction list; no
            // out-of-plane list is kept here.
            normalForceLoadDirection.AddRange(SelectLineLoadsOnEdge(reactionsY, yDirection));
            normalForceLoadDirection.AddRange(SelectLineLoadsOnEdge(reactionsZ, yDirection));
        }


        shearForce.AddRange(SelectLineLoadsOnEdge(GetForceX(loadCombinationGuid), xDirection));
        normalForceLoadDirection.AddRange(SelectLineLoadsOnEdge(GetForceY(loadCombinationGuid), yDirection));

        List<ILineLoad3D> reactionsOnLine = GetMergedLineDistributionsToLineLoads(shearForce, xDirection).ToList();
        List<ILineLoad3D> reactionsOnLineLoadDirection = GetMergedLineDistributionsToLineLoads(normalForceLoadDirection, yDirection).ToList();
        if (reactionsOnLineLoadDirection.Any())
        {
            reactionsOnLine.AddRange(reactionsOnLineLoadDirection);
        }

        for (var i = 0; i < reactionsOnLine.Count; i++)
        {
            ILineLoad3D reactionOnLine = reactionsOnLine[i];
            // Loads shorter than 1e-4 are removed before SelectPart clips the rest to segment.
            if (reactionOnLine.GetLength() < Math.Pow(10, -4))
            {
                reactionsOnLine.RemoveAt(i);
                // Stepping i back after RemoveAt keeps the element that moved into slot i from
                // being skipped.
                i--;
                continue;
            }

            reactionOnLine.SelectPart(segment);

            // Loads left without a value at precision 2 after clipping are dropped.
            if (!reactionOnLine.AnyLoad(2))
            {
                reactionsOnLine.RemoveAt(i);
                i--;
            }
        }

        return reactionsOnLine;
    }

    public Point2D GetYDirection2D()
    {
        // globalY is mapped back into the element's 2D plane and reversed.
        return GetGlobalY().TransformToPoint2D(quaternion).Scale(-1);
    }

    public IEdge? GetEdge() => edge;

    public Point3D GetGlobalX() => globalX;

    public Point3D GetGlobalY() => globalY;

    public Point3D GetGlobalZ() => globalZ;

    public int GetLineIndex() => lineIndex;

    public BoundingBox3D GetBoundingBox3D()
    {
        return lineSegment.GetBoundingBox3D();
    }

    public Point3D GetDirection()
    {
        return lineSegment.GetDirection();
    }

    public Line3D Get3DLine()
    {
        return lineSegment.Get3DLine();
    }

    public LineSegment3D Get3DLineSegment()
    {
        return lineSegment;
    }


    /// <summary>
    /// Merges the distributions through the first stored result's ForceDistribution, then places
    /// each merged piece on the edge. The piece runs from startPoint plus direction·x1 to
    /// startPoint plus direction·x2, carrying y1 and y2 as start and end values.
    /// </summary>
    private IEnumerable<ILineLoad3D> GetMergedLineDistributionsToLineLoads(IEnumerable<ILineDistribution> distribution, Point3D direction)
    {
        List<ILineDistribution> listDistribution = result.First().ForceDistribution.MergeLineDistribution(distribution).ToList();
        List<ILineLoad3D> reactionsOnShearDirection = new();

        foreach (var lineDistribution in listDistribution)
        {
            LineLoad3D lineLoad = new LineLoad3D
            {
                LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                Start = startPoint.DeepCopy().Add(GetDirection().Scale(lineDistribution.x1)),
                End = startPoint.DeepCopy().Add(GetDirection().Scale(lineDistribution.x2)),
                StartValue = lineDistribution.y1,
                EndValue = lineDistribution.y2,
                AssignedToElementGuid = GetElementGuid(),
                Direction = direction,
            };

            reactionsOnShearDirection.Add(lineLoad);
        }

        return reactionsOnShearDirection;
    }

    /// <summary>
    /// Keeps edges from other elements that lie on this 3D line, whose boxes meet this segment's
    /// box, and that pass GetWithMultipleParallelIntersections with this segment and 6.
    /// </summary>
    private IEnumerable<DimensionResult3D> GetIntersectingEdgeResults(IEnumerable<DimensionResult3D> otherEdgeResults)
    {
        return otherEdgeResults
            .Where(x => x.GetElementGuid() != GetElementGuid())
            .GetOnLine(Get3DLine())
            .GetIntersectingBox3D(GetBoundingBox3D())
            .GetWithMultipleParallelIntersections(Get3DLineSegment(), 6);
    }

    /// <summary>
    /// The merged distribution replaces the stored one only when IsResultantsEqual holds. Otherwise
    /// the stored result stays unchanged, and a missing combination is skipped as well.
    /// </summary>
    private void SetPlaneForces(Guid loadCombinationGuid, IEnumerable<ILineDistribution> shearForce, IEnumerable<ILineDistribution> normalForce,
        IEnumerable<ILineDistribution> loadsOutOfPlane)
    {
        if (!result.Any())
        {
            return;
        }

        IDimensionResult? edgeResult = result.FirstOrDefault(x => x.LoadCombinationGuid == loadCombinationGuid);
        if (edgeResult is null)
        {
            return;
        }


        // Constructor arguments are in X, Y, Z order: shear, in-plane normal, out-of-plane.
        ForceDistribution newDistribution = new(edgeResult.ForceDistribution.MergeLineDistribution(shearForce).ToList(),
            edgeResult.ForceDistribution.MergeLineDistribution(normalForce).ToList(), edgeResult.ForceDistribution.MergeLineDistribution(loadsOutOfPlane).ToList());
        if (edgeResult.ForceDistribution.IsResultantsEqual(newDistribution))
        {
            edgeResult.ForceDistribution = newDistribution;
        }
    }

    public IDimensionResult? GetLoadCombination(Guid loadCombinationGuid)
    {
        return result.FirstOrDefault(x => x.LoadCombinationGuid == loadCombinationGuid);
    }

    /// <summary>
    /// Projects each load onto edgeDirection by dot product and keeps the part lying on this
    /// segment.
    /// </summary>
    private IEnumerable<ILineDistribution> SelectLineLoadsOnEdge(IEnumerable<ILineLoad3D> reactionsOtherEdgeConnection, Point3D edgeDirection)
    {
        List<ILineDistribution> lineLoads = new();

        foreach (var loadOtherPlane in reactionsOtherEdgeConnection)
        {
            var loadFactor = edgeDirection.DotProduct(loadOtherPlane.Direction);

            ILineDistribution? lineDistribution = SelectLineLoadOnEdge(loadOtherPlane, loadFactor);
            if (lineDistribution is not null)
            {
                lineLoads.Add(lineDistribution);
            }
        }

        return lineLoads;
    }

    private ILineDistribution? SelectLineLoadOnEdge(ILineLoad3D load, double loadFactor)
    {
        // A load nearly perpendicular to the axis (|factor| below 1e-6) has no share here.
        if (Math.Abs(loadFactor) < Math.Pow(10, -6))
        {
            return null;
        }

        // SelectPart is applied to the DeepCopy result, so the passed load is not the object being
        // clipped.
        ILineLoad3D lineLoad = load.DeepCopy().SelectPart(lineSegment);

        if (lineLoad.AnyLoad(6) is false)
        {
            return null;
        }

        // x-values are straight-line distances of the clipped ends from startPoint, and values are
        // scaled by the projection factor. For example, a 10 kN/m load with factor 0.5 becomes 5.
        return new LineDistribution(new Point3D(lineLoad.Start, startPoint).GetLength(), lineLoad.StartValue * loadFactor,
            new Point3D(lineLoad.End, startPoint).GetLength(), lineLoad.EndValue * loadFactor);
    }

    /// <summary>
    /// Places the distribution along globalX from startPoint and points the load against
    /// loadDirection, so the stored result appears as a reaction. Every call gets a new Guid, so
    /// repeated GetForce calls return different load identities.
    /// </summary>
    private ILineLoad3D LineDistributionToLoad(ILineDistribution distribution, Point3D loadDirection)
    {
        LineLoad3D loadY = new LineLoad3D
        {
            Guid = Guid.NewGuid(),
            Start = startPoint.DeepCopy().Add(globalX.DeepCopy().Scale(distribution.x1)),
            End = startPoint.DeepCopy().Add(globalX.DeepCopy().Scale(distribution.x2)),
            LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
            StartValue = distribution.y1,
            EndValue = distribution.y2,
            AssignedToElementGuid = GetElementGuid(),
            Direction = loadDirection.DeepCopy().Scale(-1),
        };

        return loadY;
    }

    /// <summary>
    /// Builds the table from the passed elements only; this instance's own data is not used.
    /// </summary>
    public string GetStringTable(IEnumerable<DimensionResult3D> elements)
    {
        TableStringBuilder<DimensionResult3D> table = new();
        table.AddColumn("Element guid", x => x.GetElementGuid().ToString());
        table.AddColumn("Start point", x => x.lineSegment.Point1.GetStringMessage());
        table.AddColumn("End point", x => x.lineSegment.Point2.GetStringMessage());
        table.AddColumn("Edge connection name", x => x.GetEdgeConnection().Name);
        // Shown 1-based: line index 0 is printed as 1.
        table.AddColumn("Edge connection index", x => (x.lineIndex+1).ToString());
        return table.CreateString(elements.ToList());
    }

    /// <summary>
    /// Rebuilds through the matching constructor, so the frame and results are read again from
    /// unitOfWork rather than copied field by field.
    /// </summary>
    public DimensionResult3D DeepCopy()
    {
        if (element is not null)
        {
            return new DimensionResult3D(unitOfWork, element, isClockwise, edge!, isHole);
        }

        return new DimensionResult3D(unitOfWork, lineSupport!);
    }

    public DimensionResult3D ShallowCopy()
    {
        // MemberwiseClone shares every reference field, including result and the frame points,
        // with the original.
        return (DimensionResult3D)MemberwiseClone();
    }
}
