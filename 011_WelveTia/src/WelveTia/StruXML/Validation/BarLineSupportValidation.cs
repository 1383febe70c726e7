/*
 * Checks every bar element against every line support and fails when any bar touches one. Ordinary
 * bars match when their 3D segment intersects the support segment, while rebar anchorages match
 * only when one of their end points is an end point of the support. IsValid collects the guids of
 * matching supports for each bar guid. AppendToDialog then writes one line per bar with matches to
 * the ImportFile progress dialog and the logger and returns false, or returns true when nothing
 * matched.
 */
using Common.Interfaces;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelveTia.StruXML.Validation {
    public class BarLineSupportValidation : IValidation {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public BarLineSupportValidation(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService) {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public bool IsValid() {
            var barIntersectsWithLineSupports = new Dictionary<Guid, List<Guid>>();
            // Supports are materialised once, because every bar iterates the whole list.
            var lineSupports = unitOfWork.LineSupportRepository.GetAll().ToList();

            foreach(var barDefinition in elementJoinedMarkService.GetAllBarElements()) {
                var barLineSegment3D = barDefinition.GetBarLineSegment3D();
                var lineSupportGuids = new List<Guid>();

                // Every bar gets an entry even when it has no matches, and the list is filled
                // after adding because the dictionary holds the same list reference.
                // Dictionary.Add throws if two bars share an element guid.
                barIntersectsWithLineSupports.Add(barDefinition.Element.Guid, lineSupportGuids);

                // For non-anchorage bars, any crossing within the default tolerance counts, and
                // continue skips the anchorage rule below.
                if (barDefinition.Mark.Type != Domain.DataTransferObject.Enums.ElementType.RebarAnchorage) {
                    foreach (var lineSupport in lineSupports) {
                        if (lineSupport.Get3DLineSegment().IsIntersecting(barLineSegment3D).ToleranceDefault()) {
                            lineSupportGuids.Add(lineSupport.Guid);
                        }
                    }

                    continue;
                }

                // For anchorage bars, the else records a support once even if both bar ends lie on
                // its end points.
                foreach (var lineSupport in lineSupports) {
                    if (lineSupport.Get3DLineSegment().IsEndPoint(barLineSegment3D.Point1).ToleranceDefault()) {
                        lineSupportGuids.Add(lineSupport.Guid);
                    } else if (lineSupport.Get3DLineSegment().IsEndPoint(barLineSegment3D.Point2).ToleranceDefault()) {
                        lineSupportGuids.Add(lineSupport.Guid);
                    }
                }
            }

            return AppendToDialog(barIntersectsWithLineSupports);
        }

        private bool AppendToDialog(Dictionary<Guid,List<Guid>> bars) {
            var stringBuilder = new StringBuilder();

            foreach(var barWithLineSupports in bars) {
                // Bars with empty lists are skipped, so the message stays empty when no bar
                // matched.
                if(barWithLineSupports.Value.Any()) {
                    var barName = barWithLineSupports.Key;
                    var lineSupportsInBar = unitOfWork.LineSupportRepository.Get(barWithLineSupports.Value).Select(x => x.Name);
                    // Names are looked up again from the repositories. For example, bar B1 with
                    // supports L1 and L2 gives "Bar B1 is intersecting with line supports: L1,
                    // L2".
                    stringBuilder.AppendLine($"Bar {unitOfWork.ElementRepository.Get(barName).Name} is intersecting with line supports: {string.Join(", ", lineSupportsInBar.ToArray())}");
                }
            }

            var errorMessage = stringBuilder.ToString();

            // An empty message means validation passes without touching the dialog or the log.
            if(string.IsNullOrEmpty(errorMessage)) {
                return true;
            }

            GetDialog().MessageStringBuilder.AppendLine(errorMessage);
            IoC.Logger.Error(errorMessage);

            return false;
        }


        /// <summary>
        /// Uses the same ImportFile key and 1000 argument as ModelValidation, so both append to the
        /// same dialog message.
        /// </summary>
        private DialogProgressBoxViewModel GetDialog() {
            return IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
        }
    }
}
