/*
 * Shares the line loads acting on one segment among the line supports that overlap it by solving a
 * linear program. AddLoads and AddSupports filter and collect the inputs. Calculate, called
 * afterwards, skips solving when there are no supports or the loads sum to zero. Solve builds one
 * GLOP model shared by a PlasticLineSupportSolver per support, ties them together through
 * equilibrium constraints against the load resultant, and maximises a slack variable. Each
 * support's solved local forces are then spread evenly over its part of the segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Supports.LineSupport.Results
{
    public class PlasticLineSegmentSupportMerger : IPlasticLineSupportMerger
    {
        private readonly LineSegment3D lineSegment3D;
        private readonly List<ILineLoad3D> loads = new List<ILineLoad3D>();
        private readonly List<PlasticLineSupport> supports = new List<PlasticLineSupport>();

        public PlasticLineSegmentSupportMerger(LineSegment3D lineSegment3D)
        {
            this.lineSegment3D = lineSegment3D;
        }

        public IPlasticLineSupportMerger AddSupports(IEnumerable<PlasticLineSupport> lineSupports)
        {
            IEnumerable<PlasticLineSupport> plasticLineSupports = lineSupports
                .Where(x => x.Get3DLineSegment().ParallelIntersections(lineSegment3D).ToleranceDefault().Count() > 1);
            supports.AddRange(plasticLineSupports);
            return this;
        }

        public IPlasticLineSupportMerger AddLoads(IEnumerable<ILineLoad3D> lineLoads)
        {
            // Each load is deep-copied before SelectPart trims it to this segment, since the same
            // input list goes to every segment merger; loads with nothing left on the segment are
            // dropped.
            loads.AddRange(lineLoads.Select(x => x.DeepCopy().SelectPart(lineSegment3D)).Where(x => x.AnyLoad()));
            return this;
        }

        public Dictionary<Guid, ForceDistribution> Calculate()
        {
            if (!supports.Any() || LoadsResultant().IsZero())
            {
                return new Dictionary<Guid, ForceDistribution>();
            }

            List<PlasticLineSupportSolver> solvers = Solve();
            Dictionary<Guid, ForceDistribution> results = new();
            // The solvers list is filled by walking supports in order, so index i pairs each
            // support with its own solver; two supports sharing a LineSupport Guid would make Add
            // throw.
            for (int i = 0; i < supports.Count; i++)
            {
                PlasticLineSupport plasticLineSupport = supports[i];
                ForceDistribution forceDistribution = GetForceDistribution(plasticLineSupport, solvers[i]);
                results.Add(plasticLineSupport.LineSupport.Guid, forceDistribution);
            }

            return results;
        }

        private List<PlasticLineSupportSolver> Solve()
        {
            Google.OrTools.LinearSolver.Solver solver =
                Google.OrTools.LinearSolver.Solver.CreateSolver("GLOP");
            // The relaxed feasibility tolerance lets the equilibrium and limit constraints be met
            // only approximately.
            solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");
            Google.OrTools.LinearSolver.Variable optimization =
                solver.MakeNumVar(0, 100, "maximumUtilizationSlack");
            Utilization.Constraints.EquilibriumConstraints equilibriumConstraints =
                new Utilization.Constraints.EquilibriumConstraints(solver);
            // Equilibrium is required against the summed load resultant, with moments taken about
            // the origin.
            equilibriumConstraints.SetBounds(LoadsResultant(),new Point3D());

            List<PlasticLineSupportSolver> solvers = new List<PlasticLineSupportSolver>();
            foreach (PlasticLineSupport plasticLineSupport in supports)
            {
                PlasticLineSupportSolver edgeSolver = new PlasticLineSupportSolver(plasticLineSupport, solver, optimization);
                // Each support solver adds its three force variables to the shared equilibrium
                // constraints before Solve runs.
                edgeSolver.AddEquilibrium(equilibriumConstraints);
                solvers.Add(edgeSolver);
            }

            solver.Objective().SetMaximization();
            solver.Objective().SetCoefficient(optimization, 1);
            solver.Solve();
            return solvers;
        }

        private ForceDistribution GetForceDistribution(PlasticLineSupport lineSupport, PlasticLineSupportSolver solver)
        {
            // Dividing by the segment length turns each solved resultant into a value per length,
            // e.g. a local X result of 10 on a segment of length 2 gives 5.
            Point3D edgeLocalStress = solver.GetLocalResult().Scale(1 / lineSegment3D.GetLength());
            // The support's segment is expressed in 1D coordinates relative to this segment, and
            // each component becomes a constant LineDistribution over that range.
            LineSegment1D lineSegment1D =
                lineSupport.LineSupport.Get3DLineSegment().LineSegmentTo1D(lineSegment3D);
            ForceDistribution forceDistribution = new ForceDistribution
            {
                X =
                {
                    new LineDistribution(lineSegment1D.Point1, edgeLocalStress.X, lineSegment1D.Point2,
                        edgeLocalStress.X)
                },
                Y =
                {
                    new LineDistribution(lineSegment1D.Point1, edgeLocalStress.Y, lineSegment1D.Point2,
                        edgeLocalStress.Y)
                },
                Z =
                {
                    new LineDistribution(lineSegment1D.Point1, edgeLocalStress.Z, lineSegment1D.Point2,
                        edgeLocalStress.Z)
                }
            };
            return forceDistribution;
        }

        private Point3D LoadsResultant()
        {
            // Sums GetResultantVector over every kept load, starting from a zero Point3D;
            // Calculate calls it for the zero check and Solve calls it again to set the
            // equilibrium bounds.
            Point3D pointVector = new Point3D();
            foreach (ILineLoad3D lineLoad in loads)
            {
                pointVector.Add(lineLoad.GetResultantVector());
            }

            return pointVector;
        }
    }
}
