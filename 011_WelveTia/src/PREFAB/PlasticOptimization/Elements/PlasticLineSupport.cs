/*
 * Wraps a line support as a PlasticLine edge, rotated by the support's rotation, with limits taken
 * from its edge connection. Split asks a PlasticLineSplitter whether the edge must be cut. If it
 * must, Split appends one new support per consecutive pair of split points to the caller's list.
 * AddFakeEdgeToOtherElements attaches fake edges to coplanar shells whose boxes meet this line.
 * GetStiffnessesLimit and GetPlasticLimitsLimit merge the connected elements' global values with
 * the support's own, component by component and sign by sign, and return the result in local axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using PREFAB.PlasticOptimization.Geometry;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Plastic;
using Common.ExtensionMethods.Geometry.Dimensions3D;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticLineSupport : PlasticLine
    {
        internal readonly ILineSupport LineSupport;
        private bool addedToEquationSystem;
        internal bool IsFake;
        /// <summary>
        /// Readonly and initialized to true with no constructor assignment, so
        /// IsResultStoredInRepository returns true for every instance.
        /// </summary>
        private readonly bool isResultAdded = true;

        /// <summary>
        /// lineSupport must be non-null because its Rotation is read in the base call before the
        /// body runs; the base also receives a fixed true flag and the optional anchorages.
        /// </summary>
        public PlasticLineSupport(ILineSupport lineSupport, IEdgeConnection edgeConnection, Double start, LineSegment3D lineSegment, int supportSectionNumber = 0, IList<PlasticAnchorage> anchorages = null)
            : base(edgeConnection, start, lineSegment, lineSupport.Rotation, supportSectionNumber, true, anchorages)
        {
            LineSupport = lineSupport;
            // Combines the base's Resultant with the edge connection's plastic limits and
            // stiffnesses; the line support itself supplies no limits here.
            PlasticEdgeLimits = new PlasticEdgeLimits3D(this, Resultant, edgeConnection.PlasticLimits, edgeConnection.Stiffnesses);
        }

        public ILineSupport GetLineSupport()
        {
            return LineSupport;
        }

        public bool IsResultStoredInRepository()
        {
            return isResultAdded;
        }

        public void SetIsAddedToEquationSystem()
        {
            addedToEquationSystem = true;
        }

        /// <summary>
        /// When the splitter declines, this returns false and leaves lineSupports untouched.
        /// Otherwise the new pieces are appended to lineSupports, this instance is left unchanged,
        /// and the caller decides what to do with the original.
        /// </summary>
        public bool Split(IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> lineSupports, IEnumerable<PlasticAnchorage> anchorages)
        {
            var plasticLineSupportSplitter = new PlasticLineSplitter(this, otherElements, lineSupports, anchorages);

            if (!plasticLineSupportSplitter.ShallEdgeBeSplit())
            {
                return false;
            }
            SplitLineSupports(plasticLineSupportSplitter.GetPointsToSplitItInto(), lineSupports);
            return true;
        }

        /// <summary>
        /// With n points this creates n-1 pieces, one per consecutive pair; fewer than two points
        /// adds nothing. For points A, B and C, where A is 0 and B is 2 from Point1, the pieces are
        /// A–B (start 0, section 0) and B–C (start 2, section 1).
        /// </summary>
        private void SplitLineSupports(IList<Point3D> points, ICollection<PlasticLineSupport> lineSupports)
        {
            for (var i = 0; i < points.Count - 1; i++)
            {
                // The start offset is the length of the Point3D built from this segment's Point1
                // and the piece's first point, so it is measured from the unsplit line's origin.
                var startPoint = new Point3D(Get3DLineSegment().Point1, points[i]).GetLength();
                var lineSegment = LineSegment3D.NewLineSegment().Point1(points[i]).Point2(points[i + 1]);
                // Each piece reuses this support's LineSupport and EdgeConnection and takes the
                // loop index as its section number, so the pieces are numbered 0 to n-2.
                lineSupports.Add(new PlasticLineSupport(LineSupport, EdgeConnection, startPoint, lineSegment, i));
            }
        }

        public void AddFakeEdgeToOtherElements(IEnumerable<PlasticShellElement> otherElements)
        {
            var boundingBox = GetBoundingBox3D();

            // A shell qualifies only if it lies on this line's plane (tolerance argument 5) and
            // its shell box intersects this line's bounding box; the cheap box test is not applied
            // first, since && evaluates IsOnPlane before it.
            var otherPlasticShellElements = otherElements
                .Where(plasticShellElement => plasticShellElement.IsOnPlane(this, 5) && plasticShellElement.GetShell().IsBoxIntersecting(boundingBox)).ToList();

            // Returns before any connector is created when no shell qualifies.
            if (!otherPlasticShellElements.Any())
            {
                return;
            }
            var edgeConnector = new EdgeConnectorWithOutEdgeConnection(this);

            foreach (var otherShellElement in otherPlasticShellElements)
            {
                // One connector built for this line is reused to add a fake edge to each
                // qualifying shell in turn.
                edgeConnector.AddFakeEdgeToOtherPlasticElement(otherShellElement);
            }
        }

        public void SetEdgeResultants()
        {
            EdgeVariables.SetResultant();
        }

        /// <summary>
        /// Uses the wrapped line support's Guid, so every piece produced by Split reports its
        /// parent's Guid.
        /// </summary>
        public override Guid GetElementGuid()
        {
            return GetLineSupport().Guid;
        }

        /// <summary>
        /// Per component and sign, this takes the largest value among the connected elements and
        /// caps it by the support's own global value, then converts the result to local axes. For
        /// example, connected X-positive values of 10 and 30 against an own value of 20 give
        /// min(max(10, 30), 20) = 20.
        /// </summary>
        public IStiffnesses GetStiffnessesLimit()
        {
            // Each connected element's global stiffnesses are passed through Inverse() before the
            // comparison below.
            var connectedToStiffnesses = ConnectedTo.Select(x => x.GetGlobalStiffnesses().Inverse()).ToList();
            // The support's own stiffnesses are moved to global axes so that they are compared in
            // the same frame as the connected elements.
            var globalStiffnesses = EdgeConnection.Stiffnesses.TransformToGlobal(GetQuaternion());

            // With nothing connected, the support's own stiffness is returned, transformed back
            // to local axes.
            if (connectedToStiffnesses.Count == 0)
            {
                return globalStiffnesses.TransformToLocal(GetQuaternion());
            }

            // Max across the connected elements, then Min against the support's own value, applied
            // separately to the negative and positive side of all six components.
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness(Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalX.Negative).Max(), globalStiffnesses.MovingLocalX.Negative), Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalX.Positive).Max(), globalStiffnesses.MovingLocalX.Positive)),
                MovingLocalY = new Stiffness(Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalY.Negative).Max(), globalStiffnesses.MovingLocalY.Negative), Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalY.Positive).Max(), globalStiffnesses.MovingLocalY.Positive)),
                MovingLocalZ = new Stiffness(Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalZ.Negative).Max(), globalStiffnesses.MovingLocalZ.Negative), Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalZ.Positive).Max(), globalStiffnesses.MovingLocalZ.Positive)),
                RotationLocalX = new Stiffness(Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalX.Negative).Max(), globalStiffnesses.RotationLocalX.Negative), Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalX.Positive).Max(), globalStiffnesses.RotationLocalX.Positive)),
                RotationLocalY = new Stiffness(Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalY.Negative).Max(), globalStiffnesses.RotationLocalY.Negative), Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalY.Positive).Max(), globalStiffnesses.RotationLocalY.Positive)),
                RotationLocalZ = new Stiffness(Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalZ.Negative).Max(), globalStiffnesses.RotationLocalZ.Negative), Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalZ.Positive).Max(), globalStiffnesses.RotationLocalZ.Positive)),
            }.TransformToLocal(GetQuaternion());
        }

        /// <summary>
        /// Follows the same rule as GetStiffnessesLimit, but reads each side's Value from the
        /// plastic limits; connected elements contribute their global limits after Inverse().
        /// </summary>
        public IPlasticLimits GetPlasticLimitsLimit()
        {
            var connectedToStiffnesses = ConnectedTo.Select(x => x.GetGlobalPlasticLimits().Inverse()).ToList();
            var globalStiffnesses = EdgeConnection.PlasticLimits.TransformToGlobal(GetQuaternion());

            // With nothing connected, the support's own limits are returned, converted back to
            // local axes.
            if (connectedToStiffnesses.Count == 0)
            {
                return globalStiffnesses.TransformToLocal(GetQuaternion());
            }

            // Max over the connected elements, then Min against the support's own global limit,
            // applied per side to each of the six components before converting back to local axes.
            return new PlasticLimits
            {
                MovingLocalX = new PlasticLimit(Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalX.Negative.Value).Max(), globalStiffnesses.MovingLocalX.Negative.Value), Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalX.Positive.Value).Max(), globalStiffnesses.MovingLocalX.Positive.Value)),
                MovingLocalY = new PlasticLimit(Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalY.Negative.Value).Max(), globalStiffnesses.MovingLocalY.Negative.Value), Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalY.Positive.Value).Max(), globalStiffnesses.MovingLocalY.Positive.Value)),
                MovingLocalZ = new PlasticLimit(Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalZ.Negative.Value).Max(), globalStiffnesses.MovingLocalZ.Negative.Value), Math.Min(connectedToStiffnesses.Select(x => x.MovingLocalZ.Positive.Value).Max(), globalStiffnesses.MovingLocalZ.Positive.Value)),
                RotationLocalX = new PlasticLimit(Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalX.Negative.Value).Max(), globalStiffnesses.RotationLocalX.Negative.Value), Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalX.Positive.Value).Max(), globalStiffnesses.RotationLocalX.Positive.Value)),
                RotationLocalY = new PlasticLimit(Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalY.Negative.Value).Max(), globalStiffnesses.RotationLocalY.Negative.Value), Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalY.Positive.Value).Max(), globalStiffnesses.RotationLocalY.Positive.Value)),
                RotationLocalZ = new PlasticLimit(Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalZ.Negative.Value).Max(), globalStiffnesses.RotationLocalZ.Negative.Value), Math.Min(connectedToStiffnesses.Select(x => x.RotationLocalZ.Positive.Value).Max(), globalStiffnesses.RotationLocalZ.Positive.Value))
            }.TransformToLocal(GetQuaternion());
        }
    }
}
