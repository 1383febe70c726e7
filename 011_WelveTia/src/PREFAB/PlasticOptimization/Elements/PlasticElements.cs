/*
 * Sets up and runs a plastic limit analysis of a structure as a linear program on a shared
 * OR-Tools solver. The constructor prepares the element graph once. It removes duplicate shells,
 * adds fake edges, splits edges where shells, line supports and anchorages meet, drops and splits
 * line supports, joins edges, numbers them and builds the nodes. For each load combination,
 * SetLoadCombination clears the solver and rebuilds all variables and equilibrium constraints.
 * OptimizeElements then solves that model and pushes resultants back into anchorages, line
 * supports and shells, so it must follow SetLoadCombination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using Google.OrTools.LinearSolver;
using MoreLinq;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.OptimizationModes;
using PREFAB.PlasticOptimization.Services.Builder.Nodes;
using PREFAB.PlasticOptimization.Utilization.Variables;
using PREFAB.PlasticOptimization.Utilization.Variables.LevelVariables;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization.Elements
{
    public class PlasticElements
    {
        private readonly IList<PlasticShellElement> shellElements;
        private readonly IList<PlasticTruss> trusses;
        /// <summary>
        /// Not readonly because SplitLineSupports replaces it with a newly ordered list; a list
        /// obtained earlier from GetLineSupports stays the old instance.
        /// </summary>
        private IList<PlasticLineSupport> lineSupports;
        private readonly IList<PlasticPointSupport> pointSupports;
        private readonly IList<PlasticNode> nodes;
        private readonly Solver solver;
        private readonly AnchorageDictionary anchorageDictionary;
        private readonly IList<PlasticAnchorage> anchorages;
        /// <summary>
        /// Created only when SetLoadCombination runs with fullModel true, and kept from the last
        /// such call.
        /// </summary>
        private StoreyVariableService storeyVariables;

        public PlasticElements(Solver solver, AnchorageDictionary anchorageDictionary,
            IList<PlasticShellElement> shellElements, IList<PlasticAnchorage> anchorages, IList<PlasticTruss> trusses, IList<PlasticLineSupport> lineSupports,
            IList<PlasticPointSupport> pointSupports)
        {
            this.solver = solver;
            this.anchorageDictionary = anchorageDictionary;
            this.anchorages = anchorages;
            this.trusses = trusses;
            this.lineSupports = lineSupports;
            this.pointSupports = pointSupports;
            // Duplicates by element guid are dropped from the stored list. The pruning, splitting
            // and joining steps below use this field, so those steps do not see any duplicates.
            this.shellElements = shellElements.DistinctBy(x=> x.GetElementGuid()).ToList();

            // The order matters. Fake edges and edge splits come first, then anchorages are
            // connected. Line supports are pruned and split before edges are joined to
            // this.lineSupports, so the joins see the final set of supports.
            JoinPlasticEdges();
            JoinShellWithAnchorages();

            RemoveUnusedLineSupports(this.shellElements);
            SplitLineSupports(this.shellElements);

            foreach (PlasticShellElement element in this.shellElements)
            {
                element.JoinEdgesToOtherElementsEdges(this.shellElements);
                element.JoinEdgesToSupports(this.lineSupports);
            }

            foreach (PlasticShellElement element in shellElements)
            {
                // Non-fake edges of each shell are numbered from 0, and an edge with a section
                // number above zero takes the index of the edge before it. Example: section
                // numbers 0, 1, 0 give indices 0, 0, 1, because the second edge steps the counter
                // back from 1 to 0 before it is assigned.
                int index = 0;
                foreach (PlasticEdge edge in element.GetEdges().Where(x=>!x.IsFakeEdge))
                {
                    if (0 < edge.GetSectionNumber())
                    {
                        index--;
                    }

                    edge.EdgeIndex = index;
                    index++;
                }
            }

            // Nodes are built last, from GetAllElements, so they reflect the split line supports
            // and the edge joins made above; they are reused for every load combination.
            nodes = new PlasticNodeBuilder().GetNodes(solver, GetAllElements());
        }

        /// <summary>
        /// Returns a new list on each call, in the fixed order shells, line supports, anchorages,
        /// trusses, point supports; element ids given in SetLoadCombination follow this order.
        /// </summary>
        public IList<IPlasticElement> GetAllElements()
        {
            List<IPlasticElement> allElements = new();
            allElements.AddRange(shellElements);
            allElements.AddRange(lineSupports);
            allElements.AddRange(anchorages);
            allElements.AddRange(trusses);
            allElements.AddRange(pointSupports);
            return allElements;
        }

        public IList<PlasticShellElement> GetShellElements()
        {
            return shellElements;
        }

        public IList<PlasticTruss> GetTrusses()
        {
            return trusses;
        }

        public IList<PlasticAnchorage> GetPlasticAnchorages()
        {
            return anchorages;
        }

        public IList<IAnchorage> GetAnchorages()
        {
            // Looks the anchorages up in the dictionary by the truss element guid behind each
            // plastic anchorage.
            return anchorageDictionary.GetAnchorages(GetPlasticAnchorages().Select(x => x.GetAnchorage().Truss.Element.Guid)).ToList();
        }

        public IList<PlasticPointSupport> GetPointSupports()
        {
            return pointSupports;
        }

        public IList<PlasticLineSupport> GetLineSupports()
        {
            return lineSupports;
        }

        public Variable SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, bool fullModel)
        {
            var loadCombinationGuid = loadCombination.Guid;
            // The solver is interrupted, reset and emptied of variables, objective and
            // constraints, so the model built below holds only this load combination.
            solver.InterruptSolve();
            solver.Reset();
            solver.variables().Clear();
            solver.Objective().Clear();
            solver.Clear();
            solver.constraints().Clear();
            // Bounded to [0, 100]. It is handed to every element, weighted 20 in the objective at
            // the end, and returned to the caller.
            Variable maximumUtilizationSlack = solver.MakeNumVar(0, 100, "maximumUtilizationSlack");


            var planes = shellElements.GetUniquePlanes().ToList();
            PlaneVariableService planeVariableService = new PlaneVariableService(solver, planes);

            // One service is fed the lowest Z and the other the highest Z of each element's
            // bounding box; they get variables only in full mode, but their SetCoefficients run in
            // both modes.
            LevelVariableService lowestLevelVariables = new LevelVariableService(solver);
            LevelVariableService highestLevelVariables = new LevelVariableService(solver);
            if (fullModel)
            {
                storeyVariables = new StoreyVariableService(solver);
            }


            PlasticTrussOptimization plasticTrussOptimization = new PlasticTrussOptimization(solver, this);
            plasticTrussOptimization.GetAll();

            var elementId = 0;
            foreach (var element in GetAllElements())
            {
                // Each element gets the shared slack first, then its plane variable and, in full
                // mode, its storey variable and two level variables; a null plane or storey
                // variable is left out.
                var variables = new List<Variable>() { maximumUtilizationSlack };
                Variable planeVariable = planeVariableService.GetVariable(element);
                if (planeVariable != null)
                {
                    variables.Add(planeVariable);
                }

                if (fullModel)
                {
                    Variable storeyVariable = storeyVariables.GetVariable(element);
                    if (storeyVariable != null)
                    {
                        variables.Add(storeyVariable);
                    }
                }

                var heightVariables = new List<Variable>();
                if (fullModel)
                {
                    var boundingBox = element.GetBoundingBox3D();
                    heightVariables = new List<Variable>()
                    {
                        lowestLevelVariables.GetVariable(boundingBox.MinimumPoint.Z),
                        highestLevelVariables.GetVariable(boundingBox.MaximumPoint.Z)
                    };
                }

                variables.AddRange(heightVariables);

                // SetSolver has to come before SetLoadCombination: for a PlasticLine it creates
                // the edge variables and constraints that SetLoadCombination fills. Ids run from 0
                // in GetAllElements order.
                element.SetSolver(solver);
                element.SetLoadCombination(loadCombination, gammaSelfWeight, variables);
                element.SetId(elementId);
                elementId++;
            }

            // Coefficients are set only after the loop, once every element has requested its
            // variables from the services.
            planeVariableService.SetCoefficients();
            lowestLevelVariables.SetCoefficients();
            highestLevelVariables.SetCoefficients();
            if (fullModel)
            {
                storeyVariables.SetCoefficients();
            }

            /* Node equilibrium constraints */
            foreach (var node in nodes)
            {
                node.SetEquilibriumConstraints(loadCombinationGuid);
            }

            /* Line equilibrium constraint */
            foreach (var element in GetAllElements())
            {
                element.SetEquilibriumConstraints();
            }

            solver.Objective().SetCoefficient(maximumUtilizationSlack, 20);

            return maximumUtilizationSlack;
        }

        public double OptimizeElements(Variable optimumSolution)
        {
            // Any status other than OPTIMAL gives positive infinity and leaves all resultants
            // untouched.
            solver.Objective().SetMaximization();
            var resultStatus = solver.Solve();
            if (resultStatus != Solver.ResultStatus.OPTIMAL)
            {
                return double.PositiveInfinity;
            }

            foreach (PlasticAnchorage anchorage in anchorages)
            {
                anchorage.SetResultant();
            }

            foreach (var lineSupport in lineSupports)
            {
                lineSupport.SetEdgeResultants();
            }

            foreach (var shell in shellElements)
            {
                shell.SetEdgeResultants();
            }

            // The result is the solution value of the passed variable, not the objective value.
            return optimumSolution.SolutionValue();
        }

        private void JoinPlasticEdges()
        {
            IList<PlasticShellElement> shellElements = GetShellElements();
            IList<PlasticLineSupport> lineSupports = GetLineSupports();

            foreach (var plasticShellElement in shellElements)
            {
                var shellBox = plasticShellElement.GetShell().GetBoundingBox3D();
                // A shell gets fake edges toward other shells whose plane normal is not parallel
                // to its own and whose bounding box intersects its box; the guid check excludes
                // the shell itself.
                plasticShellElement.AddFakeEdgeToOtherElements(shellElements.Where(x =>
                    !plasticShellElement.GetPlane().NormalVector3D.IsParallel(x.GetPlane().NormalVector3D, 6) &&
                     x.GetShell().IsBoxIntersecting(shellBox) &&
                       plasticShellElement.GetElementGuid() != x.GetElementGuid()).ToList());
            }

            foreach (var lineSupport in lineSupports)
            {
                // Each line support gets fake edges toward every shell, with no box filter.
                lineSupport.AddFakeEdgeToOtherElements(shellElements);
            }

            List<PlasticAnchorage> connectedAnchorages = new List<PlasticAnchorage>();
            foreach (PlasticShellElement plasticShellElement in shellElements)
            {
                var connectedShellAnchorages = anchorages.Where(x => x.GetAnchorage().IsConnectedToShell(plasticShellElement.GetElementGuid()));
                connectedAnchorages.Clear();
                connectedAnchorages.AddRange(connectedShellAnchorages);
                var shellBox = plasticShellElement.GetShell().GetBoundingBox3D();
                // The first pass splits each shell's edges at shells whose boxes intersect it, at
                // all line supports and at all anchorages.
                plasticShellElement.SplitEdges(shellElements.Where(x => x.IsBoxIntersecting(shellBox)).ToList(),
                    lineSupports, anchorages);
            }

            // The second pass splits each shell again with the anchorages connected to that shell.
            foreach (PlasticShellElement plasticShellElement in shellElements)
            {
                var shellBox = plasticShellElement.GetShell().GetBoundingBox3D();
                plasticShellElement.SplitEdges(shellElements.Where(x => x.IsBoxIntersecting(shellBox)).ToList(),
                    lineSupports, anchorages.Where(x => x.GetAnchorage().IsConnectedToShell(plasticShellElement.GetElementGuid())));
            }
        }

        private void SplitLineSupports(IList<PlasticShellElement> plasticShells)
        {
            // A support whose Split returns true is removed, and i is stepped back so the item
            // shifted into its slot is checked next.
            for (int i = 0; i < lineSupports.Count; i++)
            {
                if (lineSupports[i].Split(plasticShells, lineSupports, anchorages))
                {
                    lineSupports.RemoveAt(i);
                    i--;
                }
            }
            // The surviving supports are ordered by unique id, then section number, into a new
            // list that replaces the field.
            lineSupports = lineSupports.OrderBy(x => x.GetUniqueId()).ThenBy(x => x.GetSectionNumber()).ToList();
        }

        private void RemoveUnusedLineSupports(IList<PlasticShellElement> plasticShells)
        {
            // A line support is kept only if at least one shell both intersects the support's
            // bounding box and lies in a plane containing the support. Otherwise it is removed and
            // i is stepped back to check the item that moved into its slot.
            for (int i = 0; i < lineSupports.Count; i++)
            {
                var intersectingShells = plasticShells.GetIntersectingBox3D(lineSupports[i].GetBoundingBox3D()).ToList();
                var shellsOnLinePlane =
                    plasticShells.Where(x => x.GetShell().GetPlane().IsOnPlane(lineSupports[i], 6)).ToList();

                var hasContact = intersectingShells.Intersect(shellsOnLinePlane).ToList().Any();
                if (hasContact == false)
                {
                    lineSupports.RemoveAt(i);
                    i--;
                }
            }
        }

        private void JoinShellWithAnchorages()
        {
            foreach (var shell in GetShellElements())
            {
                // An anchorage connected to several shells is passed to each of them.
                var shellAnchorages = anchorages.Where(x => x.GetAnchorage().IsConnectedToShell(shell.GetElementGuid()));
                shell.ConnectAnchorages(shellAnchorages);
            }
        }

        public string Errors()
        {
            // Collects errors from shells only. Each shell with a non-empty error text adds its
            // element name on its own line, then the text. The result is an empty string when no
            // shell reports errors.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var element in shellElements)
            {
                string errors = element.GetErrors();
                if (!string.IsNullOrEmpty(errors))
                {
                    stringBuilder.AppendLine(element.GetShell().Element.Name).Append(errors);
                }
            }

            return stringBuilder.ToString();
        }
    }
}
