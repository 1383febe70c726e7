/*
 * Goes through the point loads not yet attached to an element and lets IsLoadOnMultipleElements
 * attach each one to an element that contains its placement. A load is removed when it lands on
 * two or more elements and at least one of them is not a beam. Removed loads are logged and one
 * error dialog is shown. Afterwards every load still unassigned is removed and the repository's
 * performance dictionary is refreshed.
 */
namespace PREFAB.Services.Loads.Assign
{
    using Common.InversionOfControl.Base;
    using Common;
    using Common.ExtensionMethods;
    using Common.ViewModels.Dialogs.MessageLogBox;
    using Domain.Language.LoadErrors;
    using Domain.Models.Dimension.Loads.PointLoad;
    using Domain.Models.Dimension.Mark;
    using Domain.Services.Element;
    using Domain.UnitOfWork;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Assign point loads to elements.
    /// </summary>
    public class AssignPointLoads
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public AssignPointLoads(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Assign All loads to elements.
        /// </summary>
        public void Assign()
        {
            var dialogProgressBarn = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);

            var stopWatch = Stopwatch.StartNew();
            var allElements = this.elementJoinedMarkService.GetAllElements().ToList();
            var loadsCollidingWithTwoOrMoreElements = new List<IPointLoad>();
            // Copied into a list, so removing loads from the repository inside the loop does not
            // change the sequence being indexed.
            var loadsWhichWereNotAdded = this.unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement().ToList();
            for (var index = 0; index < loadsWhichWereNotAdded.Count; index++)
            {
                dialogProgressBarn.TimeEstimation.StartIteration("AssignPointLoads");
                var load = loadsWhichWereNotAdded[index];
                // The check also sets AssignedToElementGuid as a side effect, so a load that is
                // kept is assigned here.
                if (IsLoadOnMultipleElements(load, allElements))
                {
                    loadsCollidingWithTwoOrMoreElements.Add(load);

                    // Remove the loads which collide with more than one element.
                    this.unitOfWork.PointLoadRepository.Remove(load);
                }
            }

            stopWatch.Stop();
            IoC.Logger.Info($"Point loads assign time {stopWatch.ElapsedMilliseconds} milliseconds");

            if (loadsCollidingWithTwoOrMoreElements.Any())
            {
                IoC.Logger.Error(
                    $"The following point loads could not be assigned to elements:\r\n" +
                    $"{loadsCollidingWithTwoOrMoreElements.GetStringMessage()}");

                loadsCollidingWithTwoOrMoreElements.GetStringMessage();
                OnMultipleElementsErrorMessage();
            }

            // Remove the loads which are not assigned anywhere, because they will add garbage bytes to the file.
            this.unitOfWork.PointLoadRepository.RemoveRange(this.unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement());
            this.unitOfWork.PointLoadRepository.RefreshPerformanceDictionary();
        }

        /// <summary>
        /// Each containing element overwrites AssignedToElementGuid, so the last match seen wins.
        /// The flag stays set once any match is not a beam, and the method returns true at the
        /// first match after that. For example, two beams give false, and the load stays on the
        /// second beam. A beam followed by a non-beam gives true at the second match.
        /// </summary>
        private static bool IsLoadOnMultipleElements(IPointLoad load, IEnumerable<IElementDefinition<IElementMark>> elements)
        {
            var index = 0;
            bool isATransverseBar = false;
            foreach (var element in elements)
            {
                if (!element.IsPointOnElement(load.Placement))
                {
                    continue;
                }

                load.AssignedToElementGuid = element.Element.Guid;
                if (element.Mark.Type != Domain.DataTransferObject.Enums.ElementType.Beam)
                {
                    isATransverseBar = true;
                }

                index++;
                if (1 < index && isATransverseBar)
                {
                    // If there is a collision with more than 1 element and it is not a transverse bar.
                    //   For example: overlapping hollow core loads.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Raised once for the whole batch of removed loads.
        /// </summary>
        private void OnMultipleElementsErrorMessage()
        {
            LoadErrorsLanguage loadErrorsLanguage = new LoadErrorsLanguage();
            MessageLogBoxDialogViewModel viewModel = new MessageLogBoxDialogViewModel
            {
                Title = loadErrorsLanguage.PointLoadError,
                Icon = Common.Enum.InformationTypeEnum.Error
            };

            viewModel.MessageStringBuilder.Append(loadErrorsLanguage.PointLoadOnMultipleElements);

            IoC.UI.ShowMessageLogThreadSafe(viewModel);
        }
    }
}
