/*
 * Splits each surface load not yet tied to an element into pieces, one per overlap with a shell
 * element on the load's plane, and stores those pieces in place of the load. Assign times
 * AssignSurfaceLoadsToElements, which reads and rewrites the shared SurfaceLoadRepository, then
 * reports and deletes loads that could not be fully covered. A load counts as assigned only when
 * element overlaps use up its whole area; otherwise none of its pieces are kept.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.LoadErrors;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System.Collections.Generic;
using System.Diagnostics;

namespace PREFAB.Services.Loads.Assign
{  
    public class AssignSurfaceLoads
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public AssignSurfaceLoads(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void Assign()
        {
            Stopwatch s = Stopwatch.StartNew();
            List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D> surfaceLoadsToRemove = AssignSurfaceLoadsToElements();
            s.Stop();
            IoC.Logger.Info($"Surface loads assign time {s.ElapsedMilliseconds} milliseconds");

            // A non-empty list means some loads hit no element or were only partly covered; they
            // are logged, shown to the user in a dialog and deleted.
            if (surfaceLoadsToRemove.Any())
            {
                IoC.Logger.Error($"The following surface loads could not be assigned to elements:\r\n{surfaceLoadsToRemove.GetStringMessage()}");
                OnMultipleElementsErrorMessage();
                unitOfWork.SurfaceLoadRepository.RemoveRange(surfaceLoadsToRemove);
            }

            // This runs after the new segments are added, so it removes only loads still
            // unassigned; the refresh follows all additions and removals.
            unitOfWork.SurfaceLoadRepository.RemoveRange(unitOfWork.SurfaceLoadRepository.GetAllLoadsNotAssignedToElement());
            unitOfWork.SurfaceLoadRepository.RefreshPerformanceDictionary();
        }

        private List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D> AssignSurfaceLoadsToElements()
        {
            var surfaceLoadsThatCouldNotBeAssigned = new List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D>();

            List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D> newSurfaceLoads = new List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D>();

            // ToList takes a snapshot because the loop removes assigned loads from this same
            // repository.
            foreach (Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D surfaceLoad in unitOfWork.SurfaceLoadRepository.GetAllLoadsNotAssignedToElement().ToList())
            {
                var surfaceLoadSegments = new List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D>();

                // Each element's mark geometry is moved from the element's system into the load
                // plane's system, with a zero origin, so it can be compared with the load's global
                // geometry.
                var intersectingElements = elementJoinedMarkService.GetShellElements()
                    .Where(x => x.IsOnPlane(surfaceLoad.GetPlane()))
                    .Where(x => x.Mark.Geometry
                        .DeepCopy()
                        .TransformToOtherLocalSystem(x.Element.Quaternion, x.Element.Placement,
                            surfaceLoad.GetPlane().GetQuaternion(), new Common.Geometry.Point3D(0d, 0d, 0d))
                        .IsOverlapping(surfaceLoad.GetGlobalGeometry())).ToList();
                if (!intersectingElements.Any())
                {
                    surfaceLoadsThatCouldNotBeAssigned.Add(surfaceLoad);
                    continue;
                }

                // Holds the parts of the load not yet covered by any element; it starts as the
                // whole load and shrinks as segments are cut out.
                var newLoadElementSegments = new List<Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D>
                {
                    surfaceLoad
                };

                foreach (var intersectingElement in intersectingElements)
                {
                    // With no geometry the loop stops at once, the uncovered list still holds the
                    // whole load, and the load is reported as unassignable.
                    if (surfaceLoad.Geometry == null) break;

                    // Each uncovered part is intersected with the element's mark in the plane
                    // system, then each piece is moved back into the load's own system, its
                    // quaternion and placement.
                    var geometryToIntersect = newLoadElementSegments
                        .SelectMany(x => x.GetGlobalGeometry()
                            .Intersection(intersectingElement.Mark.Geometry
                                .DeepCopy()
                                .TransformToOtherLocalSystem(intersectingElement.Element.Quaternion,
                                    intersectingElement.Element.Placement,
                                    surfaceLoad.GetPlane().GetQuaternion(), new Common.Geometry.Point3D(0d, 0d, 0d))))
                        .Select(x => x.TransformToOtherLocalSystem(
                            surfaceLoad.GetPlane().GetQuaternion(), new Common.Geometry.Point3D(0d, 0d, 0d),
                            surfaceLoad.Quaternion, surfaceLoad.Placement)).ToList();

                    // For example, one element and one piece means the segment is the whole load,
                    // so it keeps the original Guid; any other count gives each segment a new
                    // Guid.
                    bool isSingleIntersection = intersectingElements.Count == 1 && geometryToIntersect.Count == 1;

                    foreach (var intersectingGeometry in geometryToIntersect)
                    {
                        Domain.Models.Dimension.Loads.SurfaceLoad.ISurfaceLoad3D newSurfaceLoad = surfaceLoad.DeepCopy();
                        newSurfaceLoad.Guid = isSingleIntersection
                            ? newSurfaceLoad.Guid
                            : System.Guid.NewGuid();
                        newSurfaceLoad.Geometry = intersectingGeometry;
                        newSurfaceLoad.AssignedToElementGuid = intersectingElement.Element.Guid;
                        surfaceLoadSegments.Add(newSurfaceLoad);

                        // Cutting each segment out of the uncovered parts means an area shared by
                        // two elements goes only to the first one listed.
                        newLoadElementSegments =
                            newLoadElementSegments.SelectMany(x => x.Subtract(newSurfaceLoad)).ToList();
                    }
                }

                // Leftover parts mean the elements did not cover the whole load; its segments are
                // dropped and the original stays for Assign to delete.
                if (newLoadElementSegments.Any())
                {
                    surfaceLoadsThatCouldNotBeAssigned.Add(surfaceLoad);
                    continue;
                }

                // The original is removed here, but the segments are added in one batch after the
                // loop.
                unitOfWork.SurfaceLoadRepository.Remove(surfaceLoad);
                newSurfaceLoads.AddRange(surfaceLoadSegments);
            }

            unitOfWork.SurfaceLoadRepository.AddRange(newSurfaceLoads);
            return surfaceLoadsThatCouldNotBeAssigned;
        }

        private static void OnMultipleElementsErrorMessage()
        {
            var loadErrors = new LoadErrorsLanguage();

            var messageLogBox = new MessageLogBoxDialogViewModel
            {
                Title = loadErrors.SurfaceLoadError,
                Icon = Common.Enum.InformationTypeEnum.Error,
            };

            messageLogBox.MessageStringBuilder.Append(loadErrors.SurfaceLoadNotAssignable);

            IoC.UI.ShowMessageLogThreadSafe(messageLogBox);
        }
    }
}
