/*
 * Runs a plastic load-distribution optimization for each load combination the repository returns
 * as calculated, and writes each combination's result or failure to a progress dialog.
 * OptimizeLoadCombinations drives the loop. Initialize resets the per-run state, and
 * OptimizeSolution solves the whole element set. On success, the results, the fake-support loads
 * and the larger of the edge connection and anchorage utilizations are recorded. On failure, each
 * shell is solved again on its own with its neighbours in a fresh GLOP linear model, and any shell
 * that still fails goes to CheckShellCapacity. CheckShellCapacity compares the shell's local loads
 * with its summed edge capacities, and its messages build up across combinations and appear in one
 * error log at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Common;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Dialog;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.PlasticOptimization;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using Domain.Services;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.LoadCombinations;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using PREFAB.PlasticOptimization.Supports;
using PREFAB.PlasticOptimization.Utilization.Forces;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Models.Dimension.Mark;
using Google.OrTools.LinearSolver;
using Common.Enum;
using Domain.Models.Dimension.Storey;
using PREFAB.PlasticOptimization.Utilization;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization
{
	
	/// <summary>
	/// Holds per-run state in mutable fields, so calls on one instance must not overlap.
	/// </summary>
	public class OptimizationEngine : IOptimizationEngine
	{
		private readonly IUnitOfWork unitOfWork;
		private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
		private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
		private readonly IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress;
		private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
		private readonly ILoadCombinationManager loadCombinationManager;
		private readonly IPlasticElementsBuilder plasticElementsBuilder;
		private readonly PlasticSupportBuilder plasticSupportBuilder;

		/// <summary>
		/// The element set being optimized in the current call, replaced at the start of each
		/// OptimizeLoadCombinations call.
		/// </summary>
		private PlasticElements plasticElements;
		/// <summary>
		/// The full-model element set, used only to build fake point supports when a single shell
		/// is solved on its own.
		/// </summary>
		private PlasticElements elementsFullModelMode;
		private readonly ElementForces elementForces;
		private readonly PlasticResultSaver plasticResultSaver;
		/// <summary>
		/// Combinations that failed in the current run; Initialize clears it so failures from an
		/// earlier call are not carried over.
		/// </summary>
		private readonly List<ILoadCombination> loadCombinationsNoSolution = new List<ILoadCombination>();
		private Common.ViewModels.Dialogs.ProgressBox.DialogProgressBoxViewModel dialogProgressBoxViewModel;
		/// <summary>
		/// Built only after a combination fails, and read by OptimizeSingleElement for the
		/// anchorage lookups of that failure.
		/// </summary>
		private AnchorageDictionary anchorageDictionary;
		/// <summary>
		/// Collects the reasons CheckShellCapacity finds for every failed combination in the run;
		/// it is shown once at the end if it is not empty.
		/// </summary>
		private StringBuilder notInEquilibrium;

		public OptimizationEngine(ElementForces elementForces, PlasticResultSaver plasticResultSaver,
			IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager,
			IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager,
			IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress, ILoadCombinationManager loadCombinationManager,
			IUnitOfWork unitOfWork, IPlasticElementsBuilder plasticElementsBuilder, PlasticSupportBuilder plasticSupportBuilder)
		{
			this.elementForces = elementForces;
			this.plasticResultSaver = plasticResultSaver;
			this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
			this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
			this.plasticDialogOptimizationProgress = plasticDialogOptimizationProgress;
			this.loadCombinationManager = loadCombinationManager;
			this.unitOfWork = unitOfWork;
			this.plasticElementsBuilder = plasticElementsBuilder;
			this.plasticSupportBuilder = plasticSupportBuilder;
		}

		/// <summary>
		/// Optimizes every calculated load combination in order. It stops at once, marking all of
		/// them unsolved, if the element set reports errors. A combination already marked as having
		/// no plastic solution is only reported and not optimized again.
		/// </summary>
		public void OptimizeLoadCombinations(PlasticElements elements, FakeSupportsContainer fakeSupports, PlasticElements plasticElementsFullModelMode)
		{
			var dispersedShellElement = IoC.Get<IStruXMLExport>();
			dispersedShellElement.DispersedShellElement();
			// Must run before the error check, because that branch writes to the dialog view model
			// that Initialize gets.
			Initialize();
			plasticElements = elements;
			var error = plasticElements.Errors();
			if (!string.IsNullOrEmpty(error))
			{ 
				// Every calculated combination is marked unsolved, not just some, because an
				// invalid element set gives no valid result for any of them.
				var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().ToList();
				foreach (var loadCombination in loadCombinations)
				{
					loadCombination.IsPlasticSolutionFound = false;
				}

				IoC.Logger.Error(error);
				dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(error);
				return;
			}
			elementsFullModelMode = plasticElementsFullModelMode;
			var loadCombinationsList = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().ToList();
			if (!loadCombinationsList.Any())
				return;
			dialogProgressBoxViewModel.MessageStringBuilder.AppendLine();
			// Reset once per call, before any combination is optimized.
			elementForces.Initialize();
			var shellElementGuids = plasticElements.GetShellElements().Select(x => x.GetElementGuid()).ToList();
			var anchorages = elements.GetAnchorages();

			foreach (var loadCombination in loadCombinationsList)
			{
				if (!loadCombination.IsPlasticSolutionFound)
				{
					dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(plasticOptimizationLanguage
						.NoSolutionStorey);
					continue;
				}

				plasticDialogOptimizationProgress.StartIteration();
				// This "Calculating" line is a placeholder; after the combination is solved or
				// fails, RemoveLastNonEmptyLine removes it and a result line takes its place.
				dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(plasticOptimizationLanguage.Calculating + " " +
					loadCombination.Name);
				var loadCombinationGuid = loadCombination.Guid;

				// The self-weight factor of this combination is passed on so that the dead load of
				// the elements is scaled inside the optimization.
				var selfWeightPartialCoefficient =
					loadCombinationManager.GetSelfWeightPartialCoefficient(loadCombinationGuid);
				double maxBarUtilization;
				if (OptimizeSolution(loadCombination, selfWeightPartialCoefficient))
				{
					plasticResultSaver.SaveResults(plasticElements,
						loadCombinationGuid);
					fakeSupports.SaveLoadsFromFakeSupports(plasticElements);
					var maxDesignEdgeConnectionCapacityUtilization =
						designEdgeConnectionCapacityUtilizationManager.GetMaximumUtilizationNoDetach(
							loadCombination.Guid, shellElementGuids);
					var maxAnchorageUtilization =
						anchorageCapacityUtilizationManager.MaximumUtilizationInLoadCombination(anchorages,
							loadCombination.Guid);
					// The reported utilization is the larger of the two ratios; for example, 0.62
					// for edge connections and 0.87 for anchorages gives 0.87.
					maxBarUtilization = Math.Max(maxDesignEdgeConnectionCapacityUtilization, maxAnchorageUtilization);
				}
				else
				{
					// Recorded so the flag can be cleared again after the loop, once the line
					// support results have been added.
					loadCombinationsNoSolution.Add(loadCombination);
					dialogProgressBoxViewModel.MessageStringBuilder.RemoveLastNonEmptyLine();
					dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(loadCombination.Name + " - " +
					                                                           plasticOptimizationLanguage.NoSolution);
					loadCombination.IsPlasticSolutionFound = false;

					continue;
				}

				dialogProgressBoxViewModel.MessageStringBuilder.RemoveLastNonEmptyLine();
				// A ratio is shown as a whole percent; for example, 0.873 becomes 87.3 and rounds
				// to "87 %".
				dialogProgressBoxViewModel.MessageStringBuilder.AppendLine($@"{loadCombination.Name} {
					plasticOptimizationLanguage
						.Utilization} {(maxBarUtilization * 100).Round(0)} %");
			}

			// Line support results are added once, after all combinations are saved, and only when
			// the whole model was solved; the storey mode adds them after its last storey.
			if (elements == plasticElementsFullModelMode)
				plasticResultSaver.AddLineSupportResults();
			foreach (var loadCombination in
				loadCombinationsNoSolution)
			{
				loadCombination.IsPlasticSolutionFound = false;
			}

			// The project counts as calculated if at least one combination, in the whole list,
			// still has a plastic solution.
			unitOfWork.OtherProjectInformationRepository
				.SetIsCalculated(loadCombinationsList.Any(x => x.IsPlasticSolutionFound));

			// Equilibrium messages are shown together, after all combinations are done, instead of
			// after each failure.
			if (notInEquilibrium.Length > 0)
			{
				var messageLogBoxDialogViewModel = new MessageLogBoxDialogViewModel
				                                   {Icon = InformationTypeEnum.Error};
				messageLogBoxDialogViewModel.MessageStringBuilder.Append(notInEquilibrium.ToString());
				IoC.UI.ShowMessageLogThreadSafe(messageLogBoxDialogViewModel);
			}
		}

		/// <summary>
		/// Resets the state that each run shares.
		/// </summary>
		private void Initialize()
		{
			loadCombinationsNoSolution.Clear();
			dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel(nameof(IoC.Language.ImportFile), 1000);
			var stopwatch = Stopwatch.StartNew();
			// Asks for the dialog again straight away, with no pause, until one is returned or
			// more than 5000 ms have passed; after the timeout the field can still be null.
			while (dialogProgressBoxViewModel == null)
			{
				if (5000 < stopwatch.ElapsedMilliseconds)
				{
					break;
				}

				dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel(nameof(IoC.Language.ImportFile), 1000);
			}

			notInEquilibrium = new StringBuilder();
			stopwatch.Stop();
		}

		/// <summary>
		/// Solves the combination for the whole element set. The value it returns depends only on
		/// that first solve; the per-shell pass that runs after a failure only records diagnostics.
		/// </summary>
		private bool OptimizeSolution(ILoadCombination loadCombination, double gammaSelfWeight)
		{
			// The third argument is true only when the project's solution mode is FullStructure.
			var objective = plasticElements.SetLoadCombination(loadCombination, gammaSelfWeight,
				unitOfWork.OtherProjectInformationRepository.GetSolutionEnum() == SolutionEnum.FullStructure);
			var maxPercentageUtilizationOfElements = 100 - plasticElements.OptimizeElements(objective);
			// Only whether the value is finite matters: infinity or NaN from OptimizeElements
			// passes through the subtraction and marks the combination unsolved.
			var solutionFound = !double.IsInfinity(maxPercentageUtilizationOfElements) &&
			                    !double.IsNaN(maxPercentageUtilizationOfElements);
			if (!solutionFound)
			{
				anchorageDictionary = new AnchorageDictionary(plasticElements.GetAnchorages());
				// Shells limited to edges connected to the storey are skipped here; in the
				// single-shell models they take part only as neighbours.
				foreach (var plasticShellElement in plasticElements.GetShellElements().Where(x =>
					!x.OnlyUseEdgesConnectedToStorey))
				{
					// A non-finite result means this shell cannot be balanced even by itself with
					// its neighbours, so the load directions it cannot carry are written into
					// notInEquilibrium.
					var maxValue = OptimizeSingleElement(plasticShellElement, loadCombination, gammaSelfWeight);
					if (double.IsInfinity(maxValue) || double.IsNaN(maxValue))
					{
						CheckShellCapacity(plasticShellElement, loadCombination);
					}
				}
			}

			return solutionFound;
		}

		/// <summary>
		/// Builds a small separate model around one shell and returns 100 minus the optimizer's
		/// value, so infinity or NaN marks a failure. The model holds the shell, its anchorages to
		/// trusses in the current set, the line supports, fake point supports from the full model,
		/// and each shell linked through its edges, cut down to edges toward the storey and toward
		/// this shell.
		/// </summary>
		private double OptimizeSingleElement(PlasticShellElement plasticShellElement, ILoadCombination loadCombination, double gammaSelfWeight)
		{
			var solver =
				Solver.CreateSolver("GLOP"); // NOTE: If problems in optimization are experienced change GLOP to another solver
			// Sets the primal feasibility tolerance to 0.1, so small constraint violations in this
			// check still count as feasible.
			solver.SetSolverSpecificParametersAsString("solution_feasibility_tolerance :1e-1");
			var shellElements = plasticElementsBuilder.GetShells(new List<System.Guid>
			                                                     {
				                                                     plasticShellElement.GetShell().Element.Guid
			                                                     }, 1);
			var storey = plasticShellElement.GetShell().GetStorey();
			// Only anchorages whose truss is in the current element set are kept; the truss list
			// is read again for each anchorage.
			var relativeAnchorages = plasticElementsBuilder.GetAnchorages(shellElements, plasticElements, anchorageDictionary, new List<PlasticAnchorage>()).Where(x =>
			                                                            plasticElements.GetTrusses().Select(t => t.Truss.Element.Guid).Contains(x.GetAnchorage().Truss.Element.Guid)).ToList();
			var shellEdgeConnections = plasticElementsBuilder.GetFakeEdgeConnections(plasticShellElement, plasticElements);
			var lineSupports = plasticSupportBuilder.GetLineSupports();
			var pointSupportsFake = plasticElementsBuilder.GetFakePointSupports(anchorageDictionary.GetAnchorages(relativeAnchorages.Select(x =>
				                                                          x.GetAnchorage().Truss.Element.Guid)).ToList(), shellElements, storey, elementsFullModelMode);
			var pointSupports = plasticSupportBuilder.GetPointSupports(pointSupportsFake);
			// Finds each distinct element linked through any edge of this shell; these elements
			// become neighbour shells in the small model.
			var relativeStoreyPlasticShellElements = plasticShellElement.GetEdges().SelectMany(x =>
				x.ConnectedTo.Select(y => y.Guid)).Distinct().ToList();
			foreach (var fakePlasticShellElement in plasticElementsBuilder.GetShells(relativeStoreyPlasticShellElements, shellElements.Count + 1))
			{
				// Each neighbour keeps only the edges connected to the storey of the shell under
				// test.
				fakePlasticShellElement.RemoveEdgesNotConnectedToStorey(unitOfWork.StoreyRepository.Get(plasticShellElement.GetShell().GetStorey().Guid));
				shellElements.Add(fakePlasticShellElement);
			}

			// No trusses are passed, so anchorages act through the fake point supports and not
			// through truss members.
			var newPlasticElements = new PlasticElements(solver, anchorageDictionary, shellElements, relativeAnchorages, new List<PlasticTruss>(),
				lineSupports, pointSupports);
			foreach (var plasticShell in newPlasticElements.GetShellElements().Where(x => x.OnlyUseEdgesConnectedToStorey == true))
			{
				// The list is copied with ToList before the loop because RemoveEdge changes the
				// edge collection being filtered.
				foreach (var edge in plasticShell.GetEdges().Where(x => x.ConnectedTo.All(y => y.Guid != plasticShellElement.GetShell().Element.Guid)).ToList())
				{
					plasticShell.RemoveEdge(edge);
				}

				// Each neighbour's limits come from the fake edge connections keyed by its element
				// guid, so that entry must exist for every neighbour kept.
				plasticShell.SetLimits(shellEdgeConnections[plasticShell.GetElementGuid()]);
			}

			var relativeObjective =
				newPlasticElements.SetLoadCombination(loadCombination, gammaSelfWeight, false);
			var maxPercentageUtilizationOfElementsRel = 100 - newPlasticElements.OptimizeElements(relativeObjective);

			return maxPercentageUtilizationOfElementsRel;
		}


		/// <summary>
		/// Finds why a shell has no equilibrium. It takes the load and moment for the combination
		/// plus self weight, moves them to the shell's local axes, and sums the edge capacities per
		/// direction. A local load component in one direction needs a non-zero capacity of the
		/// opposite sign.
		/// </summary>
		private void CheckShellCapacity(PlasticShellElement plasticShellElement, ILoadCombination loadCombination)
		{
			var shell = plasticShellElement.GetShell();
			var elementName = shell.Element.Name;
			// Only edges connected to another element can carry load, so free edges are left out
			// of the capacity sums.
			var edgesWPlasticLimits =
				plasticShellElement.GetEdges().Where(x => x.ConnectedTo.Any()).ToList();
			var shellQuaternion = plasticShellElement.GetShell().Element.Quaternion;
			var shellLeftVector = shellQuaternion.GetLeftVector();
			var shellUpVector = shellQuaternion.GetUpVector();
			var shellForwardVector = shellQuaternion.GetForwardVector();
			var forceOnElements = plasticShellElement.ForcesOnElement;
			var relevantLoadCombinationForceOnElements =
				forceOnElements.GetLoadCombinationForce(loadCombination.Guid ); //get forces in load combination
			var force = relevantLoadCombinationForceOnElements.Force
				.Add(plasticShellElement.GetDeadLoadForce()); //add self weight, so items are considered
			var moment = relevantLoadCombinationForceOnElements.Moment
				.Add(plasticShellElement.GetDeadLoadMoment()); //add self weight, so items are considered
			var wallCog = shell.Mark.Geometry.CenterOfGravity().TransformLocalToGlobal(shell.Element.Quaternion,
				shell.Element.Placement); //to find moment of forces
			// Adds the moment of the total force about the origin, taken at the wall's centre of
			// gravity, to the applied moment before it is moved to local axes.
			var eccentricityMoment = force.DeepCopy().CrossProduct(wallCog);
			var newMoment = ((Point2D)moment.DeepCopy().Add(eccentricityMoment).Round(6).DeepCopy()).Rotate(shell
					.Element.Quaternion.DeepCopy().Inverse()) // rotates back to local
				.Round(6);
			// Rounding to three decimals turns tiny components into zero, so a component with
			// magnitude under 0.0005 is never reported.
			var fxLocalNotUsedCapacity = force.DotProduct(shellLeftVector).Round(3);
			var fyLocalNotUsedCapacity = force.DotProduct(shellUpVector).Round(3);
			var fzLocalNotUsedCapacity = force.DotProduct(shellForwardVector).Round(3);
			var mzLocalNotUsedCapacity = newMoment.Z.Round(3);
			// Only the three translations and the rotation about local z are added up below; the x
			// and y rotation limits stay zero and are not checked.
			var restingPlasticLimits = new PlasticLimits
			                           {
				                           MovingLocalX = new PlasticLimit(0, 0),
				                           MovingLocalY = new PlasticLimit(0, 0),
				                           MovingLocalZ = new PlasticLimit(0, 0),
				                           RotationLocalX = new PlasticLimit(0, 0),
				                           RotationLocalY = new PlasticLimit(0, 0),
				                           RotationLocalZ = new PlasticLimit(0, 0)
			                           };
			foreach (var edge in edgesWPlasticLimits)
			{
				var edgePlasticLimit = edge.EdgeConnection.PlasticLimits.GetLimit(edge.EdgeConnection.Stiffnesses);
				// Each edge limit is rotated from the edge's own axes into global axes and then
				// into the shell's local axes, so all edges add up in one frame.
				var edgeRelToMember = edgePlasticLimit.DeepCopy().Rotate(edge.GetQuaternion())
					.DeepCopy().Rotate(shellQuaternion.DeepCopy().Inverse());
				restingPlasticLimits.MovingLocalX.Negative = restingPlasticLimits.MovingLocalX.Negative +
				                                             edgeRelToMember.MovingLocalX.Negative;
				restingPlasticLimits.MovingLocalX.Positive = restingPlasticLimits.MovingLocalX.Positive +
				                                             edgeRelToMember.MovingLocalX.Positive;
				restingPlasticLimits.MovingLocalY.Negative = restingPlasticLimits.MovingLocalY.Negative +
				                                             edgeRelToMember.MovingLocalY.Negative;
				restingPlasticLimits.MovingLocalY.Positive = restingPlasticLimits.MovingLocalY.Positive +
				                                             edgeRelToMember.MovingLocalY.Positive;
				restingPlasticLimits.MovingLocalZ.Negative = restingPlasticLimits.MovingLocalZ.Negative +
				                                             edgeRelToMember.MovingLocalZ.Negative;
				restingPlasticLimits.MovingLocalZ.Positive = restingPlasticLimits.MovingLocalZ.Positive +
				                                             edgeRelToMember.MovingLocalZ.Positive;
				var rotationCapacity =
					GetRotationCapacity(edge, wallCog, plasticShellElement, edgePlasticLimit); //Calculate rotational capacity
				restingPlasticLimits.RotationLocalZ.Negative = restingPlasticLimits.RotationLocalZ.Negative +
				                                               rotationCapacity.Negative;
				restingPlasticLimits.RotationLocalZ.Positive = restingPlasticLimits.RotationLocalZ.Positive +
				                                               rotationCapacity.Positive;
			}


			// A negative load has to be resisted by positive capacity, and a positive load by
			// negative capacity; for example, fx = -2.5 with MovingLocalX.Positive = 0 is
			// reported.
			switch (fxLocalNotUsedCapacity)
			{
				case < 0 when restingPlasticLimits.MovingLocalX.Positive == 0 :
					notInEquilibrium.AppendLine($@"{
						elementName} cannot obtain load applied in its negative x-direction.");
					break;
				case > 0 when restingPlasticLimits.MovingLocalX.Negative == 0 :
					notInEquilibrium.AppendLine(elementName + " cannot obtain load applied in its positive x-direction.");
					break;
			}

			switch (fyLocalNotUsedCapacity)
			{
				case < 0 when restingPlasticLimits.MovingLocalY.Positive == 0 :
					notInEquilibrium.AppendLine($@"{
						elementName} cannot obtain load applied in its negative y-direction.");
					break;
				case > 0 when restingPlasticLimits.MovingLocalY.Negative == 0 :
					notInEquilibrium.AppendLine(elementName + " cannot obtain load applied in its positive y-direction.");
					break;
			}

			switch (fzLocalNotUsedCapacity)
			{
				case < 0 when restingPlasticLimits.MovingLocalZ.Positive == 0 :
					notInEquilibrium.AppendLine($@"{
						elementName} cannot obtain load applied in its negative z-direction.");
					break;
				case > 0 when restingPlasticLimits.MovingLocalZ.Negative == 0 :
					notInEquilibrium.AppendLine(elementName + " cannot obtain load applied in its positive z-direction.");
					break;
			}

			bool yDirRotation;
			// Rotation about z counts as possible when x or y capacity exists in both directions;
			// otherwise only when fx + fy is not zero. For example, fx = 1 and fy = -1 give false.
			if (restingPlasticLimits.MovingLocalX.Negative > 0 && restingPlasticLimits.MovingLocalX.Positive > 0 ||
			    restingPlasticLimits.MovingLocalY.Negative > 0 && restingPlasticLimits.MovingLocalY.Positive > 0)
			{
				yDirRotation = true;
			}
			else
			{
				yDirRotation = fxLocalNotUsedCapacity + fyLocalNotUsedCapacity != 0;
			}

			// A moment is reported when the opposing rotational capacity is zero, or when
			// yDirRotation is false, even if rotational capacity exists.
			switch (mzLocalNotUsedCapacity)
			{
				case < 0 when restingPlasticLimits.RotationLocalZ.Positive == 0 || !yDirRotation :
					notInEquilibrium.AppendLine($@"{
						elementName} cannot obtain moment applied clockwise to its z-axis.");
					break;
				case > 0 when restingPlasticLimits.RotationLocalZ.Negative == 0 || !yDirRotation :
					notInEquilibrium.AppendLine($@"{
						elementName} cannot obtain load applied counterclockwise to its z-axis.");
					break;
			}
		}

		/// <summary>
		/// Turns one edge's translational limits into rotational capacity about the wall's centre
		/// of gravity. The local x limits count once, with the sign set by which way the edge runs
		/// around the centre. The local y limits count once at each end point, so for example y
		/// limits of 10 and 20 with both ends positive give 20 and 40.
		/// </summary>
		private IPlasticLimit GetRotationCapacity(PlasticEdge plasticEdge, Point3D wallCenterOfGravity,
			PlasticShellElement plasticShellElement, IPlasticLimits edgePlasticLimit)
		{
			var rotationalPlasticLimit = new PlasticLimit(0, 0);
			var wallPlane = plasticShellElement.GetShell().Element.GetPlane().NormalVector3D;
			var line = plasticEdge.Get3DLineSegment();
			var cw = ClockWiseCheck(wallCenterOfGravity, line, wallPlane);
			// A negative orientation swaps the negative and positive limits; a zero result, with
			// the centre on the edge line, adds nothing.
			switch (cw)
			{
				case > 0 :
				{
					rotationalPlasticLimit.Negative += edgePlasticLimit.MovingLocalX.Negative;
					rotationalPlasticLimit.Positive += edgePlasticLimit.MovingLocalX.Positive;
					break;
				}
				case < 0 :
				{
					rotationalPlasticLimit.Negative += edgePlasticLimit.MovingLocalX.Positive;
					rotationalPlasticLimit.Positive += edgePlasticLimit.MovingLocalX.Negative;
					break;
				}
			}

			var perpendicularVector = line.Get3DLine().PerpendicularVectorFromPointToLine(wallCenterOfGravity);
			// When the centre of gravity lies on the edge line there is no lever arm, so no
			// rotational capacity is returned, and the x contribution added above is dropped too.
			if (((Point2D)perpendicularVector).IsZero())
			{
				return new PlasticLimit(0, 0);
			}

			// A short segment from the first end point, shifted by the perpendicular vector, whose
			// orientation around the centre sets the sign of the y contribution at that end.
			var point1Line = LineSegment3D.NewLineSegment().Point1(line.Point1).Point2(line.Point1.DeepCopy().Subtract(perpendicularVector));
			var cwP1 = ClockWiseCheck(wallCenterOfGravity, point1Line, wallPlane);
			switch (cwP1)
			{
				case > 0 :
				{
					rotationalPlasticLimit.Negative += edgePlasticLimit.MovingLocalY.Negative;
					rotationalPlasticLimit.Positive += edgePlasticLimit.MovingLocalY.Positive;
					break;
				}
				case < 0 :
				{
					rotationalPlasticLimit.Negative += edgePlasticLimit.MovingLocalY.Positive;
					rotationalPlasticLimit.Positive += edgePlasticLimit.MovingLocalY.Negative;
					break;
				}
			}

			// The same test at the second end point, so the y limits can be added a second time.
			var point2Line = LineSegment3D.NewLineSegment().Point1(line.Point2).Point2(line.Point2.DeepCopy().Subtract(perpendicularVector));
			var cwP2 = ClockWiseCheck(wallCenterOfGravity, point2Line, wallPlane);
			switch (cwP2)
			{
				case > 0 :
				{
					rotationalPlasticLimit.Negative += edgePlasticLimit.MovingLocalY.Negative;
					rotationalPlasticLimit.Positive += edgePlasticLimit.MovingLocalY.Positive;
					break;
				}
				case < 0 :
				{
					rotationalPlasticLimit.Negative += edgePlasticLimit.MovingLocalY.Positive;
					rotationalPlasticLimit.Positive += edgePlasticLimit.MovingLocalY.Negative;
					break;
				}
			}

			return rotationalPlasticLimit;
		}

		/// <summary>
		/// Returns the signed area term of the triangle from the centre of gravity to both segment
		/// points, projected on the shell normal. A positive value means the segment runs
		/// counterclockwise about the normal and zero means the points are collinear; negating both
		/// vectors leaves the sign unchanged.
		/// </summary>
		private static double ClockWiseCheck(Point3D wallCenterOfGravity, LineSegment3D lineSegment, Point3D shellNormal)
		{
			var localLine = new Point3D(wallCenterOfGravity, lineSegment.Point1);
			var localLineNext = new Point3D(wallCenterOfGravity, lineSegment.Point2);
			var globalNormal = localLine.CrossProduct(localLineNext);
			var direction = globalNormal.DotProduct(shellNormal);
			return direction;
		}
	}
}
