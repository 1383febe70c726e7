/*
 * Models a connection point with three direction axes and a collection of solver variables for
 * translation and rotation along them. Once SetVariables has assigned a variable collection, the
 * point can add its three motion variables to equilibrium constraints, report its resultant force
 * and moment in global coordinates, and list its signed variables as rays from its location. Loads
 * come from an optional per-load-combination force object. Most resultant and variable methods
 * dereference the variable collection directly, so SetVariables must run first; only
 * AddToForceConstraint checks for a missing collection and then does nothing.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization.Variables;
using PREFAB.PlasticOptimization.Utilization.Variables.Truss;

namespace PREFAB.PlasticOptimization.Connections
{
    public class PlasticPointConnection : IPlasticPointConnection, IPlasticVariableElement
    {
        /// <summary>
        /// PlasticTruss assigns one collection to both of its end points, so both ends read the
        /// same solver variables.
        /// </summary>
        internal PlasticPointVariableCollection VariableCollection { get; set; }

        internal readonly Point3D Location;
        /// <summary>
        /// Element id stamped onto each PlasticVariable built by GetVariables; set by the
        /// quaternion constructor or by SetId, otherwise it stays 0.
        /// </summary>
        private int id;
        internal readonly Point3D XDirection;
        internal readonly Point3D YDirection;
        internal readonly Point3D ZDirection;
        /// <summary>
        /// Optional loads per load combination; PlasticTruss assigns it through its end-force
        /// setters, and GetForces returns an empty Forces3D while it is null.
        /// </summary>
        internal LoadCombinationForce3D Force;

        /// <summary>
        /// Converts each axis with ConvertToUnitVector; PlasticTruss passes zero vectors for Y and
        /// Z, and GetVariables skips any axis equal to the zero vector.
        /// </summary>
        public PlasticPointConnection(
            Point3D location,
            Point3D xDirection,
            Point3D yDirection,
            Point3D zDirection)
        {
            Location = location;
            XDirection = xDirection.ConvertToUnitVector();
            YDirection = yDirection.ConvertToUnitVector();
            ZDirection = zDirection.ConvertToUnitVector();
        }

        /// <summary>
        /// Takes the axes from the quaternion's left, up and forward vectors instead of converting
        /// given vectors, and records the element id.
        /// </summary>
        public PlasticPointConnection(
            Point3D location,
            Quaternion quaternion,
            int id)
        {
            Location = location;
            this.id = id;
            XDirection = quaternion.GetLeftVector();
            YDirection = quaternion.GetUpVector();
            ZDirection = quaternion.GetForwardVector();
        }

        /// <summary>
        /// Adds each motion variable along its own axis; with no variable collection yet, nothing
        /// is added.
        /// </summary>
        public void AddToForceConstraint(EquilibriumConstraints equilibriumConstraints)
        {
            if (VariableCollection != null)
            {
                VariableCollection.MotionXVariable.AddForceToForceConstraint3D(equilibriumConstraints, XDirection);
                VariableCollection.MotionYVariable.AddForceToForceConstraint3D(equilibriumConstraints, YDirection);
                VariableCollection.MotionZVariable.AddForceToForceConstraint3D(equilibriumConstraints, ZDirection);
            }
        }

        public Forces3D GetForces(Guid loadCombinationGuid)
        {
            return Force != null ? Force.GetLoadCombinationForce(loadCombinationGuid) : new Forces3D();
        }
        public void SetVariables(PlasticPointVariableCollection trussVariables)
        {
            VariableCollection = trussVariables;
        }

        public Point3D GetLocation()
        {
            return Location;
        }

        /// <summary>
        /// Sums each axis scaled by the resultant of its motion variable. Example: X axis (1,0,0)
        /// with resultant 5 and Y axis (0,1,0) with resultant 2 give (5,2,0) plus the Z term.
        /// </summary>
        public Point3D GetGlobalResultantNoMass()
        {
            Point3D result = XDirection.DeepCopy().Scale(VariableCollection.MotionXVariable.GetResultant());
            result.Add(YDirection.DeepCopy().Scale(VariableCollection.MotionYVariable.GetResultant()));
            result.Add(ZDirection.DeepCopy().Scale(VariableCollection.MotionZVariable.GetResultant()));

            return result;

        }

        public Point3D GetMomentArmFromPoint(Point3D momentAround)
        {
            return new Point3D(Location, momentAround);
        }

        /// <summary>
        /// Builds a line through Location along direction, takes the perpendicular vector from that
        /// line to momentAround and crosses it with direction.
        /// </summary>
        public Point3D GetMomentArmFromPoint(Point3D momentAround, Point3D direction)
        {
            return Line3D.NewLine().StartPoint(Location).Direction(direction).PerpendicularVectorFromPointToLine(momentAround).CrossProduct(direction);
        }

        /// <summary>
        /// Moment is the rotation resultants along their axes plus the cross product of the global
        /// force with the arm returned by GetMomentArmFromPoint.
        /// </summary>
        public Point3D GetMomentAroundPointNoMass(Point3D momentAround)
        {
            Point3D result = XDirection.DeepCopy().Scale(VariableCollection.RotationXVariable.GetResultant());
            result.Add(YDirection.DeepCopy().Scale(VariableCollection.RotationYVariable.GetResultant()));
            result.Add(ZDirection.DeepCopy().Scale(VariableCollection.RotationZVariable.GetResultant()));

            result.Add(GetGlobalResultantNoMass().CrossProduct(GetMomentArmFromPoint(momentAround)));

            return result;
        }

        /// <summary>
        /// Turns each non-null motion variable on a non-zero axis into up to two rays from
        /// Location: the negative sum points opposite the axis, the positive sum along it. A truss
        /// end has only a non-zero X axis, so it yields at most two entries.
        /// </summary>
        public IEnumerable<PlasticVariable> GetVariables()
        {

            List<PlasticVariable> plasticVariables = new List<PlasticVariable>();
            List<PlasticBarVariables> variables = new List<PlasticBarVariables>
            {
                VariableCollection.MotionXVariable,
                VariableCollection.MotionYVariable,
                VariableCollection.MotionZVariable
            };

            List<Point3D> directions = new List<Point3D>
            {
                XDirection,
                YDirection,
                ZDirection
            };

            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i] != null && !directions[i].Equals(new Point3D(0, 0, 0)))
                {
                    if (variables[i].GetSumNegative() != null)
                    {
                        plasticVariables.Add(
                            new PlasticVariable
                            {
                                LineRay = LineRay3D.NewLineRay().StartPoint(Location).Direction(directions[i].DeepCopy().Scale(-1)),
                                Variable = variables[i].GetSumNegative(),
                                ElementId = id
                            }
                        );
                    }

                    if (variables[i].GetSumPositive() != null)
                    {
                        plasticVariables.Add(
                            new PlasticVariable
                            {
                                LineRay =
                                    LineRay3D.NewLineRay().StartPoint(Location).Direction(directions[i].DeepCopy()),
                                Variable = variables[i].GetSumPositive(),
                                ElementId = id
                            }
                        );
                    }
                }
            }

            return plasticVariables;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            throw new NotImplementedException();
        }

        public void SetSolver(Solver linearSolver)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Also passes the id to the variable collection, so SetVariables must be called before
        /// this.
        /// </summary>
        public void SetId(int elementId)
        {
            id = elementId;
            VariableCollection.SetId(elementId);
        }

        public Guid GetStoreyGuid()
        {
            throw new NotImplementedException();
        }

        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            throw new NotImplementedException();
        }

        public bool IsOnPlane(Plane plane)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Reports no errors; the result is never null.
        /// </summary>
        [NotNull]
        public string GetErrors()
        {
            return string.Empty;
        }

        public void SetEquilibriumConstraints()
        {
            throw new NotImplementedException();
        }
    }
}
