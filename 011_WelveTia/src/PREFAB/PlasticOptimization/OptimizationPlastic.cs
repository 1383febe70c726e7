/*
 * Runs the plastic optimization on a background thread and reports the outcome through progress
 * and message dialogs. Optimize will not start without FEM results; in that case it writes an
 * explanation instead. Otherwise it adds a progress estimation and starts a worker. The worker
 * stops early when any bar is not tied to a rebar truss element. If the bars pass, it exports
 * dispersed shell elements, clears the old dimension, bar, point-support and bar-shell results,
 * flags every load combination as solved, runs the model optimizer and warns about combinations
 * out of equilibrium. Each dialog path appends text to a progress dialog, finishes all estimations
 * and sets the cancel text to OK.
 */
using Common.Extensions;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.PlasticOptimization;
using Domain.Models.Dimension;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Dialog;
using PREFAB.PlasticOptimization.OptimizationModes;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Common.Language.Mechanics;
using Domain.Services.StruXML;
using System;

namespace PREFAB.PlasticOptimization
{
    public class OptimizationPlastic
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IOptimizeModel optimizeModel;
        private readonly IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress;
        private readonly IStruXMLExport struXMLExport;
        /// <summary>
        /// Set by Optimize to the worker that runs Optimization; it is started here but not joined.
        /// </summary>
        private Thread optimizationThread = null;
        /// <summary>
        /// Supplies the ids of load combinations that are out of equilibrium once the optimizer has
        /// run.
        /// </summary>
        private readonly Equilibrium equilibrium;

        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public OptimizationPlastic(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IOptimizeModel optimizeModel, IPlasticDialogOptimizationProgress plasticDialogOptimizationProgress, IStruXMLExport struXMLExport, Equilibrium equilibrium)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.optimizeModel = optimizeModel;
            this.plasticDialogOptimizationProgress = plasticDialogOptimizationProgress;
            this.struXMLExport = struXMLExport;
            this.equilibrium = equilibrium;
        }

        /// <summary>
        /// Returns as soon as the worker starts, so results, combination flags and dialogs change
        /// later on that thread, not before this call returns.
        /// </summary>
        public void Optimize()
        {

            // With no FEM result there is nothing to optimize, so only the explanatory message is
            // written and no thread is started.
            if (!unitOfWork.FEMResultRepository.GetAll().Any())
            {
                AddMessage();
                return;
            }

            // The estimation is added before the thread starts, so it exists before the worker can
            // call FinishProgress.
            plasticDialogOptimizationProgress.AddProgressEstimation();
            optimizationThread = new Thread(Optimization);
            optimizationThread.Start();

        }
        /// <summary>
        /// Worker thread body. Any exception is reported in the progress dialog, which is then
        /// finished.
        /// </summary>
        private void Optimization()
        {
            try
            {
                // A bar with no matching rebar truss stops the run before anything is cleared, so
                // the earlier results stay in the repositories.
                if (ErrorAnchorage())
                {
                    ErrorAnchorageDialog();
                    return;
                }
                struXMLExport.DispersedShellElement();

                // Old results are removed before the optimizer runs, so new results are not mixed
                // with those from a previous run.
                unitOfWork.DimensionResultRepository.RemoveAll();
                unitOfWork.BarResultRepository.RemoveAll();
                unitOfWork.PointSupportResultRepository.RemoveAll();
                unitOfWork.BarShellResultRepository.RemoveAll();
                // Every load combination starts flagged as solved; CheckEquilibrium reads this
                // flag to decide whether to check at all.
                SetSolutionToFound();
                optimizeModel.Optimize();
                CheckEquilibrium();

                plasticDialogOptimizationProgress.FinishProgress();

            }
            catch (Exception exception)
            {
                // Polls until a progress dialog is returned, appends the exception text, then ends
                // every estimation so the user can close it with OK.
                var dialog = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
                while (dialog == null)
                {
                    dialog = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
                }

                dialog.MessageStringBuilder
                    .AppendLine()
                    .AppendLine()
                    .AppendLine(exception.Message);

                dialog.TimeEstimation.FinishAllEstimations();
                dialog.CancelText = "OK";
            }
        }

        private void CheckEquilibrium()
        {
            // When no combination returned by GetAllCalculatedInFemDesign has the plastic-solution
            // flag set, no warning is produced.
            if (unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().All(x => !x.IsPlasticSolutionFound))
                return;

            // Each id is looked up and gets one line: the load combination label, the quoted
            // combination name, the not-in-equilibrium text and an exclamation mark.
            var list = equilibrium.All();

            if (!list.Any())
                return;
            var stringBuilder=new StringBuilder();
            foreach (var id in list)
            {
                var combination=unitOfWork.LoadCombinationRepository.Get(id);
                stringBuilder.AppendLine(mechanicsLanguage.LoadCombination + " \"" +combination.Name + "\" " + plasticOptimizationLanguage.NotInEquilibrium + "!");
            }

            if (0 >= stringBuilder.Length)
                return;

            // Shown as a warning log through the thread-safe UI call, because this runs on the
            // worker thread.
            var messageLogBoxDialogViewModel = new MessageLogBoxDialogViewModel { Icon = Common.Enum.InformationTypeEnum.Warning };
            messageLogBoxDialogViewModel.MessageStringBuilder.Append(stringBuilder.ToString());
            IoC.UI.ShowMessageLogThreadSafe(messageLogBoxDialogViewModel);
        }
        
        /// <summary>
        /// Sets the flag on every combination from GetAll, not only on those that CheckEquilibrium
        /// reads.
        /// </summary>
        private void SetSolutionToFound()
        {
            var combinations=unitOfWork.LoadCombinationRepository.GetAll();
            foreach (var combination in combinations)
            {
                combination.IsPlasticSolutionFound = true;
            }
        }

        /// <summary>
        /// Explains why optimization did not start. It writes the no-results text and adds a
        /// missing-edge-connection note when none of the slab, panel, internal-panel or
        /// fictitious-shell geometries has an edge connection, which includes having no geometry at
        /// all.
        /// </summary>
        private void AddMessage()
        {
            var dialog = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            while (dialog == null)
            {
                dialog = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            }

            dialog.MessageStringBuilder
                .AppendLine()
                .AppendLine()
                .AppendLine(plasticOptimizationLanguage.NoResults);

            var geometries = unitOfWork.SlabRepository.GetAll().Select(x => x.Geometry).ToList();
            foreach (var panel in unitOfWork.PanelRepository.GetAll())
            {
                geometries.Add(panel.Geometry);
                geometries.AddRange(panel.InternalPanels.Select(x => x.Geometry));
            }
            geometries.AddRange(unitOfWork.FictitiousShellRepository.GetAll().Select(x => x.Geometry));
            if (!geometries.Any(geometry => geometry.HasEdgeConnection()))
            {
                dialog.MessageStringBuilder.AppendLine(plasticOptimizationLanguage.MissingEdgeConnectionsError);
            }

            // Finishing all estimations and setting the cancel text lets the user close the dialog
            // with OK.
            dialog.TimeEstimation.FinishAllEstimations();
            dialog.CancelText = "OK";
        }

        private void ErrorAnchorageDialog()
        {
            var dialog = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            while (dialog == null)
            {
                dialog = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            }

            dialog.MessageStringBuilder
                .AppendLine()
                .AppendLine()
                .AppendLine("Error anchorages");

            // Lists each offending bar by name under the heading; ErrorAnchorages is evaluated
            // again here after ErrorAnchorage.
            foreach (var errorAnchorage in ErrorAnchorages())
            {
                dialog.MessageStringBuilder.AppendLine(errorAnchorage.Name);
            }

            dialog.TimeEstimation.FinishAllEstimations();
            dialog.CancelText = "OK";
        }

        private bool ErrorAnchorage()
        {
            return ErrorAnchorages().Any();
        }
        /// <summary>
        /// Returns every bar whose Guid matches no Truss.Mark.Guid among the rebar truss elements.
        /// With no bars the list is empty and optimization goes ahead. The truss list is built
        /// once, so it is not queried again for each bar.
        /// </summary>
        private IEnumerable<IElementMark> ErrorAnchorages()
        {
            var voids = new List<IElementMark>();
            var anchorages = elementJoinedMarkService.GetRebarTrussElements().ToList();

            foreach (var element in unitOfWork.BarRepository.GetAll())
            {
                if (anchorages.Any(x => x.Truss.Mark.Guid == element.Guid))
                    continue;


                voids.Add(element);
            }

            return voids;
        }
    }
}
