/*
 * Models a point support as a plastic element whose force is carried by one PlasticPointConnection
 * at the support position, oriented by the support's axes. SetSolver creates the variable
 * collection and links it to both the connection and the solver. SetLoadCombination then records
 * the combination Guid and forwards the combination to the variables. The resultant read back from
 * the variables feeds GetPointLoad and ConvertToPointSupportResult. GetPlasticLimitDirection
 * measures how far a ray from the origin travels before it crosses the nearest local-axis limit
 * plane.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Utilization.Variables;
using PREFAB.PlasticOptimization.Utilization.Variables.Truss;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticPointSupport : IPlasticElement, IBox3DExtension
    {
        private Guid setLoadCombinationGuid;
        protected String VertexId;
        private readonly IPointSupport pointSupport;
        private Solver solver;
        internal readonly Point3D Position;
        private readonly Matrix3X3 matrixLocalToGlobal;
        private readonly IPlasticLimits plasticLimits;
        /// <summary>
        /// Null until SetSolver runs, so GetForceResultant, GetPointLoad,
        /// ConvertToPointSupportResult and SetLoadCombination all depend on SetSolver being called
        /// first.
        /// </summary>
        private PlasticPointVariableCollection variables;
        internal readonly PlasticPointConnection PointConnection;
        internal bool IsFake;
        private int id;

        public PlasticPointSupport(IPointSupport pointSupport, IPlasticLimits plasticLimits)
        {
            this.pointSupport = pointSupport;
            Position = this.pointSupport.Position;
            PointConnection = new PlasticPointConnection(Position, pointSupport.GetXDirection(), pointSupport.GetYDirection(), pointSupport.GetZDirection());
            matrixLocalToGlobal = pointSupport.Rotation.GetRotationMatrix();
            VertexId = "PS" + id;
            this.plasticLimits = plasticLimits;
        }

        public Point3D GetPosition()
        {
            return Position;
        }

        public Point3D GetForceResultant()
        {
            return variables.GetResultant(PointConnection);
        }

        /// <summary>
        /// Only axes whose dot product with direction exceeds 1e-6 in magnitude are tested: a
        /// positive component uses that axis's tension plane and a negative one its compression
        /// plane. The shortest origin-to-plane distance along the ray wins. For a unit X axis with
        /// tension 50 and a direction along +X, the plane sits at 50 and the result is 50. A zero
        /// direction, or one with no component beyond the tolerance, returns Double.MaxValue.
        /// </summary>
        public Double GetPlasticLimitDirection(Point3D direction)
        {
            var closet = Double.MaxValue;
            // The ray uses the signed direction, as do the sign tests below.
            var line = Line3D.NewLine().StartPoint(0, 0, 0).Direction(direction.DeepCopy());

            var pointLoadExtensionX = pointSupport.Rotation.GetLeftVector();
            var pointLoadExtensionY = pointSupport.Rotation.GetUpVector();
            var pointLoadExtensionZ = pointSupport.Rotation.GetForwardVector();

            if (Math.Pow(10, -6) < pointLoadExtensionX.DotProduct(direction))
            {
                var plane = GetPlaneLimit(pointLoadExtensionX, plasticLimits.MovingLocalX.GetTension());
                closet = Math.Min(closet, plane.GetIntersectionPoint(line, 6).GetLength());
            }
            if (Math.Pow(10, -6) < pointLoadExtensionY.DotProduct(direction))
            {
                var plane = GetPlaneLimit(pointLoadExtensionY, plasticLimits.MovingLocalY.GetTension());
                closet = Math.Min(closet, plane.GetIntersectionPoint(line, 6).GetLength());
            }
            if (Math.Pow(10, -6) < pointLoadExtensionZ.DotProduct(direction))
            {
                var plane = GetPlaneLimit(pointLoadExtensionZ, plasticLimits.MovingLocalZ.GetTension());
                closet = Math.Min(closet, plane.GetIntersectionPoint(line, 6).GetLength());
            }
            if (pointLoadExtensionX.DotProduct(direction) < -Math.Pow(10, -6))
            {
                var plane = GetPlaneLimit(pointLoadExtensionX, plasticLimits.MovingLocalX.GetCompression());
                closet = Math.Min(closet, plane.GetIntersectionPoint(line, 6).GetLength());
            }
            if (pointLoadExtensionY.DotProduct(direction) < -Math.Pow(10, -6))
            {
                var plane = GetPlaneLimit(pointLoadExtensionY, plasticLimits.MovingLocalY.GetCompression());
                closet = Math.Min(closet, plane.GetIntersectionPoint(line, 6).GetLength());
            }
            if (pointLoadExtensionZ.DotProduct(direction) < -Math.Pow(10, -6))
            {
                var plane = GetPlaneLimit(pointLoadExtensionZ, plasticLimits.MovingLocalZ.GetCompression());
                closet = Math.Min(closet, plane.GetIntersectionPoint(line, 6).GetLength());
            }
            return closet;
        }

        /// <summary>
        /// The plane passes through the axis vector scaled by the limit and has the axis itself as
        /// its normal.
        /// </summary>
        private Plane GetPlaneLimit(Point3D direction, Double limit)
        {
            return Plane.NewPlane().PointOnPlane(direction.DeepCopy().Scale(limit)).NormalVector(direction);
        }

        /// <summary>
        /// The resultant is split into a unit direction and a magnitude, and the load is tagged
        /// with the last combination Guid stored by SetLoadCombination.
        /// </summary>
        public IPointLoad GetPointLoad()
        {
            var resultant = GetForceResultant();
            var resultantDirection = resultant.DeepCopy().ConvertToUnitVector();
            return new PointLoad
            {
                AssignedToElementGuid = pointSupport.Guid,
                LoadCaseGuid = setLoadCombinationGuid,
                LoadType = LoadType.Force,
                Placement = Position,
                Direction = new Point3D(resultantDirection.X, resultantDirection.Y, resultantDirection.Z),
                Value = resultant.GetLength()
            };
        }

        public IPointSupportResult ConvertToPointSupportResult()
        {
            return new PointSupportResult
            {
                LoadCombinationGuid = setLoadCombinationGuid,
                SupportGuid = pointSupport.Guid,
                Force = GetForceResultant()
            };
        }

        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            return new List<PlasticPointConnection> { PointConnection };
        }

        /// <summary>
        /// Each call creates a fresh variable collection for the given solver and attaches it to
        /// the connection before the solver is stored.
        /// </summary>
        public void SetSolver(Solver linearSolver)
        {
            variables = new PlasticPointVariableCollection(plasticLimits);
            PointConnection.SetVariables(variables);
            variables.SetSolver(linearSolver);
            solver = linearSolver;
        }

        /// <summary>
        /// The id is passed to the connection as well as kept here; VertexId was built in the
        /// constructor and is not rebuilt.
        /// </summary>
        public void SetId(int elementId)
        {
            PointConnection.SetId(elementId);
            id = elementId;
        }

        public Guid GetStoreyGuid()
        {
            return Guid.Empty;
        }

        /// <summary>
        /// SetSolver must have run first, because this forwards the combination to variables.
        /// </summary>
        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            setLoadCombinationGuid = loadCombination.Guid;
            variables.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
        }

        public Boolean IsOnPlane(Plane plane)
        {
            return plane.IsPointOnPlane(Position, 5);
        }

        public String GetErrors()
        {
            return String.Empty;
        }

        /// <summary>
        /// Adds nothing itself; the support's variables are exposed only through the single
        /// PointConnection from GetPointConnections.
        /// </summary>
        public void SetEquilibriumConstraints()
        {
        }

        /// <summary>
        /// A point support has no extent, so its box is built from the single position.
        /// </summary>
        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Position);
        }
    }
}
