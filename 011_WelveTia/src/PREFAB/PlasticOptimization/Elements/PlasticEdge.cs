/*
 * Models one edge of a plastic shell element inside an OR-Tools linear model of edge forces. The
 * edge is linked to coincident edges of other shell elements and to matching line supports, can be
 * split at points chosen by PlasticLineSplitter, and carries limits built from its edge connection
 * and the shell's material limits. When a load combination is set, the in-plane Y direction is
 * zeroed if nothing can take it up. Equilibrium constraints then tie each finite segment to the
 * segment at the same centre on every connected line. A flag shared by the whole group adds those
 * constraints once, and SetEdgeResultant and ConvertToDimensionResult read the results back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Geometry;
using PREFAB.PlasticOptimization.Utilization.Plastic;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;
using WelveTia.PlasticOptimization.Utilization.Resultant.Services;

namespace PREFAB.PlasticOptimization.Elements {
    public class PlasticEdge : PlasticLine {
        /// <summary>
        /// Owning shell element, the source of the Guid, storey, plane, material limits and element
        /// stiffnesses, and the object that performs splitting.
        /// </summary>
        private readonly PlasticShellElement shellElement;

        /// <summary>
        /// The base receives false for its sixth argument whatever isFakeEdge is; the fake flag is
        /// kept only on IsFakeEdge. Guid comes from the shell element, so all edges of one shell
        /// share the same Guid.
        /// </summary>
        public PlasticEdge(PlasticShellElement shellElement, Domain.Models.Dimension.EdgeConnection.IEdgeConnection edgeConnection, double start, LineSegment3D lineSegment, Quaternion localToGlobalRotation, int edgeSectionNumber = 0, bool isFakeEdge = false, IList<PlasticAnchorage> trusses = null)
            : base(edgeConnection, start, lineSegment, localToGlobalRotation, edgeSectionNumber, false, trusses) {
            Guid = shellElement.GetElementGuid();
            IsFakeEdge = isFakeEdge;
            this.shellElement = shellElement;
            // The Y-tension detach flag is true only when Detach is exactly
            // YLocalDirectionTension. The limits are built on the same Resultant object the edge
            // later fills.
            PlasticEdgeLimits = new PlasticEdgeLimits3D(this, shellElement.MaterialLimits, Resultant, edgeConnection.PlasticLimits, edgeConnection.Stiffnesses, edgeConnection.Detach == Domain.DataTransferObject.Enums.DetachEnum.YLocalDirectionTension, edgeConnection.FrictionCoefficient);
        }

        public PlasticShellElement GetShellElement() {
            return shellElement;
        }

        /// <summary>
        /// The Y check runs before the base call, so anything the base does with the limits already
        /// sees the zeroed Y direction. Constraints are set last.
        /// </summary>
        public override void SetLoadCombination(Domain.Models.Dimension.LoadCombination.ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks) {
            if (!IsConnectedInPlaneY()) {
                PlasticEdgeLimits.SetYDirectionTo0();
            }

            base.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
            Constraints.SetConstraints(false);
        }

        /// <summary>
        /// Returns true as soon as any connected line is a support. Otherwise only connected lines
        /// lying on this shell's plane count, and one of them needs a Y compression or Y tension
        /// limit above 0.1. A coplanar neighbour with compression 0 and tension 0.05 gives false,
        /// and so does an edge with no connections.
        /// </summary>
        public bool IsConnectedInPlaneY() {
            if (ConnectedTo.Any(x => x.IsSupport())) {
                return true;
            }

            foreach (PlasticLine plasticEdge in ConnectedTo.Where(plasticEdge => plasticEdge.IsOnPlane(GetShellElement().GetPlane()))) {
                if (0.1 < plasticEdge.GetPlasticEdgeLimit().GetYCompression()) {
                    return true;
                }

                if (0.1 < plasticEdge.GetPlasticEdgeLimit().GetYTension()) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sums the shear of every anchorage's truss resultant. A truss whose placement lies
        /// outside this shell element is counted with a negative sign. Scaling acts on a deep copy,
        /// so the truss resultant's own shear is left as it is. With no anchorages the result is
        /// the zero point.
        /// </summary>
        public override Point3D GetTrussShear() {
            Point3D trussShear = new Point3D();
            
            foreach (PlasticAnchorage truss in Anchorages) {
                Point3D placement =  truss.GetAnchorage().Truss.Element.Placement;
                bool isTrussOnSameSideAsEdge = shellElement.GetShell().IsPointInsideElement(placement);
                Point3D shear = truss.TrussResultant.GetShear();
                trussShear.Add(shear.DeepCopy().Scale(isTrussOnSameSideAsEdge ? 1d : -1d));
            }

            return trussShear;
        }

        public void ConnectElements(IEnumerable<PlasticShellElement> otherElements) {
            foreach (PlasticShellElement otherShellElement in otherElements) {
                // A cheap bounding-box test against this edge's segment filters out elements
                // before their edges are compared.
                if (otherShellElement.IsBoxIntersecting(Get3DLineSegment())) {
                    ConnectOtherElementEdges(otherShellElement);
                }
            }
        }

        public void ConnectSupports(IEnumerable<PlasticLineSupport> supports) {
            foreach (PlasticLineSupport plasticLineSupport in supports) {
                // A support is linked only when it coincides with the whole edge, in either
                // direction. The Contains check stops the same support from being linked twice,
                // and the link goes both ways.
                if (plasticLineSupport.Get3DLineSegment().EqualsIgnoreDirection(LineSegment).ToleranceDefault() && !ConnectedTo.Contains(plasticLineSupport)) {
                    plasticLineSupport.SetIsAddedToEquationSystem();
                    ConnectedTo.Add(plasticLineSupport);
                    plasticLineSupport.ConnectedTo.Add(this);
                }
            }
        }

        public Domain.Models.Dimension.DimensionResult.DimensionResult ConvertToDimensionResult() {
            return new DimensionResultConverter(this).ConvertToDimensionResult();
        }

        /// <summary>
        /// Only anchorages whose segments intersect this edge are handed to the splitter and passed
        /// on to the new pieces. When the splitter finds no reason to split, nothing changes and
        /// the result is false.
        /// </summary>
        public bool SplitEdge(IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> supports, IEnumerable<PlasticAnchorage> anchorages) {
            List<PlasticAnchorage> trussesInEdge = anchorages.Where(x => x.Get3DLineSegment().IsIntersecting(LineSegment).ToleranceDefault()).ToList();
            PlasticLineSplitter lineSplitter = new PlasticLineSplitter(this, otherElements, supports, trussesInEdge);
            if (!lineSplitter.ShallEdgeBeSplit()) {
                return false;
            }
            
            shellElement.SplitEdge(this, lineSplitter.GetPointsToSplitItInto(), EdgeConnection, LocalToGlobalRotation, trussesInEdge);
            return true;
        }

        /// <summary>
        /// False for a free edge, because Any over an empty list is false.
        /// </summary>
        public bool IsEdgeConnectedToEdgeConnectedToStorey(Domain.Models.Dimension.Storey.IStorey storey) {
            return ConnectedTo.Any(plasticEdge => plasticEdge.GetStoreyGuid() == storey.Guid);
        }

        public void AddFakeEdgeToOtherElements(IEnumerable<PlasticShellElement> otherElements) {
            // An element qualifies only if it lies on this edge's plane within tolerance 5 and its
            // shell box intersects this edge.
            List<PlasticShellElement> otherShellElements = otherElements.Where(
                plasticShellElement => plasticShellElement.IsOnPlane(this, 5) && plasticShellElement.GetShell().IsBoxIntersecting(this)).ToList();
            if (!otherShellElements.Any()) {
                return;
            }
            
            EdgeConnectorWithOutEdgeConnection edgeConnector = new EdgeConnectorWithOutEdgeConnection(this);
            foreach (PlasticShellElement plasticShellElement in otherShellElements) {
                edgeConnector.AddFakeEdgeToOtherPlasticElement(plasticShellElement);
            }
        }

        /// <summary>
        /// Only this edge's ConnectedTo list grows here. The other edge is linked back only if its
        /// own ConnectElements finds this one. The duplicate check compares Guids, and edges of one
        /// element share a Guid, so at most one edge per other element is added.
        /// </summary>
        private void ConnectOtherElementEdges(PlasticShellElement otherShellElement) {
            if (!otherShellElement.IsBoxIntersecting(LineSegment.GetBoundingBox3D())) {
                return;
            }
            
            foreach (PlasticEdge edge in otherShellElement.GetEdges().GetIntersectingBox3D(Get3DLineSegment().GetBoundingBox3D())) {
                // This coincidence test uses tolerance 3, unlike the default tolerance used for
                // supports.
                if (edge.Get3DLineSegment().EqualsIgnoreDirection(LineSegment).Tolerance(3) && !ConnectedTo.Any(x => x.Guid == edge.Guid)) {
                    ConnectedTo.Add(edge);
                }
            }
        }

        /// <summary>
        /// An edge with no links to edges or supports is free, and SetEdgeResultant zeroes its
        /// resultant.
        /// </summary>
        public bool IsFree() {
            return !ConnectedTo.Any();
        }

        /// <summary>
        /// The base constraints are always added. The between-edge constraints are added once per
        /// connected group. If edges A and B are connected, A's call adds the X constraints and
        /// flags both A and B, so B's later call returns right after its base part.
        /// </summary>
        public override void SetEquilibriumConstraints() {
            base.SetEquilibriumConstraints();
            if (IsEquilibriumBetweenEdgesConstraintAdded()) {
                return;
            }

            AddForceXConstraint();
            EquilibriumBetweenEdgesConstraintAdded();
            foreach (PlasticLine plasticEdge in ConnectedTo) {
                plasticEdge.EquilibriumBetweenEdgesConstraintAdded();
            }
        }

        /// <summary>
        /// The ratio is the largest segment shear over the ultimate shear limit: 5 over 20 gives
        /// 0.25. It is 0 without variables or when the largest shear is below 0.001, which also
        /// avoids dividing a near-zero force.
        /// </summary>
        public double MaximumShearUtilization() {
            if (EdgeVariables == null) {
                return 0d;
            }

            double plasticDimension = EdgeVariables.GetMaximumShear();
            if (plasticDimension < 0.001) {
                return 0d;
            }

            return plasticDimension / PlasticEdgeLimits.GetUltimate().GetShear();
        }

        /// <summary>
        /// A connected edge takes its resultant from the solved variables, which must exist at this
        /// point. A free edge gets X force, Y force and moment set to 0.
        /// </summary>
        public void SetEdgeResultant() {
            if (!IsFree()) {
                EdgeVariables.SetResultant();
                return;
            }
            
            Resultant.SetForceX(0).ForceY.SetForce(0).SetMoment(0);
        }

        public override Guid GetStoreyGuid() {
            return shellElement.GetStoreyGuid();
        }

        private void AddForceXConstraint() {
            // Each finite segment gets its own constraint group. It holds this segment's variables
            // plus the variables of the segment at the same centre (tolerance 5) on every
            // connected line that has variables. First throws if a connected line has no segment
            // at that centre, so connected lines must be split at matching points.
            foreach (FiniteEdgeVariables finiteEdgeVariable in EdgeVariables.GetFiniteEdgeVariables()) {
                EquilibriumConstraints2 equilibriumConstraints2 = new EquilibriumConstraints2(Solver);
                equilibriumConstraints2.AddPlasticVariable(finiteEdgeVariable.GetVariables());
                foreach (PlasticLine plasticEdge in ConnectedTo) {
                    if (plasticEdge.EdgeVariables != null) {
                        FiniteEdgeVariables otherFiniteEdgeVariables = plasticEdge.EdgeVariables.GetFiniteEdgeVariables().First(finiteEdgeVariables => finiteEdgeVariables.GetCenter().Equals(finiteEdgeVariable.GetCenter(), 5));
                        equilibriumConstraints2.AddPlasticVariable(otherFiniteEdgeVariables.GetVariables());
                    }
                }

                equilibriumConstraints2.SetConstraints();
            }
        }

        internal  Domain.Models.Dimension.Stiffness.IStiffnesses GetEdgeStiffnessesLimitForWholeShell() {
            // Connection stiffnesses are rotated to global axes with this edge's quaternion before
            // being compared with the shell's stiffnesses.
            Domain.Models.Dimension.Stiffness.IStiffnesses stiffnessesInGlobalCoordinates = EdgeConnection.Stiffnesses.TransformToGlobal(GetQuaternion());
            Domain.Models.Dimension.Stiffness.Stiffnesses shellStiffnesses = shellElement.GetElementStiffnesses();
            // Each of the twelve directional components is reduced by the edge's value. For
            // example, a shell MovingLocalX.Positive of 100 minus an edge value of 30 leaves 70.
            // The reduced shell values and the edge values are then combined by
            // GetMinimumStiffnesses.
            shellStiffnesses.MovingLocalX.Negative   -= stiffnessesInGlobalCoordinates.MovingLocalX.Negative;
            shellStiffnesses.MovingLocalX.Positive   -= stiffnessesInGlobalCoordinates.MovingLocalX.Positive;
            shellStiffnesses.MovingLocalY.Negative   -= stiffnessesInGlobalCoordinates.MovingLocalY.Negative;
            shellStiffnesses.MovingLocalY.Positive   -= stiffnessesInGlobalCoordinates.MovingLocalY.Positive;
            shellStiffnesses.MovingLocalZ.Negative   -= stiffnessesInGlobalCoordinates.MovingLocalZ.Negative;
            shellStiffnesses.MovingLocalZ.Positive   -= stiffnessesInGlobalCoordinates.MovingLocalZ.Positive;
            shellStiffnesses.RotationLocalX.Negative -= stiffnessesInGlobalCoordinates.RotationLocalX.Negative;
            shellStiffnesses.RotationLocalX.Positive -= stiffnessesInGlobalCoordinates.RotationLocalX.Positive;
            shellStiffnesses.RotationLocalY.Negative -= stiffnessesInGlobalCoordinates.RotationLocalY.Negative;
            shellStiffnesses.RotationLocalY.Positive -= stiffnessesInGlobalCoordinates.RotationLocalY.Positive;
            shellStiffnesses.RotationLocalZ.Negative -= stiffnessesInGlobalCoordinates.RotationLocalZ.Negative;
            shellStiffnesses.RotationLocalZ.Positive -= stiffnessesInGlobalCoordinates.RotationLocalZ.Positive;
            
            return shellStiffnesses.GetMinimumStiffnesses(stiffnessesInGlobalCoordinates);
        }

        internal Domain.Models.Dimension.Stiffness.IPlasticLimits GetEdgePlasticLimitLimitForWholeShell() {
            // Limits are first derived from the connection's stiffnesses and then rotated to
            // global axes. Unlike the stiffness method, the minimum is called on the edge's limits
            // with the reduced shell limits as the argument.
            Domain.Models.Dimension.Stiffness.IPlasticLimits plasticLimitsInGlobalCoordinates = EdgeConnection.PlasticLimits.GetLimit(EdgeConnection.Stiffnesses).TransformToGlobal(GetQuaternion());
            Domain.Models.Dimension.Stiffness.PlasticLimits shellPlasticLimits = shellElement.GetElementPlasticLimits();
            shellPlasticLimits.MovingLocalX.Negative   -= plasticLimitsInGlobalCoordinates.MovingLocalX.Negative;
            shellPlasticLimits.MovingLocalX.Positive   -= plasticLimitsInGlobalCoordinates.MovingLocalX.Positive;
            shellPlasticLimits.MovingLocalY.Negative   -= plasticLimitsInGlobalCoordinates.MovingLocalY.Negative;
            shellPlasticLimits.MovingLocalY.Positive   -= plasticLimitsInGlobalCoordinates.MovingLocalY.Positive;
            shellPlasticLimits.MovingLocalZ.Negative   -= plasticLimitsInGlobalCoordinates.MovingLocalZ.Negative;
            shellPlasticLimits.MovingLocalZ.Positive   -= plasticLimitsInGlobalCoordinates.MovingLocalZ.Positive;
            shellPlasticLimits.RotationLocalX.Negative -= plasticLimitsInGlobalCoordinates.RotationLocalX.Negative;
            shellPlasticLimits.RotationLocalX.Positive -= plasticLimitsInGlobalCoordinates.RotationLocalX.Positive;
            shellPlasticLimits.RotationLocalY.Negative -= plasticLimitsInGlobalCoordinates.RotationLocalY.Negative;
            shellPlasticLimits.RotationLocalY.Positive -= plasticLimitsInGlobalCoordinates.RotationLocalY.Positive;
            shellPlasticLimits.RotationLocalZ.Negative -= plasticLimitsInGlobalCoordinates.RotationLocalZ.Negative;
            shellPlasticLimits.RotationLocalZ.Positive -= plasticLimitsInGlobalCoordinates.RotationLocalZ.Positive;
            
            return plasticLimitsInGlobalCoordinates.GetMinimumPlasticLimits(shellPlasticLimits);
        }

        /// <summary>
        /// Rebuilds the limits exactly as the constructor does. Any earlier Y zeroing from
        /// SetLoadCombination is discarded until that method runs again.
        /// </summary>
        internal void SetLimit(Domain.Models.Dimension.EdgeConnection.IEdgeConnection edgeConnection) {
            PlasticEdgeLimits = new PlasticEdgeLimits3D(this, shellElement.MaterialLimits, Resultant, edgeConnection.PlasticLimits, edgeConnection.Stiffnesses, edgeConnection.Detach == Domain.DataTransferObject.Enums.DetachEnum.YLocalDirectionTension, edgeConnection.FrictionCoefficient);
        }

        public override void SetId(int elementId) {
            Id = elementId;
        }

        /// <summary>
        /// Gives the same value as the Guid set in the constructor.
        /// </summary>
        public override Guid GetElementGuid() {
            return GetShellElement().GetElementGuid();
        }
    }
}
