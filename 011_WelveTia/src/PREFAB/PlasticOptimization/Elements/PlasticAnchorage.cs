/*
 * Represents one anchorage as a straight bar in the plastic optimisation. It has a single axial
 * force variable and a point connection at each end. The expected order of calls is SetSolver
 * first, because it creates NormalForceVariables and hands one shared variable collection to both
 * end connections. SetId and SetLoadCombination follow; the latter also copies the axial plastic
 * limits for the combination's type. After solving, SetResultant fills TrussResultant, and
 * GetTrussForce turns that resultant into an FEM line result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.FEMResult;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Bar.Anchorage;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization.Truss;
using PREFAB.PlasticOptimization.Utilization.Variables.Truss;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticAnchorage : ILineSegment3DExtension, ILine3DExtensions, IDirection<Point3D>, IPlasticElement, IBox3DExtension
    {
        private readonly IAnchorage                     anchorage;
        private readonly LineSegment3D                  lineSegment;
        private readonly Guid                           elementGuid;
        private          ILoadCombination               setLoadCombination;
        private readonly IPlasticLimit                  plasticLimit;
        private          LoadCombinationForce3D         forcesAtStartPoint;
        private          LoadCombinationForce3D         forcesAtEndPoint;

        /// <summary>
        /// Setting the force also writes it to the start connection, so the connection always
        /// carries the same value as this property.
        /// </summary>
        public LoadCombinationForce3D ForcesAtStartPoint
        {
            get { return forcesAtStartPoint; }
            set
            {
                forcesAtStartPoint                                    = value;
                pointConnections.First().Force = value;
            }
        }

        /// <summary>
        /// Setting the force also writes it to the end connection.
        /// </summary>
        public LoadCombinationForce3D ForcesAtEndPoint
        {
            get { return forcesAtEndPoint; }
            set
            {
                forcesAtEndPoint                                    = value;
                pointConnections.Last().Force = value;
            }
        }

        /// <summary>
        /// Filled by the constructor with the start connection first and the end connection last,
        /// which is the order the force setters rely on.
        /// </summary>
        private readonly List<PlasticPointConnection> pointConnections = new List<PlasticPointConnection>();

        public PlasticAnchorage(IAnchorage anchorage, TrussPlasticLimitTypeCollection trussPlasticLimitTypeCollection, Common.Geometry.LineSegment3D lineSegment)
        {
            this.anchorage   = anchorage;
            this.lineSegment = lineSegment;
            elementGuid      = anchorage.Truss.Element.Guid;
            TrussPlasticLimitTypeCollection = trussPlasticLimitTypeCollection;
            plasticLimit                    = new PlasticLimit();
            // The start connection gets the segment direction negated, and the end connection gets
            // it as is.
            pointConnections.Add(new PlasticPointConnection(lineSegment.Point1, GetDirection().Scale(-1), new Point3D(), new Point3D()));
            pointConnections.Add(new PlasticPointConnection(lineSegment.Point2, GetDirection(),          new Point3D(), new Point3D()));
            TrussResultant = new TrussResultant();
        }

        public PlasticBarVariables NormalForceVariables { get; set; }
        public TrussResultant                  TrussResultant                  { get; }
        public TrussPlasticLimitTypeCollection TrussPlasticLimitTypeCollection { get; }

        public IAnchorage GetAnchorage()
        {
            return anchorage;
        }

        /// <summary>
        /// SetLoadCombination must have run first, otherwise setLoadCombination is null. X holds
        /// the axial resultant, Y holds the shear projected on the element's up vector, and Z holds
        /// the shear projected on its forward vector. The result always contains exactly one line
        /// result, at index 0.
        /// </summary>
        public IFEMResult GetTrussForce()
        {
            var      localZ        = anchorage.Truss.Element.Quaternion.GetUpVector();
            var      localY        = anchorage.Truss.Element.Quaternion.GetForwardVector();
            FEMResult femResult      = new FEMResult {LoadCombinationGuid = setLoadCombination.Guid, ElementGuid = elementGuid, LineIndex = 0};
            List<ILineResult>  line           = new List<ILineResult>();
            LineResult         lineResult     = new LineResult();
            Force              force          = new Force();
            ((ForceDto)force).X = TrussResultant.GetForce();
            ((ForceDto)force).Y = localZ.DotProduct(TrussResultant.GetShear());
            ((ForceDto)force).Z = localY.DotProduct(TrussResultant.GetShear());
            lineResult.Force = force;
            line.Add(lineResult);
            femResult.LineResults = line;
            return femResult;
        }

        /// <summary>
        /// Shear is forced to zero, so only the solved axial value from NormalForceVariables is
        /// kept. That requires SetSolver to have run first.
        /// </summary>
        public void SetResultant()
        {
            TrussResultant.SetErrorShear(0);
            TrussResultant.SetForce(NormalForceVariables.GetResultant());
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

        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            return pointConnections;
        }

        /// <summary>
        /// Each call replaces NormalForceVariables with fresh variables. They are built on the same
        /// plasticLimit instance whose bounds SetLoadCombination later overwrites.
        /// </summary>
        public void SetSolver(Solver linearSolver)
        {
            NormalForceVariables = new PlasticBarVariables(plasticLimit, "fx");
            NormalForceVariables.SetSolver(linearSolver);
            if (!pointConnections.Any())
                return;
            // A single collection wraps the axial variables and is shared by both end connections,
            // so each end refers to the same axial force.
            var collection = new PlasticPointVariableCollection(NormalForceVariables);
            foreach (var variablePair in pointConnections)
            {
                variablePair.SetVariables(collection);
                variablePair.VariableCollection.SetSolver(linearSolver);
            }
        }

        public void SetId(int elementId)
        {
            NormalForceVariables.SetId(elementId);
            foreach (var variablePair in pointConnections)
                variablePair.SetId(elementId);
        }

        public Guid GetStoreyGuid()
        {
            return anchorage.Truss.GetStorey().Guid;
        }

        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            setLoadCombination = loadCombination;
            // Only the MovingLocalX limits are used, chosen by the combination's type. They are
            // copied into the existing plasticLimit instance rather than replacing it.
            var plastic = TrussPlasticLimitTypeCollection.GetPlasticLimits(setLoadCombination.LoadCombinationType).MovingLocalX;
            plasticLimit.Negative = plastic.Negative;
            plasticLimit.Positive = plastic.Positive;
            NormalForceVariables.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
            if (!pointConnections.Any())
                return;
            foreach (var variablePair in pointConnections)
                variablePair.VariableCollection.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
        }

        public bool IsOnPlane(Plane plane)
        {
            return plane.IsOnPlane((ILine3DExtensions)this, 6);
        }

        /// <summary>
        /// An anchorage reports no errors.
        /// </summary>
        public string GetErrors()
        {
            return String.Empty;
        }

        /// <summary>
        /// Contributes no equilibrium constraints of its own.
        /// </summary>
        public void SetEquilibriumConstraints() { }
    }
}
