/*
 * Models one straight edge of a plastic element. It holds a line segment, a local-to-global
 * rotation, a section number, a support flag, its edge connection and the anchorages attached to
 * it. For each load combination, SetSolver first creates new edge variables and constraints on the
 * solver, and SetLoadCombination then fills them and adds the constraints. After a solve,
 * GetForceDistribution converts the resultant through the plastic limit of the current
 * combination. ConnectedTo links the edge to other lines, so supports and anchorage partners can
 * be found. Subclasses override GetElementGuid, which throws here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Bar.Anchorage;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Utilization;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Plastic;
using PREFAB.PlasticOptimization.Utilization.Resultant;
using PREFAB.PlasticOptimization.Utilization.Resultant.Services;
using PREFAB.PlasticOptimization.Utilization.Variables;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticLine : ILineSegment3DExtension, IPlasticElement, IPlasticVariableElement
    {
        /// <summary>
        /// Assigned in SetSolver; null until then.
        /// </summary>
        protected Solver Solver;
        protected int Id;

        protected readonly LineSegment3D LineSegment;
        protected readonly Quaternion LocalToGlobalRotation;
        protected readonly Point3D Center;
        /// <summary>
        /// Replaced with a new instance on each SetSolver call.
        /// </summary>
        protected LineConstraints Constraints;
        private readonly int sectionNumber;
        private readonly bool isSupport;
        protected readonly Resultant3DToDistributionConverter Resultant3DToDistributionConverter;
        /// <summary>
        /// The combination from the last SetLoadCombination; GetPlasticEdgeLimit picks limits for
        /// it, so it is null until that call.
        /// </summary>
        private ILoadCombination setLoadCombination;
        /// <summary>
        /// Cleared on each SetLoadCombination and set through
        /// EquilibriumBetweenEdgesConstraintAdded, so callers can tell whether the constraint
        /// between edges is already in the current model.
        /// </summary>
        private bool equilibriumBetweenEdgesConstraintAdded;

        public PlasticLine(IEdgeConnection edgeConnection, 
            double start, 
            LineSegment3D lineSegment, 
            Quaternion localToGlobalRotation, 
            int sectionNumber, 
            bool isSupport, 
            IList<PlasticAnchorage> trusses = null)
        {
            EdgeConnection = edgeConnection;
            Start = start;
            LineSegment = lineSegment;
            LocalToGlobalRotation = localToGlobalRotation;
            this.sectionNumber = sectionNumber;
            this.isSupport = isSupport;
            Center = lineSegment.GetCenter();
            Resultant = new Resultant3D(LineSegment.GetLength(), start, localToGlobalRotation);
            Resultant3DToDistributionConverter = new Resultant3DToDistributionConverter(Resultant, LineSegment.GetLength(), start);

            // A passed list is stored as is, so AddAnchorage adds to the caller's list; without
            // one a new empty list is used.
            Anchorages = trusses ?? new List<PlasticAnchorage>();
        }

        internal IList<PlasticAnchorage> Anchorages { get; }
        public List<PlasticLine> ConnectedTo { get; } = new();
        public IEdgeConnection EdgeConnection { get; }
        public double Start { get; }
        public Guid Guid { get; set; }
        public PlasticEdgeLimits3D PlasticEdgeLimits { get; protected set; }
        public Resultant3D Resultant { get; protected set; }
        public EdgeVariables EdgeVariables { get; protected set; }
        public int EdgeIndex { get; set; }
        public bool IsFakeEdge { get; protected set; }

        public IEnumerable<PlasticLine> GetSupports()
        {
            return ConnectedTo.Where(x => x.IsSupport());
        }

        /// <summary>
        /// Requires equal connection counts. Each connection here must have one with the same guid
        /// in the other line, and every such match must share its IsFakeEdge flag. Example: guids
        /// {A, B} against {A, C} give false at B.
        /// </summary>
        public bool EqualConnections(PlasticLine otherLine)
        {
            if (otherLine.ConnectedTo.Count != ConnectedTo.Count)
            {
                return false;
            }

            foreach (PlasticLine plasticEdge in ConnectedTo)
            {
                if (otherLine.ConnectedTo.All(x => x.Guid != plasticEdge.Guid))
                {
                    return false;
                }

                if (otherLine.ConnectedTo.Any(x => x.Guid == plasticEdge.Guid && x.IsFakeEdge != plasticEdge.IsFakeEdge))
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsTrussForce()
        {
            // An edge counts as carrying truss force only when it has anchorages and the tension
            // of its Y force exceeds 1e-5.
            return Anchorages.Any() && Math.Pow(10, -5) < Resultant.ForceY.GetTension();
        }

        public IEdgeForce3D GetPlasticEdgeLimit()
        {
            return PlasticEdgeLimits.GetPlasticLimitForLoadCombination(setLoadCombination);
        }

        public void AddAnchorage(PlasticAnchorage anchorage)
        {
            // Added only if no stored anchorage refers to the same truss element guid, so repeated
            // calls do not duplicate it.
            if (Anchorages.All(x =>
                x.GetAnchorage().Truss.Element.Guid !=
                anchorage.GetAnchorage().Truss.Element.Guid))
            {
                Anchorages.Add(anchorage);
            }
        }

        public bool IsSupport()
        {
            return isSupport;
        }

        public int GetSectionNumber()
        {
            return sectionNumber;
        }

        public Point3D GetCenter()
        {
            return Center;
        }

        public double MomentArmToCenter(Point3D point)
        {
            // The distance between the segment center and the point, negated when the vector
            // between them points against the segment direction and positive otherwise, including
            // when perpendicular.
            Point3D globalMomentArm = new Point3D(LineSegment.GetCenter(), point);

            double globalValue = LineSegment.GetDirection().DotProduct(globalMomentArm) < 0 ? -1 : 1;
            double length = globalMomentArm.GetLength();

            return length * globalValue;
        }

        public int GetUniqueId()
        {
            return Id;
        }

        public Point3D GetDirection()
        {
            return LineSegment.GetDirection();
        }

        public Line3D Get3DLine()
        {
            return LineSegment.Get3DLine();
        }

        public LineSegment3D Get3DLineSegment()
        {
            return LineSegment;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(LineSegment.Point1, LineSegment.Point2);
        }

        public Quaternion GetQuaternion()
        {
            return LocalToGlobalRotation;
        }

        public ForceDistribution GetForceDistribution()
        {
            // EdgeVariables is null until SetSolver, so before that an empty distribution is
            // returned.
            if (EdgeVariables == null)
            {
                return new ForceDistribution();
            }

            return Resultant3DToDistributionConverter.GetForceDistribution(GetPlasticEdgeLimit());
        }

        public IEnumerable<PlasticAnchorage> GetConnectedAnchorages()
        {
            return Anchorages;
        }

        public virtual Point3D GetTrussShear()
        {
            return new Point3D();
        }

        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            return new List<PlasticPointConnection>();
        }

        public void SetSolver(Solver linearSolver)
        {
            // ReleaseFreeLines.Fix runs on this line before the variables and constraints are
            // created. Each call replaces both with new instances bound to the given solver, which
            // PlasticElements clears for every load combination.
            new ReleaseFreeLines().Fix(this);

            EdgeVariables = new EdgeVariables(this);
            Constraints = new LineConstraints(this);

            Constraints.SetSolver(linearSolver);
            EdgeVariables.SetSolver(linearSolver);
            Solver = linearSolver;
        }

        public virtual void SetId(int elementId)
        {
            // The passed id is stored and returned by GetUniqueId.
            Id = elementId;
        }

        public virtual Guid GetStoreyGuid()
        {
            return Guid.Empty;
        }

        public virtual void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            // Requires SetSolver first, since it calls into EdgeVariables and Constraints; the
            // flag reset makes the edge-to-edge constraint addable again for the new combination.
            equilibriumBetweenEdgesConstraintAdded = false;
            setLoadCombination = loadCombination;
            EdgeVariables.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
            Constraints.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
            Constraints.SetConstraints(false);
        }

        public bool IsOnPlane(Plane plane)
        {
            return plane.IsOnPlane(this, 6);
        }

        public string GetErrors()
        {
            StringBuilder stringBuilder = new();
            foreach (PlasticAnchorage anchorage in Anchorages)
            {
                // An anchorage is reported when the absolute dot product of its direction with the
                // edge direction exceeds 1e-6, i.e. when it is not perpendicular to the edge;
                // messages are appended with no separator.
                if (Math.Pow(10, -6) < Math.Abs(anchorage.GetDirection().DotProduct(GetDirection())))
                {
                    stringBuilder.Append(anchorage.GetAnchorage().Truss.Element.Name + " is not perpendicular shell to edge " + $"{Get3DLineSegment()}");
                }
            }

            return stringBuilder.ToString();
        }

        public virtual void SetEquilibriumConstraints()
        {
        }

        public PlasticLine GetOtherConnectLineToAnchorage(IAnchorage anchorage)
        {
            // Prefers the first connected line whose element guid the anchorage is connected to.
            // Otherwise it takes the first connected support, and First throws
            // InvalidOperationException when none exists.
            PlasticLine plasticLine = ConnectedTo
                .FirstOrDefault(x => anchorage.IsConnectedToShell(x.GetElementGuid()));
            if (plasticLine != null)
            {
                return plasticLine;
            }

            return ConnectedTo.First(x => x.IsSupport());
        }

        public virtual Guid GetElementGuid()
        {
            throw new Exception("Not implemented");
        }

        public bool IsEquilibriumBetweenEdgesConstraintAdded()
        {
            return equilibriumBetweenEdgesConstraintAdded;
        }

        public void EquilibriumBetweenEdgesConstraintAdded()
        {
            equilibriumBetweenEdgesConstraintAdded = true;
        }

        public IEnumerable<PlasticVariable> GetVariables()
        {
            // Requires SetSolver first, since EdgeVariables is null before it.
            return EdgeVariables.GetVariables();
        }

        public bool HasStiffnessInDirection(Point3D direction)
        {
            // Axes are checked in order X, Y, Z, and the first whose unit force has a dot product
            // beyond ±0.01 with the direction decides alone. A positive dot checks that axis's
            // Negative moving stiffness, a negative one its Positive stiffness. Example: a
            // direction equal to the unit X force gives 1 > 0.01, so the result is whether
            // MovingLocalX.Negative exceeds zero, whatever Y and Z hold. If all three stay within
            // ±0.01, the result is false.
            double xDirectedness = Resultant.GetUnitForceX().DotProduct(direction);
            if (0.01 < xDirectedness)
            {
                return 0 < EdgeConnection.Stiffnesses.MovingLocalX.Negative;
            }

            if (xDirectedness < -0.01)
            {
                return 0 < EdgeConnection.Stiffnesses.MovingLocalX.Positive;
            }

            double yDirectedness = Resultant.GetUnitForceY().DotProduct(direction);
            if (0.01 < yDirectedness)
            {
                return 0 < EdgeConnection.Stiffnesses.MovingLocalY.Negative;
            }

            if (yDirectedness < -0.01)
            {
                return 0 < EdgeConnection.Stiffnesses.MovingLocalY.Positive;
            }

            double zDirectedness = Resultant.GetUnitForceZ().DotProduct(direction);
            if (0.01 < zDirectedness)
            {
                return 0 < EdgeConnection.Stiffnesses.MovingLocalZ.Negative;
            }

            if (zDirectedness < -0.01)
            {
                return 0 < EdgeConnection.Stiffnesses.MovingLocalZ.Positive;
            }

            return false;
        }

        internal IStiffnesses GetGlobalStiffnesses()
        {
            // Both global transforms use the line's local-to-global rotation.
            return EdgeConnection.Stiffnesses.TransformToGlobal(GetQuaternion());
        }

        internal IPlasticLimits GetGlobalPlasticLimits()
        {
            return EdgeConnection.PlasticLimits.TransformToGlobal(GetQuaternion());
        }
    }
}
