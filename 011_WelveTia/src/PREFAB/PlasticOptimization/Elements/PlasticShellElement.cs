/*
 * Represents one shell element as a set of plastic edges and point connections for a linear
 * plastic optimization that runs on an OR-Tools linear Solver. Edges are added with running ids,
 * split against other elements, supports and anchorages, and then joined to neighbouring elements,
 * line supports, trusses and anchorages. SetSolver hands the solver to every edge and builds fresh
 * variables for each point connection. SetLoadCombination stores the combination and the
 * self-weight factor that the dead-load getters and SetEquilibriumConstraints read, so both
 * SetSolver and SetLoadCombination must run before SetEquilibriumConstraints. When
 * OnlyUseEdgesConnectedToStorey is set, support, truss and equilibrium steps are skipped and edges
 * are filtered by storey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Detach;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization.MaterialLimit;
using PREFAB.PlasticOptimization.Utilization.Variables.Truss;

namespace PREFAB.PlasticOptimization.Elements
{
    /// <summary>
    /// Plastic Shell Element
    /// </summary>
    public class PlasticShellElement : IPlaneExtension, IPlasticElement, IBox3DExtension
    {
        /// <summary>
        /// Null until SetSolver; SetEquilibriumConstraints passes it to
        /// ShellEquilibriumConstraints.
        /// </summary>
        private Solver solver;
        private readonly IElementDefinition<ICoverMark> shell;
        private readonly Plane plane;
        /// <summary>
        /// Not readonly because SplitEdges and AddFakeEdgeToOtherElements replace it with a new
        /// list sorted by unique id and then by section number.
        /// </summary>
        private List<PlasticEdge> edges = new List<PlasticEdge>();
        private readonly List<PlasticPointConnection> pointConnections = new List<PlasticPointConnection>();
        /// <summary>
        /// Null until the first AddEdge or GetBoundingBox3D call, which fills it.
        /// </summary>
        private BoundingBox3D boundingBox3D;
        /// <summary>
        /// Edge ids start at 1; SetLimits turns an id back into a zero-based line index by
        /// subtracting one.
        /// </summary>
        private int uniqueEdgeIdTracker = 1;
        /// <summary>
        /// Stays 0 until SetLoadCombination runs, so until then GetDeadLoadForce and
        /// GetDeadLoadMoment return zero vectors.
        /// </summary>
        private double setGammaSelfWeight;
        private ILoadCombination setLoadCombination;
        /// <summary>
        /// AddLoadsFromLineSupports adds support forces to this object, and
        /// SetEquilibriumConstraints reads the forces of the current combination from it.
        /// </summary>
        internal readonly LoadCombinationForce3D ForcesOnElement;
        /// <summary>
        /// Unfactored self weight and its moment about the global origin; computed once and scaled
        /// by setGammaSelfWeight each time it is read.
        /// </summary>
        private readonly Forces3D deadLoad;
        /// <summary>
        /// Set only by RemoveEdgesNotConnectedToStorey and read only when
        /// OnlyUseEdgesConnectedToStorey is true.
        /// </summary>
        private IStorey storey;
        /// <summary>
        /// Handed to each point connection built in ConnectAnchorages; it is 0 if SetId has not run
        /// first.
        /// </summary>
        private int id;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shell">The shell</param>
        /// <param name="forcesOnElement">The forces on the element</param>
        /// <param name="materialLimits">Material limits</param>
        public PlasticShellElement(IElementDefinition<ICoverMark> shell, LoadCombinationForce3D forcesOnElement, PlasticMaterial2D materialLimits)
        {
            this.shell = shell;
            ForcesOnElement = forcesOnElement;
            plane = shell.GetPlane();
            MaterialLimits = materialLimits;
            // Runs last because GetCharacteristicDeadLoad reads the shell field assigned above.
            deadLoad = GetCharacteristicDeadLoad();
        }

        /// <inheritdoc />
        public PlasticMaterial2D MaterialLimits { get; }

        /// <inheritdoc />
        public bool OnlyUseEdgesConnectedToStorey { get; private set; }

        internal IList<PlasticEdge> GetEdges()
        {
            // Returns the live list, but SplitEdges and AddFakeEdgeToOtherElements replace the
            // field, so a list fetched before those calls no longer reflects the element.
            return edges;
        }

        internal IList<PlasticEdge> GetJoinAbleEdges()
        {
            // Builds a new list without truss-force edges, so removing items from it leaves the
            // element's edges unchanged.
            return GetEdges().Where(x => !x.IsTrussForce()).ToList();
        }

        internal IList<PlasticPointConnection> GetPlasticPointConnections()
        {
            return pointConnections;
        }

        /// <inheritdoc />
        public void SetLimits(List<EdgeConnectionWithLineIndex> edgeConnectionWithLineIndexes)
        {
            foreach (var plasticEdge in edges)
            {
                // Ids start at 1 and line indexes at 0, so edge id 3 looks up line index 2; pieces
                // made by SplitEdge keep the parent id and all receive the same limit.
                var lineIndex = plasticEdge.GetUniqueId() - 1;
                var edgeConnectionWithLineIndex =
                    edgeConnectionWithLineIndexes.FirstOrDefault(x => x.LineIndex.Equals(lineIndex));
                // An edge without a matching entry keeps the limit it already has.
                if (edgeConnectionWithLineIndex != null)
                {
                    var edgeConnection = edgeConnectionWithLineIndex.EdgeConnection;
                    plasticEdge.SetLimit(edgeConnection);
                }
            }
        }

        internal void AddPlasticPointConnection(PlasticPointConnection plasticPointConnection)
        {
            pointConnections.Add(plasticPointConnection);
        }

        /// <summary>
        /// Adds a plastic edge to the shell
        /// </summary>
        /// <param name="start">Start of the edge in mm along the resultant line segment</param>
        /// <param name="lineSegment">The line segment of the edge</param>
        /// <param name="edgeConnection">Edge connection for edge</param>
        /// <param name="rotationToGlobal">A rotation to global to transform edge resultants to global</param>
        /// <param name="splitIndex">Index of indexes</param>
        /// <param name="isFakeEdge">Is this a virtual edge for connecting two shells</param>
        public void AddEdge(double start, LineSegment3D lineSegment, IEdgeConnection edgeConnection,
            Quaternion rotationToGlobal, int splitIndex = 0, bool isFakeEdge = false)
        {
            PlasticEdge plasticEdge;
            // A fake edge ignores the passed edgeConnection and gets its own connection that is
            // detached on both sides, has default plastic limits and rigid stiffness.
            if (isFakeEdge)
            {
                plasticEdge = new PlasticEdge(this,
                new EdgeConnection
                {
                    Detach = DetachEnum.BothSides,
                    PlasticLimits = new PlasticLimits(),
                    Stiffnesses = new Stiffnesses(StiffnessPredefined.Rigid),
                },
                start, lineSegment, rotationToGlobal, splitIndex,
                true);
            }
            else
            {
                plasticEdge = new PlasticEdge(this,
                    edgeConnection, start, lineSegment, rotationToGlobal, splitIndex);
            }

            // The id is assigned before the counter is raised, so edges get ids 1, 2, 3 in the
            // order they are added.
            plasticEdge.SetId(uniqueEdgeIdTracker);

            edges.Add(plasticEdge);
            // For the first edge, the box is taken from the whole shell, not from the edge
            // segment.
            if (boundingBox3D == null)
            {
                boundingBox3D = shell.GetBoundingBox3D();
            }
            else
            {
                boundingBox3D.MinimumPoint.MinimumSize(lineSegment.Point1).MinimumSize(lineSegment.Point2);
                boundingBox3D.MaximumPoint.MaximumSize(lineSegment.Point1).MaximumSize(lineSegment.Point2);
            }

            // Only AddEdge raises the counter; SplitEdge reuses the parent id, so all pieces of
            // one edge share it.
            uniqueEdgeIdTracker++;
        }

        internal void RemoveEdge(PlasticEdge edge)
        {
            edges.Remove(edge);
        }

        /// <summary>
        /// Split Edge at points
        /// </summary>
        /// <param name="edge">Edge to split</param>
        /// <param name="points">Points on edge case</param>
        /// <param name="edgeConnection">Edge connection</param>
        /// <param name="rotationToGlobal">Rotation for edge</param>
        /// <param name="anchorages">Anchorages for edge</param>
        public void SplitEdge(PlasticEdge edge, IList<Point3D> points,
            IEdgeConnection edgeConnection, Quaternion rotationToGlobal, IList<PlasticAnchorage> anchorages)
        {
            // Each consecutive pair of points becomes one piece, so n points give n - 1 pieces and
            // fewer than two points add nothing; the original edge is not removed here.
            for (var i = 0; i < points.Count - 1; i++)
            {

                // The new start is the distance from the original edge's Point1 to points[i] plus
                // the original start; for example, a start of 1000 and a distance of 250 give
                // 1250.
                var lastLength = (new Point3D(edge.Get3DLineSegment().Point1, points[i]).GetLength() +
                                  edge.Start);
                var lineSegmentSplit = LineSegment3D.NewLineSegment().Point1(points[i]).Point2(points[i + 1]);
                // An anchorage touching a point shared by two neighbouring pieces intersects both
                // of them and is attached to both.
                var anchoragesForEdge = anchorages.Where(x => lineSegmentSplit.IsIntersecting(x.Get3DLineSegment()).ToleranceDefault()).ToList();

                // The loop index becomes the split index, which gives the section number that
                // orders the pieces after sorting.
                var plasticEdge = new PlasticEdge(this, edgeConnection, lastLength, lineSegmentSplit, rotationToGlobal, i, edge.IsFakeEdge, anchoragesForEdge);
                plasticEdge.SetId(edge.GetUniqueId());
                edges.Add(plasticEdge);
            }
        }

        /// <inheritdoc />
        public void SplitEdges(IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> supports, IEnumerable<PlasticAnchorage> anchorages)
        {
            // The count is taken once, so edges appended during the loop are not visited; it drops
            // with each removal so it still marks the end of the original entries.
            var count = edges.Count;
            // Only anchorages whose boxes meet this element's box are offered to the edges.
            var anchoragesIntersecting = anchorages.Where(x => x.IsBoxIntersecting(this)).ToList();
            // The sequence is turned into an array once so each edge does not enumerate it again.
            var otherPlasticElements = otherElements as PlasticShellElement[] ?? otherElements.ToArray();
            for (var i = 0; i < count; i++)
            {
                // A true result removes the edge; the index and the count are lowered so the entry
                // that slides into slot i is not skipped.
                if (edges[i].SplitEdge(otherPlasticElements, supports, anchoragesIntersecting))
                {
                    edges.RemoveAt(i);
                    i--;
                    count--;
                }
            }

            RemoveDuplicateEdges();
            // Duplicates are removed before sorting; the stable sort by id and then section number
            // keeps the pieces of one original edge next to each other in split order.
            edges = edges.OrderBy(x => x.GetUniqueId()).ThenBy(x => x.GetSectionNumber()).ToList();
        }

        /// <summary>
        /// Remove duplicate edges
        /// </summary>
        private void RemoveDuplicateEdges()
        {
            // Compares every pair of edges, ignoring direction and using the given tolerance; the
            // first edge found is kept and every later match is removed.
            for (var i = 0; i < edges.Count; i++)
            {
                var lineSegment3D = edges[i].Get3DLineSegment();
                for (var j = i + 1; j < edges.Count; j++)
                {
                    var lineSegment3D1 = edges[j].Get3DLineSegment();
                    if (lineSegment3D.EqualsIgnoreDirection(lineSegment3D1).Tolerance(4))
                    {
                        // Stepping j back re-checks the edge that moved into the freed slot.
                        edges.RemoveAt(j);
                        j--;
                    }
                }
            }
        }

        /// <inheritdoc />
        public void AddFakeEdgeToOtherElements(IList<PlasticShellElement> plasticShellElements)
        {
            // Only real edges create fake edges on other elements; existing fake edges are not
            // used as a source.
            foreach (var plasticEdge in edges.Where(x => !x.IsFakeEdge))
            {
                plasticEdge.AddFakeEdgeToOtherElements(plasticShellElements);
            }

            // Sorts again in the same order as SplitEdges.
            edges = edges.OrderBy(x => x.GetUniqueId()).ThenBy(x => x.GetSectionNumber()).ToList();
        }

        /// <inheritdoc />
        public Guid GetElementGuid()
        {
            return shell.Element.Guid;
        }

        /// <inheritdoc />
        public IElementDefinition<ICoverMark> GetShell()
        {
            return shell;
        }

        /// <inheritdoc />
        public ILoadCombination GetLoadCombination()
        {
            return setLoadCombination;
        }

        /// <inheritdoc />
        public void RemoveEdgesNotConnectedToStorey(IStorey inputStorey)
        {
            // Nothing is removed here: the flag and storey are only stored, the filtering happens
            // in JoinEdgesToOtherElementsEdges, and several other steps return early while the
            // flag is set.
            OnlyUseEdgesConnectedToStorey = true;
            storey = inputStorey;
        }

        /// <inheritdoc />
        public IEnumerable<Guid> ConnectedShellGuids()
        {
            // The set keeps each connected element's Guid once, even when several edges connect to
            // the same element.
            var plasticLines = new HashSet<Guid>();
            foreach (var plasticLine in edges.SelectMany(plasticEdge => plasticEdge.ConnectedTo))
            {
                plasticLines.Add(plasticLine.GetElementGuid());
            }

            return plasticLines;
        }

        /// <inheritdoc />
        public Point3D GetDeadLoadForce()
        {
            // Scales a deep copy so the stored dead load stays unfactored across load
            // combinations.
            return deadLoad.Force.DeepCopy().Scale(setGammaSelfWeight);
        }

        /// <inheritdoc />
        public Point3D GetDeadLoadMoment()
        {
            return deadLoad.Moment.DeepCopy().Scale(setGammaSelfWeight);
        }

        private IPlasticLimits GetPointConnectionPlasticLimits()
        {
            // Movement along local X and Y and rotation about local Z get double.MaxValue bounds,
            // while movement along local Z and rotation about local X and Y are bounded to zero.
            var limits = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(double.MaxValue, double.MaxValue),
                MovingLocalY = new PlasticLimit(double.MaxValue, double.MaxValue),
                MovingLocalZ = new PlasticLimit { Positive = 0, Negative = 0 },
                RotationLocalX = new PlasticLimit { Positive = 0, Negative = 0 },
                RotationLocalY = new PlasticLimit { Positive = 0, Negative = 0 },
                RotationLocalZ = new PlasticLimit(double.MaxValue, double.MaxValue)
            };

            return limits;
        }

        /// <inheritdoc />
        public void OptimizeDetach()
        {
            // Uses the stored load combination, so SetLoadCombination must run first.
            var detachOptimization = new DetachOptimization(setLoadCombination, this);

            detachOptimization.OptimizeDetachEdges();
        }

        /// <inheritdoc />
        public double MaximumShearUtilization()
        {
            var maximumUtilization = 0.0;

            // Free edges are skipped; with no other edges the result is 0.
            foreach (var plasticEdge in edges.Where(x => !x.GetPlasticEdgeLimit().IsFree()))
            {
                maximumUtilization = Math.Max(maximumUtilization, plasticEdge.MaximumShearUtilization());
            }

            return maximumUtilization;
        }

        /// <inheritdoc />
        public void SetEdgeResultants()
        {
            foreach (var plasticEdge in edges.Where(x => !x.GetPlasticEdgeLimit().IsFree()))
            {
                plasticEdge.SetEdgeResultant();
            }
        }

        /// <inheritdoc />
        public void JoinEdgesToOtherElementsEdges(IEnumerable<PlasticShellElement> plasticElements)
        {
            // Candidates are elements whose boxes intersect this element's box; the element itself
            // is excluded by Guid.
            var intersectingBox3D = plasticElements.GetIntersectingBox3D(GetBoundingBox3D()).Where(x => x.GetElementGuid() != GetElementGuid()).ToList();
            foreach (var edge in edges)
            {
                // Edges shorter than 0.05 are not connected to anything.
                if (edge.GetLength() < 0.05) continue;
                edge.ConnectElements(intersectingBox3D);
            }

            // After joining, only edges connected to an edge that is itself connected to the
            // stored storey are kept; i is lowered after each removal so no entry is skipped.
            if (OnlyUseEdgesConnectedToStorey)
            {
                for (var i = 0; i < edges.Count; i++)
                {
                    if (edges[i].IsEdgeConnectedToEdgeConnectedToStorey(storey)) continue;
                    edges.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <inheritdoc />
        public void JoinEdgesToSupports(IList<PlasticLineSupport> lineSupports)
        {
            // In storey mode edges are not joined to line supports.
            if (OnlyUseEdgesConnectedToStorey)
            {
                return;
            }

            foreach (var edge in edges)
            {
                // The box filter is evaluated again for each edge and gives the same supports
                // every time.
                edge.ConnectSupports(lineSupports.GetIntersectingBox3D(GetBoundingBox3D()));
            }
        }

        public IEnumerable<Guid> GetConnectedElementGuids()
        {
            throw new Exception();
        }

        /// <inheritdoc />
        public IEnumerable<PlasticTruss> GetTrussesConnectedToElement(IEnumerable<PlasticTruss> plasticTrusses)
        {
            var plasticTrussesConnectedToElement = new List<PlasticTruss>();
            // Only trusses lying on this element's plane are checked; a truss is included if
            // either endpoint lies on the shell.
            foreach (var plasticTruss in plasticTrusses.Where(x => GetPlane().IsOnPlane(x, 6)))
            {
                var truss1Point1 = plasticTruss.Get3DLineSegment().Point1;
                var truss1Point2 = plasticTruss.Get3DLineSegment().Point2;

                // Point2 is tested only when Point1 fails, so each truss is added at most once.
                if (shell.IsPointOnElement(truss1Point1))
                {
                    plasticTrussesConnectedToElement.Add(plasticTruss);
                }
                else if (shell.IsPointOnElement(truss1Point2))
                {
                    plasticTrussesConnectedToElement.Add(plasticTruss);
                }
            }

            return plasticTrussesConnectedToElement;
        }

        /// <inheritdoc />
        public void ConnectAnchorages(IEnumerable<PlasticAnchorage> anchorages)
        {
            foreach (var anchorage in anchorages)
            {
                var lineSegment3D = anchorage.Get3DLineSegment();
                // Uses Point1 if it is inside the shell and otherwise Point2, without checking
                // Point2.
                var connectionPoint = shell.IsPointInsideElement(lineSegment3D.Point1) ? lineSegment3D.Point1 : lineSegment3D.Point2;
                // The copy keeps the connection from sharing the anchorage's point object.
                var point3D = connectionPoint.DeepCopy();
                var plasticPointConnection =
                    new PlasticPointConnection(
                        point3D,
                        shell.Element.Quaternion, id);

                // One point connection is added per anchorage.
                pointConnections.Add(plasticPointConnection);

                // The anchorage is also attached to every edge whose segment intersects it.
                foreach (var plasticEdge in edges)
                {
                    if (plasticEdge.Get3DLineSegment().IsIntersecting(lineSegment3D).ToleranceDefault())
                    {
                        plasticEdge.AddAnchorage(anchorage);
                    }
                }
            }
        }

        /// <inheritdoc />
        public void ConnectTrusses(IEnumerable<PlasticTruss> plasticTrusses)
        {
            if (OnlyUseEdgesConnectedToStorey)
            {
                return;
            }

            // The comparer collapses points shared by several trusses or edges, so each point
            // yields at most one connection.
            var coincidedPoints = new HashSet<Point3D>(new Point3DComparer());
            foreach (var plasticTruss in plasticTrusses)
            {
                var lineSegment3D = plasticTruss.Get3DLineSegment();
                foreach (var plasticEdge in edges)
                {
                    // A truss counts when it intersects the edge and the dot product of the two
                    // directions has magnitude below 1e-6, meaning the directions are nearly
                    // perpendicular.
                    if (plasticEdge.Get3DLineSegment().IsIntersecting(lineSegment3D).ToleranceDefault()
                        && Math.Abs(plasticEdge.Get3DLineSegment().GetDirection()
                            .DotProduct(lineSegment3D.GetDirection())) < Math.Pow(10, -6))
                    {
                        // Both truss endpoints are collected, not the crossing point; only
                        // endpoints inside the shell become connections below.
                        coincidedPoints.Add(lineSegment3D.Point1);
                        coincidedPoints.Add(lineSegment3D.Point2);
                    }
                }
            }

            foreach (var point3D in coincidedPoints)
            {
                if (shell.IsPointInsideElement(point3D))
                {
                    // Unlike anchorage connections, these are built from the element's left, up
                    // and plane-normal vectors and get no element id.
                    pointConnections.Add(
                        new PlasticPointConnection(
                            point3D,
                            shell.Element.Quaternion.GetLeftVector(),
                            shell.Element.Quaternion.GetUpVector(),
                            shell.Element.GetPlane().NormalVector3D)
                    );
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<DimensionResult> GetDimensionResult()
        {
            // Fake edges are excluded; one result is made per unique id from the first edge with
            // that id, which after sorting is the piece with the lowest section number.
            var uniqueList = edges.Where(x => !x.IsFakeEdge).Select(x => x.GetUniqueId()).Distinct().ToList();
            var dimensionResultList = new List<DimensionResult>();
            foreach (var uniqueId in uniqueList)
            {
                dimensionResultList.Add(edges.First(x => x.GetUniqueId() == uniqueId).ConvertToDimensionResult());
            }

            return dimensionResultList;
        }

        /// <inheritdoc />
        public BoundingBox3D GetBoundingBox3D()
        {
            // Built from the edges' boxes only if AddEdge never ran; after that, the box set by
            // AddEdge is returned.
            if (boundingBox3D == null)
            {
                var boundingBoxes = edges.Select(plasticEdge => plasticEdge.Get3DLineSegment().GetBoundingBox3D()).ToList();
                boundingBox3D = new BoundingBox3D(boundingBoxes);
            }

            return boundingBox3D;
        }

        /// <inheritdoc />
        public Plane GetPlane()
        {
            return plane;
        }

        private Forces3D GetCharacteristicDeadLoad()
        {
            // Weight acts along global -Z at the global position of the mark's centre of gravity;
            // the torque is r × F about the origin, so a weight of 10 at (2, 0, 0) gives (0, 20,
            // 0).
            var force = new Point3D(0, 0, -shell.GetWeight());
            var point3D1 = new Point3D(shell.Element.Get3DLocation(shell.Mark.Geometry.CenterOfGravity()));
            var torque = point3D1.CrossProduct(force);
            return new Forces3D(force, torque);
        }

        /// <inheritdoc />
        public void AddLoadsFromLineSupports(Dictionary<Guid, Forces3D> fakeSupports)
        {
            // A null dictionary leaves the forces unchanged.
            if (fakeSupports == null)
            {
                return;
            }

            ForcesOnElement.AddSupportForce(fakeSupports);
        }

        /// <inheritdoc />
        public Point3D GetFakeEdgeForceOnElement()
        {
            var point3D = new Point3D();

            // Sums the global resultants of fake edges only; with none, the zero vector is
            // returned.
            foreach (var plasticEdge in edges.Where(x => x.IsFakeEdge))
            {
                point3D.Add(plasticEdge.Resultant.GetGlobalResultant());
            }

            return point3D;
        }

        /// <inheritdoc />
        public bool IsConnectedToAnySupport()
        {
            // Returns at the first edge that has any support among its connections.
            foreach (var plasticEdge in edges)
            {
                if (plasticEdge.ConnectedTo.Any(x => x.IsSupport()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc />
        public Point3D GetFakeEdgeMomentAroundPoint(Point3D momentAround)
        {
            var point3D = new Point3D();

            foreach (var plasticEdge in edges.Where(x => x.IsFakeEdge))
            {
                // The lever arm runs between momentAround and the fake edge's centre, and r × F
                // gives the moment of that edge's global resultant.
                var leverArm = new Point3D(momentAround, plasticEdge.GetCenter());
                point3D.Add(leverArm.CrossProduct(plasticEdge.Resultant.GetGlobalResultant()));
                // On top of r × F, each fake edge's ForceY moment is added about its local Z axis.
                // It is turned to global with the fake edge's own resultant rotation.
                point3D.Add(plasticEdge.Resultant.ConvertToGlobalForce(new Point3D(0, 0, plasticEdge.Resultant.ForceY.GetMoment())));
            }

            return point3D;
        }

        internal Stiffnesses GetElementStiffnesses()
        {
            // Starts from zero and sums every edge, including fake and free ones.
            var stiffnesses = new Stiffnesses
            {
                MovingLocalX = new Stiffness(0.0, 0.0),
                MovingLocalY = new Stiffness(0.0, 0.0),
                MovingLocalZ = new Stiffness(0.0, 0.0),
                RotationLocalX = new Stiffness(0.0, 0.0),
                RotationLocalY = new Stiffness(0.0, 0.0),
                RotationLocalZ = new Stiffness(0.0, 0.0)
            };
            foreach (var plasticEdge in edges)
            {
                // Each edge's stiffness is turned to global with the edge's own rotation before
                // summing, so the totals share one frame even though the properties are named
                // Local.
                var stiffnessTemp = plasticEdge.EdgeConnection.Stiffnesses.TransformToGlobal(plasticEdge.GetQuaternion());
                stiffnesses.MovingLocalX.Negative += stiffnessTemp.MovingLocalX.Negative;
                stiffnesses.MovingLocalX.Positive += stiffnessTemp.MovingLocalX.Positive;
                stiffnesses.MovingLocalY.Negative += stiffnessTemp.MovingLocalY.Negative;
                stiffnesses.MovingLocalY.Positive += stiffnessTemp.MovingLocalY.Positive;
                stiffnesses.MovingLocalZ.Negative += stiffnessTemp.MovingLocalZ.Negative;
                stiffnesses.MovingLocalZ.Positive += stiffnessTemp.MovingLocalZ.Positive;
                stiffnesses.RotationLocalX.Negative += stiffnessTemp.RotationLocalX.Negative;
                stiffnesses.RotationLocalX.Positive += stiffnessTemp.RotationLocalX.Positive;
                stiffnesses.RotationLocalY.Negative += stiffnessTemp.RotationLocalY.Negative;
                stiffnesses.RotationLocalY.Positive += stiffnessTemp.RotationLocalY.Positive;
                stiffnesses.RotationLocalZ.Negative += stiffnessTemp.RotationLocalZ.Negative;
                stiffnesses.RotationLocalZ.Positive += stiffnessTemp.RotationLocalZ.Positive;
            }

            return stiffnesses;
        }

        internal PlasticLimits GetElementPlasticLimits()
        {
            var limitResult = new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(0.0, 0.0),
                MovingLocalY = new PlasticLimit(0.0, 0.0),
                MovingLocalZ = new PlasticLimit(0.0, 0.0),
                RotationLocalX = new PlasticLimit(0.0, 0.0),
                RotationLocalY = new PlasticLimit(0.0, 0.0),
                RotationLocalZ = new PlasticLimit(0.0, 0.0)
            };
            foreach (var plasticEdge in edges)
            {
                // Each edge limit is derived from its plastic limits together with its stiffnesses
                // and turned to global before it is added.
                var limitTemp = plasticEdge.EdgeConnection.PlasticLimits.GetLimit(plasticEdge.EdgeConnection.Stiffnesses).TransformToGlobal(plasticEdge.GetQuaternion());
                limitResult.MovingLocalX.Negative += limitTemp.MovingLocalX.Negative;
                limitResult.MovingLocalX.Positive += limitTemp.MovingLocalX.Positive;
                limitResult.MovingLocalY.Negative += limitTemp.MovingLocalY.Negative;
                limitResult.MovingLocalY.Positive += limitTemp.MovingLocalY.Positive;
                limitResult.MovingLocalZ.Negative += limitTemp.MovingLocalZ.Negative;
                limitResult.MovingLocalZ.Positive += limitTemp.MovingLocalZ.Positive;
                limitResult.RotationLocalX.Negative += limitTemp.RotationLocalX.Negative;
                limitResult.RotationLocalX.Positive += limitTemp.RotationLocalX.Positive;
                limitResult.RotationLocalY.Negative += limitTemp.RotationLocalY.Negative;
                limitResult.RotationLocalY.Positive += limitTemp.RotationLocalY.Positive;
                limitResult.RotationLocalZ.Negative += limitTemp.RotationLocalZ.Negative;
                limitResult.RotationLocalZ.Positive += limitTemp.RotationLocalZ.Positive;
            }

            return limitResult;
        }

        /// <inheritdoc />
        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            return pointConnections;
        }

        /// <inheritdoc />
        public void SetSolver(Solver linearSolver)
        {
            // Stored for SetEquilibriumConstraints; every point connection gets a new variable
            // collection, so calling this again replaces the earlier variables.
            solver = linearSolver;
            foreach (var edge in edges)
            {
                edge.SetSolver(linearSolver);
            }

            foreach (var plasticPointConnection in pointConnections)
            {
                var variables = new PlasticPointVariableCollection(GetPointConnectionPlasticLimits());
                plasticPointConnection.SetVariables(variables);
                plasticPointConnection.VariableCollection.SetSolver(solver);
            }
        }

        /// <inheritdoc />
        public void SetId(int elementId)
        {
            id = elementId;
        }

        /// <inheritdoc />
        public Guid GetStoreyGuid()
        {
            return shell.Element.Storey;
        }

        /// <inheritdoc />
        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            setLoadCombination = loadCombination;
            setGammaSelfWeight = gammaSelfWeight;
            // An edge contributes only if the edge itself is not free and its plastic edge limit
            // is not free either.
            foreach (var plasticEdge in edges.Where(x => !x.IsFree()))
            {
                if (!plasticEdge.GetPlasticEdgeLimit().IsFree())
                {
                    plasticEdge.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
                }
            }

            foreach (var plasticPointConnection in pointConnections)
            {
                // Point connections get an empty slack list, so they add no utilization slack.
                plasticPointConnection.VariableCollection.SetLoadCombination(loadCombination, gammaSelfWeight, new List<Variable>());
            }
        }

        /// <inheritdoc />
        public bool IsOnPlane(Plane planeToCheck)
        {
            // Delegates to the given plane, which tests this element.
            return planeToCheck.IsOnPlane(this);
        }

        /// <inheritdoc />
        public string GetErrors()
        {
            var sb = new StringBuilder();
            foreach (var plasticEdge in edges)
            {
                var result = plasticEdge.GetErrors();
                // Only non-empty messages are added, one per line; the result is empty if no edge
                // reports errors.
                if (!string.IsNullOrEmpty(result))
                {
                    sb.AppendLine(result);
                }
            }

            return sb.ToString();
        }

        /// <inheritdoc />
        public void SetEquilibriumConstraints()
        {
            // In storey mode no equilibrium constraints are added.
            if (OnlyUseEdgesConnectedToStorey)
            {
                return;
            }

            // Edge constraints are added first, then the element's overall equilibrium.
            foreach (var plasticEdge in GetEdges())
            {
                plasticEdge.SetEquilibriumConstraints();
            }

            // Throws if SetLoadCombination has not run; the dead load is added with the stored
            // self-weight factor.
            var forces = ForcesOnElement.GetLoadCombinationForce(setLoadCombination.Guid);
            forces.Force.Add(GetDeadLoadForce());
            forces.Moment.Add(GetDeadLoadMoment());
            var variableCollectionShell = new ShellEquilibriumConstraints(solver, this);
            variableCollectionShell.SetConstraints(forces);
        }
    }
}
