/*
 * Adds capacity rows for the edge variables of one PlasticLine to an OR-Tools solver, and reads
 * utilization ratios from the solved values. Call SetSolver and SetLoadCombination before
 * SetConstraints, because the latter needs the solver, the line's plastic limits and the slack
 * list. Each capacity row is force / (limit × edge length) plus the sum of the slacks, bounded to
 * [-0.00001, 100]. A limit at or below 0.01 produces no rows for that direction. Z rows are added
 * only for support lines. Friction rows are added only for non-support lines whose limits report
 * detached Y tension.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.LoadCombination;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    [UsedImplicitly]
    public class LineConstraints: IPlasticElement, IBox3DExtension
    {
        private readonly PlasticLine       line;
        private readonly EdgeVariables     edgeVariables;
        private          Solver            solver;
        /// <summary>
        /// Assigned in SetLoadCombination and used by every row builder and utilization method.
        /// </summary>
        private          IEdgeForce3D       plasticLimits;
        /// <summary>
        /// Every row made by NewConstraint gets each of these slacks with coefficient 1, so they
        /// share the same slack terms across all capacity rows.
        /// </summary>
        private readonly List<Variable> slacks = new List<Variable>();
        /// <summary>
        /// Limits at or below this value count as no capacity in that direction.
        /// </summary>
        private const    double            Tolerance = 0.01;

        public LineConstraints(PlasticLine line)
        {
            this.line = line;
            this.edgeVariables = line.EdgeVariables;
        }
        
        /// <summary>
        /// A free line gets no rows at all. Shear and Y rows come before the support check, so
        /// non-support lines still get them.
        /// </summary>
        public void SetConstraints(bool isFree)
        {
            if (isFree) return;
            Shear();
            YCompression();
            YTension();
            if (!line.IsSupport()) return;
            ZCompression();
            ZTension();
        }

        private void Shear()
        {
            // Below the tolerance, neither the friction rows nor the shear capacity rows are
            // added.
            if (plasticLimits.GetShear() < Tolerance) return;

            // Friction coupling applies only to non-support lines with detached Y tension, and it
            // is added alongside the plastic shear limit rather than replacing it.
            if (!line.IsSupport() && plasticLimits.IsDetachedTensionY())
            {
                DetachShearConstraint();
            }

            PlasticLimitShearConstraint();
        }

        /// <summary>
        /// Returns the highest ratio of solved force to capacity over all edges and all directions.
        /// Each loop stops at the first edge lacking that variable. A direction whose capacity got
        /// no rows is skipped.
        /// </summary>
        public double Utilization()
        {
            double result = 0;
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                // Capacity is the shear limit × edge length, e.g. limit 2 and length 3 give 6, so
                // a resultant of 3 yields a ratio of 0.5.
                double shear = System.Math.Abs(plasticLimits.GetShear() * edge.GetLength());
                if (plasticLimits.GetShear() <= Tolerance || edge.GetXDirectionVariables()?.GetSumPositive() == null) break;
                // Shear uses the X group's resultant, while the other directions use a single
                // signed sum variable.
                result = System.Math.Max(edge.GetXDirectionVariables().GetResultant() / shear, result);
            }

            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double yDirectionCompression = System.Math.Abs(plasticLimits.GetYCompression()) * edge.GetLength();
                if (plasticLimits.GetYCompression() <= Tolerance || edge.GetYDirectionVariables()?.GetSumNegative() == null) break;
                // Example: compression limit 4, length 2.5, solved negative sum 5 gives 5 / 10 =
                // 0.5.
                result = System.Math.Max(edge.GetYDirectionVariables().GetSumNegative().SolutionValue() / yDirectionCompression, result);
            }
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double yTension = System.Math.Abs(plasticLimits.GetYTension()) * edge.GetLength();
                if (plasticLimits.GetYTension() <= Tolerance || edge.GetYDirectionVariables()?.GetSumPositive() == null) break;
                result = System.Math.Max(edge.GetYDirectionVariables().GetSumPositive().SolutionValue() / yTension, result);
            }
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double zCompression = System.Math.Abs(plasticLimits.GetZCompression()) * edge.GetLength();
                if (plasticLimits.GetZCompression() <= Tolerance || edge.GetZDirectionVariables()?.GetSumNegative() == null) break;
                result = System.Math.Max(edge.GetZDirectionVariables().GetSumNegative().SolutionValue() / zCompression, result);
            }
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double zTension = System.Math.Abs(plasticLimits.GetZTension()) * edge.GetLength();
                if (plasticLimits.GetZTension() <= Tolerance || edge.GetZDirectionVariables()?.GetSumPositive() == null) break;
                result = System.Math.Max(edge.GetZDirectionVariables().GetSumPositive().SolutionValue() / zTension, result);
            }
            return result;
        }

        /// <summary>
        /// For each edge it adds the row 0 ≤ μ·Ycompression − Xpositive − Xnegative ≤ 1E9, so total
        /// shear cannot exceed friction × compression. For example, μ = 0.5 and compression 10
        /// allow at most 5. It returns without rows when there are no edges or the first edge has
        /// no Y variables.
        /// </summary>
        private void DetachShearConstraint()
        {
            double frictionCoefficient = plasticLimits.GetFrictionCoefficient();
            if (edgeVariables.GetFiniteEdgeVariables().FirstOrDefault()?.GetYDirectionVariables() == null)
            {
                return;
            }
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                Constraint constraint = solver.MakeConstraint(0, System.Math.Pow(10, 9));
                constraint.SetCoefficient(edge.GetXDirectionVariables().GetSumPositive(), -1);
                constraint.SetCoefficient(edge.GetXDirectionVariables().GetSumNegative(), -1);
                constraint.SetCoefficient(edge.GetYDirectionVariables().GetSumNegative(), frictionCoefficient);
            }
        }


        /// <summary>
        /// One row per edge: (Xpositive + Xnegative) / (shear limit × length) plus the slacks must
        /// lie within the NewConstraint band.
        /// </summary>
        private void PlasticLimitShearConstraint()
        {
            double shear = System.Math.Abs(plasticLimits.GetShear());
            if (shear <= Tolerance) return;
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                // Recomputed per edge, so a longer edge gets proportionally more capacity, e.g.
                // limit 2 on length 4 gives a divisor of 8.
                shear = System.Math.Abs(plasticLimits.GetShear() * edge.GetLength());
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(edge.GetXDirectionVariables().GetSumPositive(), 1 / shear);
                constraint.SetCoefficient(edge.GetXDirectionVariables().GetSumNegative(), 1 / shear);
            }
        }

        /// <summary>
        /// Only the negative Y sum is bounded here, and the positive sum is left to YTension.
        /// </summary>
        private void YCompression()
        {
            if (plasticLimits.GetYCompression() <= Tolerance) return;
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double yCompression = System.Math.Abs(plasticLimits.GetYCompression() * edge.GetLength());
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(edge.GetYDirectionVariables().GetSumNegative(), 1 / yCompression);
            }
        }

        /// <summary>
        /// Returns 0 when there is no compression capacity. Otherwise it returns the largest solved
        /// ratio over edges, stopping at the first edge without Y variables or a negative sum and
        /// returning the maximum reached so far.
        /// </summary>
        public double YCompressionUtilization()
        {
            if (plasticLimits.GetYCompression() <= Tolerance) return 0;
            double result = 0;
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                if (edge.GetYDirectionVariables() == null) return result;
                if (edge.GetYDirectionVariables().GetSumNegative() == null) return result;
                double yCompression   = System.Math.Abs(plasticLimits.GetYCompression()) * edge.GetLength();
                double yUtilization = edge.GetYDirectionVariables().GetSumNegative().SolutionValue() / yCompression;

                result = System.Math.Max(result, yUtilization);
            }

            return result;
        }

        private void YTension()
        {
            if (plasticLimits.GetYTension() <= Tolerance) return;
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double yTension   = System.Math.Abs(plasticLimits.GetYTension()) * edge.GetLength();
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(edge.GetYDirectionVariables().GetSumPositive(), 1 / yTension);
            }
        }

        /// <summary>
        /// Called only for support lines, and bounds the negative Z sum per edge the same way as
        /// YCompression.
        /// </summary>
        private void ZCompression()
        {
            if (plasticLimits.GetZCompression() <= Tolerance) return;
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double zCompression = System.Math.Abs(plasticLimits.GetZCompression()) * edge.GetLength();
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(edge.GetZDirectionVariables().GetSumNegative(), 1 / zCompression);
            }
        }

        private void ZTension()
        {
            if (plasticLimits.GetZTension() <= Tolerance) return;
            
            foreach (FiniteEdgeVariables edge in edgeVariables.GetFiniteEdgeVariables())
            {
                double zTension   = System.Math.Abs(plasticLimits.GetZTension()) * edge.GetLength();
                Constraint constraint = NewConstraint();
                constraint.SetCoefficient(edge.GetZDirectionVariables().GetSumPositive(), 1 / zTension);
            }
        }

        /// <summary>
        /// Range [-0.00001, 100] for the scaled force plus the slacks. With an empty slack list,
        /// the row bounds the scaled force alone.
        /// </summary>
        private Constraint NewConstraint()
        {
            Constraint constraint = solver.MakeConstraint(-0.00001, 100);
            foreach (Variable slack in slacks)
            {
                constraint.SetCoefficient(slack, 1);
            }

            return constraint;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return line.GetBoundingBox3D();
        }
        
        public IEnumerable<PlasticPointConnection> GetPointConnections()
        {
            return line.GetPointConnections();
        }

        public void SetSolver(Solver linearSolver)
        {
            solver = linearSolver;
        }
        
        /// <summary>
        /// The id is ignored by this element.
        /// </summary>
        public void SetId(int elementId) { }

        public System.Guid GetStoreyGuid()
        {
            return line.GetStoreyGuid();
        }

        /// <summary>
        /// Clears the earlier slack list first, so repeated calls replace rather than accumulate
        /// the slacks. Limits are re-read from the line on each call.
        /// </summary>
        public void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, List<Variable> utilizationSlacks)
        {
            slacks.Clear();
            plasticLimits = line.GetPlasticEdgeLimit();
            slacks.AddRange(utilizationSlacks);
        }

        public bool IsOnPlane(Plane plane)
        {
            return line.IsOnPlane(plane);
        }

        public string GetErrors()
        {
            return string.Empty;
        }

        public void SetEquilibriumConstraints() { }
    }
}
