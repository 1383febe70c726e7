/*
 * Holds the nodes, elements and per-load-combination results of an analysis, and turns the element
 * results along an edge into edge results stored on a load combination. Each Create method finds
 * the load combination by guid and returns with no change if it is absent. It then gathers the
 * matching element results, turns each into node edge results through EdgePointResult, sets a
 * length and appends the edge result to one list of that combination. EdgePointResult reads Nodes
 * by one-based serial number, so Nodes must be filled in serial order before any Create method
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

public class ResultAnalysis
{
    /// <summary>
    /// Only DataItem, Nodes and Elements start as empty lists; LoadCombinations, CoverPointLoads
    /// and CoverLineLoads stay null until they are assigned.
    /// </summary>
    public ResultAnalysis()
    {
        DataItem = new List<int>();
        Nodes = new List<Node>();
        Elements = new List<Element>();
    }

    public List<int> DataItem { get; set; }
    public List<Element> Elements { get; set; }
    public List<Node> Nodes { get; set; }
    public List<LoadCombinationResult>? LoadCombinations { get; set; }

    /// <summary>
    /// Returns the first result whose LoadCombination equals the guid, or null when none matches.
    /// LoadCombinations must be assigned first, because FirstOrDefault throws on a null source.
    /// </summary>
    public LoadCombinationResult? GetLoadCombinationResult(Guid guid) =>
        LoadCombinations.FirstOrDefault(x => x.LoadCombination == guid);

    public List<LoadCaseResult> CoverPointLoads { get; set; }
    public List<LoadCaseResult> CoverLineLoads { get; set; }

    /// <summary>
    /// Returns the first entry for the load case, or the default when there is none, and needs
    /// CoverPointLoads to be assigned first; GetCoverLineLoads below works the same way on
    /// CoverLineLoads.
    /// </summary>
    public LoadCaseResult GetCoverPointLoads(Guid loadcaseguid) =>
        CoverPointLoads.FirstOrDefault(x => x.LoadCase == loadcaseguid);

    public LoadCaseResult GetCoverLineLoads(Guid loadcaseguid) =>
        CoverLineLoads.FirstOrDefault(x => x.LoadCase == loadcaseguid);

    /// <summary>
    /// Counts the elements of the given type; a Bar query also counts Truss elements and a Shell
    /// query also counts FictiousShell elements. For elements typed Bar, Truss and Shell, a Bar
    /// query gives 2, a Truss query gives 1 and a Shell query gives 1, so the widening works in one
    /// direction only.
    /// </summary>
    public int NumberOfElements(ElementType elementType)
    {
        int numberOfElements = 0;
        foreach (Element element in Elements)
        {
            if (element.ElementType == elementType)
            {
                numberOfElements++;
            }

            // The three checks are independent, but no element can pass more than one of them, so
            // each element is counted at most once.
            if (elementType == ElementType.Bar && element.ElementType == ElementType.Truss)
            {
                numberOfElements++;
            }

            if (elementType == ElementType.Shell && element.ElementType == ElementType.FictiousShell)
            {
                numberOfElements++;
            }
        }

        return numberOfElements;
    }

    /// <summary>
    /// Builds the edge result of one bar or shell edge for one load combination. With
    /// edgeConnection, each element result gives three node results (force indices 0, 1 and 2) and
    /// the edge goes to LineConnectionEdgeResults. Without it, each gives two (0 and 1) and the
    /// edge goes to BarEdgeResults. The circle arguments describe an arc edge and feed both the
    /// local positions and the length.
    /// </summary>
    public void CreateEdgeResult(
        bool edgeConnection,
        Guid shellBarId,
        int edgeIndex,
        bool movingLocal,
        Point3D pointFrom,
        Point3D pointTo,
        Quaternion quaternion,
        Point3D placement,
        Guid loadCombinationGuid,
        bool circle = false,
        double radius = 0,
        double startAngle = 0,
        double endAngle = 0,
        bool clockWise = true)
    {
        LoadCombinationResult loadCombinationResult = GetLoadCombinationResult(loadCombinationGuid);
        if (loadCombinationResult == null)
        {
            return;
        }

        EdgeResult edgeResult = new()
        {
            ShellBarId = shellBarId,
            EdgeIndex = edgeIndex,
            MovingLocal = movingLocal,
            StartPoint = pointFrom,
            EndPoint = pointTo
        };

        // Takes the element results stored under shellBarId and keeps only those on the requested
        // edge, in their stored order.
        List<ElementResult> elementResults = loadCombinationResult.ElementResultEdges[shellBarId]
            .Where(x => x.Element.EdgeIndex == edgeIndex).ToList();
        if (elementResults.Count > 0)
        {
            // The first node of the first matching element fixes startAngleUp, an angle offset
            // computed once and added to both arc angles for every point on this edge; serial
            // numbers are one-based, so one is subtracted.
            Node node = Nodes[elementResults[0].Element.SerialNumberOfNodeList[0] - 1];
            double startAngleUp = ResultAnalysisFunctions.AngleInCircle(
                pointFrom,
                node,
                quaternion,
                placement,
                clockWise,
                startAngle);

            foreach (ElementResult elementResult in elementResults)
            {
                NodeEdgeResult nodeEdgeDynamicResultFromElementResult = EdgePointResult(
                    0,
                    pointFrom,
                    pointTo,
                    quaternion,
                    placement,
                    circle,
                    radius,
                    startAngle,
                    endAngle,
                    clockWise,
                    elementResult,
                    startAngleUp);
                edgeResult.NodeEdgeResults.Add(nodeEdgeDynamicResultFromElementResult);

                // i is the force and node index of the element's last point: 2 when a middle point
                // exists and 1 otherwise. The middle point, index 1, is also added to
                // AveragePointEdgeResults.
                int i;
                if (edgeConnection)
                {
                    NodeEdgeResult dynamicResultFromElementResult = EdgePointResult(
                        1,
                        pointFrom,
                        pointTo,
                        quaternion,
                        placement,
                        circle,
                        radius,
                        startAngle,
                        endAngle,
                        clockWise,
                        elementResult,
                        startAngleUp);
                    edgeResult.NodeEdgeResults.Add(dynamicResultFromElementResult);
                    edgeResult.AveragePointEdgeResults.Add(dynamicResultFromElementResult);
                    i = 2;
                }
                else
                {
                    i = 1;
                }

                NodeEdgeResult nodeEdgeResultFromElementResult = EdgePointResult(
                    i,
                    pointFrom,
                    pointTo,
                    quaternion,
                    placement,
                    circle,
                    radius,
                    startAngle,
                    endAngle,
                    clockWise,
                    elementResult,
                    startAngleUp);
                edgeResult.NodeEdgeResults.Add(nodeEdgeResultFromElementResult);
            }
        }

        // An arc uses radius times swept angle, so the angles must be in radians: radius 2 from 0
        // to π/2 gives about 3.14. A straight edge uses the distance between its two points. The
        // length is set even when no element result matched.
        edgeResult.Length = circle ?
            radius * (endAngle - startAngle) :
            pointFrom.LengthToPoint(pointTo);

        if (edgeConnection)
        {
            loadCombinationResult.LineConnectionEdgeResults.Add(edgeResult);
        }
        else
        {
            loadCombinationResult.BarEdgeResults.Add(edgeResult);
        }
    }

    /// <summary>
    /// Builds a line support edge result. Unlike CreateEdgeResult, it scans every entry of
    /// ElementResultEdges and matches both the edge index and the ShellBarId on the element itself.
    /// The stored EdgeIndex is 0 whatever the argument is. Each matched element gives three node
    /// results, with the middle one also averaged, and the geometry is treated as straight, with no
    /// quaternion, placement or angle offset.
    /// </summary>
    public void CreateLineSupportEdgeResult(
        Guid shellBarId,
        int edgeIndex,
        Point3D pointFrom,
        Point3D pointTo,
        Guid loadCombinationGuid)
    {
        LoadCombinationResult loadCombinationResult = GetLoadCombinationResult(loadCombinationGuid);
        if (loadCombinationResult == null)
        {
            return;
        }

        EdgeResult edgeResult = new()
        {
            ShellBarId = shellBarId,
            EdgeIndex = 0,
            MovingLocal = false,
            StartPoint = pointFrom,
            EndPoint = pointTo
        };

        List<ElementResult> elementResultList = new();
        foreach (KeyValuePair<Guid, List<ElementResult>> keyValuePair in loadCombinationResult.ElementResultEdges)
        {
            foreach (ElementResult elementResult in keyValuePair.Value)
            {
                if (edgeIndex == elementResult.Element.EdgeIndex && shellBarId == elementResult.Element.ShellBarId)
                {
                    elementResultList.Add(elementResult);
                }
            }
        }

        if (elementResultList.Count > 0)
        {
            foreach (ElementResult elementResult in elementResultList)
            {
                NodeEdgeResult nodeEdgeDynamicResultFromElementResult = EdgePointResult(0,
                    pointFrom,
                    pointTo,
                    null,
                    null,
                    false,
                    0,
                    0,
                    0,
                    false,
                    elementResult);
                edgeResult.NodeEdgeResults.Add(nodeEdgeDynamicResultFromElementResult);

                NodeEdgeResult dynamicResultFromElementResult = EdgePointResult(1,
                    pointFrom,
                    pointTo,
                    null,
                    null,
                    false,
                    0,
                    0,
                    0,
                    false,
                    elementResult);
                edgeResult.NodeEdgeResults.Add(dynamicResultFromElementResult);
                edgeResult.AveragePointEdgeResults.Add(dynamicResultFromElementResult);

                NodeEdgeResult nodeEdgeResultFromElementResult = EdgePointResult(2,
                    pointFrom,
                    pointTo,
                    null,
                    null,
                    false,
                    0,
                    0,
                    0,
                    false,
                    elementResult);
                edgeResult.NodeEdgeResults.Add(nodeEdgeResultFromElementResult);
            }
        }

        edgeResult.Length = pointFrom.LengthToPoint(pointTo);

        loadCombinationResult.LineSupportEdgeResults.Add(edgeResult);
    }

    /// <summary>
    /// Builds a point support result with the same element search as the line support. Each matched
    /// element gives only its first node result, both points equal the support point, and the
    /// length is 0.
    /// </summary>
    public void CreatePointSupportEdgeResult(
        Guid shellBarId,
        int edgeIndex,
        Point3D point,
        Guid loadCombinationGuid)
    {
        LoadCombinationResult loadCombinationResult = GetLoadCombinationResult(loadCombinationGuid);
        if (loadCombinationResult == null)
        {
            return;
        }

        EdgeResult edgeResult = new()
        {
            ShellBarId = shellBarId,
            EdgeIndex = edgeIndex,
            MovingLocal = false,
            StartPoint = point,
            EndPoint = point
        };

        List<ElementResult> elementResultList = new();
        foreach (KeyValuePair<Guid, List<ElementResult>> keyValuePair in loadCombinationResult.ElementResultEdges)
        {
            foreach (ElementResult elementResult in keyValuePair.Value)
            {
                if (edgeIndex == elementResult.Element.EdgeIndex && shellBarId == elementResult.Element.ShellBarId)
                {
                    elementResultList.Add(elementResult);
                }
            }
        }

        if (elementResultList.Count > 0)
        {
            foreach (ElementResult elementResult in elementResultList)
            {
                NodeEdgeResult nodeEdgeDynamicResultFromElementResult = EdgePointResult(0,
                    point,
                    point,
                    null,
                    null,
                    false,
                    0,
                    0,
                    0,
                    false,
                    elementResult);
                edgeResult.NodeEdgeResults.Add(nodeEdgeDynamicResultFromElementResult);
            }
        }

        edgeResult.Length = 0;

        loadCombinationResult.PointSupportEdgeResults.Add(edgeResult);
    }

    /// <summary>
    /// shearForceIndex selects both the internal force and the node, which keeps each force paired
    /// with the node at the same point; the node comes from Nodes by one-based serial number. The
    /// local X position comes from ResultAnalysisFunctions.GetLocalX with both arc angles shifted
    /// by startUpAngle, which is 0 for supports.
    /// </summary>
    private NodeEdgeResult EdgePointResult(
        int shearForceIndex,
        Point3D pointFrom,
        Point3D pointTo,
        Quaternion quaternion,
        Point3D placement,
        bool circle,
        double radius,
        double startAngle,
        double endAngle,
        bool clockWise,
        ElementResult elementResult,
        double startUpAngle = 0)
    {
        NodeEdgeResult nodeEdgeResult = new()
        {
            InternalForce = elementResult.ShearForces[shearForceIndex],
            Node = Nodes[elementResult.Element.SerialNumberOfNodeList[shearForceIndex] - 1]
        };

        nodeEdgeResult.X = ResultAnalysisFunctions.GetLocalX(pointFrom,
            pointTo,
            nodeEdgeResult.Node,
            quaternion,
            placement,
            circle,
            radius,
            startAngle + startUpAngle,
            endAngle + startUpAngle,
            clockWise);

        return nodeEdgeResult;
    }
}
