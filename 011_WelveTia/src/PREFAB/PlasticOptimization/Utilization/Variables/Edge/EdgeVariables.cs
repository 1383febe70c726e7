/*
 * Splits one plastic line into finite pieces, each with its own set of solver variables, and after
 * solving sums the pieces back into the line's resultant forces and moments. The constructor fixes
 * the splitter. SetSolver rebuilds the list of FiniteEdgeVariables from it, SetLoadCombination
 * then makes each piece create its variables, and SetResultant or GetMaximumShear read the solved
 * values. Each call to SetSolver discards the previous pieces, so SetLoadCombination must follow
 * it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.LoadCombination;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Edge
{
    public class EdgeVariables : IPlasticElement, IPlasticVariableElement
    {
        private readonly PlasticLine plasticLine;
        private readonly IList<FiniteEdgeVariables> finiteEdgesVariables = new List<FiniteEdgeVariables>();
        private readonly PlasticLineSegmentSplitter plasticLineSegmentSplit;

        public EdgeVariables(PlasticLine plasticLine)
        {
            this.plasticLine = plasticLine;
            // The default split argument is 5. A line that has anchorages itself, or is connected
            // to a line that has any, is split with argument 1 instead.
            plasticLineSegmentSplit = new PlasticLineSegmentSplitter(plasticLine.Get3DLineSegment(), 5);
            if (plasticLine.Anchorages.Any() || plasticLine.ConnectedTo.Any(x => x.Anchorages.Any()))
            {
                plasticLineSegmentSplit = new PlasticLineSegmentSplitter(plasticLine.Get3DLineSegment(), 1);
            }
        }

        public IEnumerable<FiniteEdgeVariables> GetFiniteEdgeVariables()
        {
            return finiteEdgesVariables;
        }

        /// <summary>
        /// Largest absolute X (shear) resultant among the pieces. It stays 0 when the line's shear
        /// limit is not above 0.1, since those pieces have no X variables.
        /// </summary>
        public double GetMaximumShear()
        {
            var maximumShear = 0d;
            foreach (var finiteEdgeVariables in finiteEdgesVariables)
            {
                if (!(0.1 < plasticLine.GetPlasticEdgeLimit().GetShear())) continue;
                maximumShear = Math.Max(Math.Abs(finiteEdgeVariables.GetXDirectionVariables().GetResultant()), maximumShear);
            }
            return maximumShear;
        }

        public void SetResultant()
        {
            // Pure shear lines carry only X force: the sum of the pieces' X resultants goes to
            // ForceX, and the Y force and moment are set to zero.
            if (plasticLine.GetPlasticEdgeLimit().IsPureShear())
            {
                plasticLine.Resultant.SetForceX(PureTension()).ForceY.SetForce(0).SetMoment(0);
                return;
            }

            // Supports also collect Z force and moment, which are handled in
            // SetResultantLineSupport.
            if (plasticLine.IsSupport())
            {
                SetResultantLineSupport();
                return;
            }

            double xDirectionSum = 0;
            double yDirectionSum = 0;
            double moment = 0;
            // Each guard mirrors the one in FiniteEdgeVariables.SetLoadCombination, so a direction
            // is read only where its variables were created.
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
            {
                if (0.1 < plasticLine.GetPlasticEdgeLimit().GetShear())
                {
                    xDirectionSum += finiteEdgeVariable.GetXDirectionVariables().GetResultant();
                }

                if (plasticLine.GetPlasticEdgeLimit().IsPureShear()) continue;
                if (!(0.1 < Math.Max(plasticLine.GetPlasticEdgeLimit().GetYCompression(), plasticLine.GetPlasticEdgeLimit().GetYTension()))) continue;
                yDirectionSum += finiteEdgeVariable.GetYDirectionVariables().GetResultant();
                // The moment about the line center is each piece's Y resultant times its arm. For
                // example, pieces with Y 3 and -1 at arms -0.5 and 0.5 give a Y force of 2 and a
                // moment of -1.5 - 0.5 = -2.
                moment += finiteEdgeVariable.GetYDirectionVariables().GetResultant() * plasticLine.MomentArmToCenter(finiteEdgeVariable.GetCenter());
            }
            plasticLine.Resultant.SetForceX(xDirectionSum).ForceY.SetForce(yDirectionSum).SetMoment(moment);
        }

        private void SetResultantLineSupport()
        {
            double xDirectionSum = 0;
            double yDirectionSum = 0;
            double zDirectionSum = 0;
            double zRotationSum = 0;
            double yRotationSum = 0;
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
            {
                if (0.1 < plasticLine.GetPlasticEdgeLimit().GetShear())
                {
                    xDirectionSum += finiteEdgeVariable.GetXDirectionVariables().GetResultant();
                }

                // The same arm serves both the Y and the Z moment of a piece.
                var momentArm = plasticLine.MomentArmToCenter(finiteEdgeVariable.GetCenter());
                if (0.1 < Math.Max(plasticLine.GetPlasticEdgeLimit().GetYCompression(), plasticLine.GetPlasticEdgeLimit().GetYTension()))
                {
                    yDirectionSum += finiteEdgeVariable.GetYDirectionVariables().GetResultant();
                    yRotationSum += finiteEdgeVariable.GetYDirectionVariables().GetResultant() * momentArm;
                }
                if (0.1 < Math.Max(plasticLine.GetPlasticEdgeLimit().GetZCompression(), plasticLine.GetPlasticEdgeLimit().GetZTension()))
                {
                    zDirectionSum += finiteEdgeVariable.GetZDirectionVariables().GetResultant();
                    zRotationSum += finiteEdgeVariable.GetZDirectionVariables().GetResultant() * momentArm;
                }
            }
            // The Y moment is stored with ForceY and the Z moment with ForceZ.
            plasticLine.Resultant.SetForceX(xDirectionSum).ForceY.SetForce(yDirectionSum).SetMoment(yRotationSum);
            plasticLine.Resultant.ForceZ.SetForce(zDirectionSum).SetMoment(zRotationSum);
        }

        /// <summary>
        /// Sum of all pieces' X resultants, used as the force of a pure-shear line.
        /// </summary>
        private double PureTension() => finiteEdgesVariables.Sum(finiteEdgeVariable => finiteEdgeVariable.GetXDirectionVariables().GetResultant());

        public BoundingBox3D GetBoundingBox3D() => plasticLine.GetBoundingBox3D();

        public IEnumerable<PlasticPointConnection> GetPointConnections() => plasticLine.GetPointConnections();

        public void SetSolver(Solver linearSolver)
        {
            // Old pieces are dropped so repeated calls do not stack. Each new piece keeps the
            // solver for its later SetLoadCombination.
            finiteEdgesVariables.Clear();
            for (var i = 0; i < plasticLineSegmentSplit.GetSplit(); i++)
            {
                var length = plasticLineSegmentSplit.GetLength(i);
                var center = plasticLineSegmentSplit.GetCenter(i);
                var finiteEdgeVariable = new FiniteEdgeVariables(plasticLine, length, center);
                finiteEdgeVariable.SetSolver(linearSolver);
                finiteEdgesVariables.Add(finiteEdgeVariable);
            }
        }

        public void SetId(int elementId)
        {
        }

        public Guid GetStoreyGuid() => plasticLine.GetStoreyGuid();

        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            foreach (var finiteEdgeVariable in finiteEdgesVariables)
            {
                finiteEdgeVariable.SetLoadCombination(loadCombination, gammaSelfWeight, utilizationSlacks);
            }
        }

        public bool IsOnPlane(Plane plane)
        {
            return plasticLine.IsOnPlane(plane);
        }

        public string GetErrors() => string.Empty;

        public void SetEquilibriumConstraints()
        {
        }

        public Quaternion GetQuaternion() => plasticLine.GetQuaternion();

        /// <summary>
        /// Flattens the ray descriptions of all pieces in split order.
        /// </summary>
        public IEnumerable<PlasticVariable> GetVariables() => finiteEdgesVariables.SelectMany(x => x.GetVariables());
    }
}
