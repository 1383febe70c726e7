/*
 * Wraps a bar element as a two-ended truss for plastic optimization. The constructor creates a
 * point connection at each end whose only non-zero axis lies along the bar. For each load
 * combination, a single PlasticPointVariableCollection is built from the plastic limits of that
 * combination's type and shared by both ends. After solving, SetResultant copies the axial motion
 * resultant into TrussResultant, which GetTrussForce reports as a one-line FEM result and
 * Utilization compares with the tension limit. End forces set through the two properties are also
 * handed to the matching point connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization.Truss;
using PREFAB.PlasticOptimization.Utilization.Variables.Truss;
using PREFAB.PlasticOptimization.Utilization.Constraints;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticTruss : ILineSegment3DExtension, IPlasticElement
    {
        /// <summary>
        /// Bar definition supplying the element guid, storey and orientation quaternion.
        /// </summary>
        internal readonly IElementDefinition<IBarMark> Truss;
        private readonly double characteristicMassPerMeter;
        private readonly Common.Geometry.LineSegment3D lineSegment;
        private readonly Guid elementGuid;
        private readonly IEnumerable<PlasticPointConnection> pointConnections;
        /// <summary>
        /// Kept from the last SetResultantForceInLoadCombination or SetLoadCombination call and
        /// read by GetPlasticLimits, Utilization and GetTrussForce, so one of those calls must come
        /// first.
        /// </summary>
        private ILoadCombination setLoadCombination;
        /// <summary>
        /// Stays 0 until a load combination is set, which makes GetDesignMassPerMeter return 0.
        /// </summary>
        private double setGammaSelfWeight;
        private LoadCombinationForce3D forcesAtStartPoint;
        private LoadCombinationForce3D forcesAtEndPoint;

        /// <summary>
        /// Setting this also gives the first point connection, at Point1, these forces for
        /// GetForces.
        /// </summary>
        public LoadCombinationForce3D ForcesAtStartPoint
        {
            get => forcesAtStartPoint;
            set
            {
                forcesAtStartPoint = value;
                pointConnections.First().Force = value;
            }
        }

        /// <summary>
        /// Setting this also gives the last point connection, at Point2, these forces for
        /// GetForces.
        /// </summary>
        public LoadCombinationForce3D ForcesAtEndPoint
        {
            get => forcesAtEndPoint;
            set
            {
                forcesAtEndPoint = value;
                pointConnections.Last().Force = value;
            }
        }

        /// <summary>
        /// Each end gets a connection whose X axis lies along the segment and whose Y and Z axes
        /// are zero, so GetVariables turns only axial variables into rays.
        /// </summary>
        public PlasticTruss(IElementDefinition<IBarMark> truss, TrussPlasticLimitTypeCollection trussPlasticLimitTypeCollection, double characteristicMassPerMeter, Common.Geometry.LineSegment3D lineSegment)
        {
            Truss = truss;
            this.characteristicMassPerMeter = characteristicMassPerMeter;
            this.lineSegment = lineSegment;
            elementGuid = truss.Element.Guid;
            TrussPlasticLimitTypeCollection = trussPlasticLimitTypeCollection;
            pointConnections = new List<PlasticPointConnection>
            {
                new PlasticPointConnection(lineSegment.Point1, new Point3D(lineSegment.Point2, lineSegment.Point1), new Point3D(0, 0, 0), new Point3D(0, 0, 0)),
                new PlasticPointConnection(lineSegment.Point2, new Point3D(lineSegment.Point1, lineSegment.Point2), new Point3D(0, 0, 0), new Point3D(0, 0, 0))
            };
            TrussResultant = new TrussResultant();
        }

        public PlasticPointVariableCollection TrussVariables { get; private set; }
        public TrussResultant TrussResultant { get; }
        public TrussPlasticLimitTypeCollection TrussPlasticLimitTypeCollection { get; }

        public IPlasticLimits GetPlasticLimits()
        {
            return TrussPlasticLimitTypeCollection.GetPlasticLimits(setLoadCombination.LoadCombinationType);
        }

        public IEnumerable<PlasticPointConnection> GetPlasticPointConnections()
        {
            return pointConnections;
        }

        public IElementDefinition<IBarMark> GetAnchorage()
        {
            return Truss;
        }

        /// <summary>
        /// Builds a new variable collection from the limits of this combination's type, passes it
        /// the combination, gamma and slacks, and gives it to both end connections; returns this
        /// for chaining.
        /// </summary>
        public PlasticTruss SetResultantForceInLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks, bool addSlack)
        {
            setLoadCombination = loadCombination;
            setGammaSelfWeight = gammaSelfWeight;
            TrussVariables = new PlasticPointVariableCollection(GetPlasticLimits());
            TrussVariables.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
            foreach (PlasticPointConnection pointConnection in pointConnections)
                pointConnection.SetVariables(TrussVariables);

            return this;
        }

        /// <summary>
        /// Example: characteristic mass per meter 50 with gamma 1.35 gives 67.5.
        /// </summary>
        public double GetDesignMassPerMeter()
        {
            return characteristicMassPerMeter * setGammaSelfWeight;
        }

        /// <summary>
        /// Reports the axial force as X and projects the shear vector onto the bar's up and forward
        /// axes for Y and Z, as one line result at index 0 for the current load combination.
        /// </summary>
        public IFEMResult GetTrussForce()
        {
            Point3D upVector = Truss.Element.Quaternion.GetUpVector();
            Point3D forwardVector = Truss.Element.Quaternion.GetForwardVector();
            FEMResult fEMResult = new FEMResult
            {
                LoadCombinationGuid = setLoadCombination.Guid,
                ElementGuid = elementGuid,
                LineIndex = 0
            };

            List<ILineResult> femResults = new List<ILineResult>();

            LineResult lineResult = new LineResult();
            lineResult.Force = new Force
            {
                X = TrussResultant.GetForce(),
                Y = upVector.DotProduct(TrussResultant.GetShear()),
                Z = forwardVector.DotProduct(TrussResultant.GetShear())
            };
            femResults.Add(lineResult);

            fEMResult.LineResults = femResults;
            return fEMResult;
        }

        /// <summary>
        /// Takes the axial force from the solved motion variable and resets shear to zero; the
        /// overloads below set either part alone.
        /// </summary>
        public void SetResultant()
        {
            TrussResultant.SetForce(TrussVariables.MotionXVariable.GetResultant());
            TrussResultant.SetShear(new Point3D());
        }

        public void SetResultant(double value)
        {
            TrussResultant.SetForce(value);
        }

        public void SetShear(Point3D value)
        {
            TrussResultant.SetShear(value);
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

        public BoundingBox3D GetBoundingBox3D()
        {
            return lineSegment.GetBoundingBox3D();
        }

        /// <summary>
        /// Ratio of tension to the positive axial limit for the current combination type, or 0 when
        /// that limit is null. Example: tension 40 against a limit of 100 gives 0.4.
        /// </summary>
        public double Utilization()
        {
            double? criticalTension = TrussPlasticLimitTypeCollection.GetPlasticLimits(setLoadCombination.LoadCombinationType).MovingLocalX.Positive;
            return criticalTension == null
                    ? 0
                    : TrussResultant.GetTension() / (double)criticalTension;
        }

        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            return pointConnections;
        }

        /// <summary>
        /// Needs the variable collection, so a load combination must be set first.
        /// </summary>
        public void SetSolver(Solver linearSolver)
        {
            TrussVariables.SetSolver(linearSolver);
        }

        /// <summary>
        /// Needs the variable collection, so a load combination must be set first.
        /// </summary>
        public void SetId(int elementId)
        {
            TrussVariables.SetId(elementId);
        }

        public Guid GetStoreyGuid()
        {
            return Truss.Element.Storey;
        }

        /// <summary>
        /// Unlike SetResultantForceInLoadCombination, this only builds and shares a new variable
        /// collection and does not pass the combination or slacks into it.
        /// </summary>
        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            setLoadCombination = loadCombination;
            setGammaSelfWeight = gammaSelfWeight;
            TrussVariables = new PlasticPointVariableCollection(GetPlasticLimits());
            foreach (PlasticPointConnection pointConnection in pointConnections)
                pointConnection.SetVariables(TrussVariables);
        }

        public bool IsOnPlane(Plane plane)
        {
            return plane.IsOnPlane(this);
        }

        public string GetErrors()
        {
            return string.Empty;
        }

        public void SetEquilibriumConstraints()
        {
            return;
        }
    }
}
