/*
 * Builds a force and a moment for every element and every load case by summing the point, line and
 * surface loads assigned to that element. GetLoadCaseForces first runs AssignedToSupport, which
 * only logs and shows a warning when point or line loads are assigned to a point or line support.
 * It then walks the elements, setting currentElementGuid for each one, and GetForcesOnElement
 * reads that field to choose its loads. All moments are taken about origo, so every element and
 * load case refers to one shared point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.PlasticOptimizationModeling;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;
using PREFAB.PlasticOptimization.Utilization.Forces;

namespace PREFAB.PlasticOptimization.Services.Loads
{
    public class ForceOnElementBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly PlasticOptimizationModelingLanguage plasticOptimizationModelingLanguage = new PlasticOptimizationModelingLanguage();
        /// <summary>
        /// This is the reference point for every moment, and one instance is shared by all loads,
        /// elements and load cases.
        /// </summary>
        private readonly Point3D origo = new Point3D();
        /// <summary>
        /// GetLoadCaseForces sets this before each call to GetForcesOnElement, which has no
        /// parameter and reads the element from here, so the two steps must keep that order.
        /// </summary>
        private Guid currentElementGuid;
        
        public ForceOnElementBuilder(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Dictionary<Guid, LoadCombinationForce3D> GetLoadCaseForces()
        {
            var ret = new Dictionary<Guid, LoadCombinationForce3D>();

            AssignedToSupport();

            var elements = unitOfWork.ElementRepository.GetAll();

            foreach (var element in elements)
            {
                currentElementGuid = element.Guid;
                // ret.Add throws ArgumentException if the repository yields two elements with the
                // same Guid.
                ret.Add(currentElementGuid, GetForcesOnElement());
            }

            return ret;
        }

        private LoadCombinationForce3D GetForcesOnElement()
        {
            var force = new LoadCombinationForce3D(unitOfWork);

            // Point and line loads come from both their plain and their cover repositories, while
            // surface loads come from one repository only. All of them are read once and then
            // filtered by load case.
            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(currentElementGuid).ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(currentElementGuid));

            var lineLoads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(currentElementGuid).ToList();
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(currentElementGuid));

            var surfaceLoads = unitOfWork.SurfaceLoadRepository.GetLoadsAssignedToElement(currentElementGuid).ToList();

            // Every load case gets an entry, even one with no loads on this element, and such an
            // entry holds the two untouched Point3D values.
            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                var resultantForce = new Point3D();
                var resultantMoment = new Point3D();

                foreach (var load in lineLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    // Only force loads add to the resultant force; every load, a moment load too,
                    // adds to the moment.
                    if (load.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                    {
                        resultantForce.Add(load.GetResultantVector());
                    }
                    resultantMoment.Add(load.GetMomentAroundPoint(origo));
                }
                foreach (var load in pointLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (load.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                    {
                        // A point load's force is its Direction scaled by its Value, computed on a
                        // DeepCopy of Direction rather than on the load's own Direction.
                        resultantForce.Add(load.Direction.DeepCopy().Scale(load.Value));
                    }
                    resultantMoment.Add(load.GetMomentAroundPoint(origo));
                }
                foreach (var load in surfaceLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (load.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                    {
                        resultantForce.Add(load.GetResultantVector());
                    }
                    resultantMoment.Add(load.GetMomentAroundPoint(origo));
                }
                
                force.AddForce(new LoadCaseForce3D(new Forces3D(resultantForce, resultantMoment), loadCase.Guid));
            }

            return force;
        }

        private void AssignedToSupport()
        {
            // Gathers the Guids of all point and line supports, so any load found under one of
            // these Guids is a load assigned to a support.
            var supports = unitOfWork.PointSupportRepository.GetAll().Select(x => x.Guid).ToList();
            supports.AddRange(unitOfWork.LineSupportRepository.GetAll().Select(x => x.Guid).ToList());

            var pointLoadsOnInvalidName = new List<IPointLoad>();
            var lineLoadsOnInvalidName = new List<ILineLoad3D>();
            foreach (var guid in supports)
            {
                // Only the plain point and line repositories are checked here, so cover loads and
                // surface loads on supports are not reported.
                pointLoadsOnInvalidName.AddRange(unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(guid));
                lineLoadsOnInvalidName.AddRange(unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(guid));
            }

            if (pointLoadsOnInvalidName.Any())
            {
                // The Any() check guards this call, since First() throws on an empty list. The
                // full list builds the table that goes to the log, while the dialog shows only
                // fixed language text.
                string str = pointLoadsOnInvalidName.First().GetStringTable(pointLoadsOnInvalidName);
                IoC.Logger.Warn($"The following point loads is assigned to supports:\r\n{str}");
                var dialog = new MessageLogBoxDialogViewModel {
                    Title = plasticOptimizationModelingLanguage.PointLoadsOnSupportTitle,
                    Icon = Common.Enum.InformationTypeEnum.Warning
                };
                dialog.MessageStringBuilder.Append(plasticOptimizationModelingLanguage.PointLoadAssignedToSupport);
                IoC.UI.ShowMessageLogThreadSafe(dialog);
            }
            if (lineLoadsOnInvalidName.Any())
            {
                string str = lineLoadsOnInvalidName.First().GetStringTable(lineLoadsOnInvalidName);
                IoC.Logger.Warn($"The following line loads is assigned to supports:\r\n{str}");
                var dialog = new MessageLogBoxDialogViewModel {
                    Title = plasticOptimizationModelingLanguage.LineLoadsOnSupportTitle,
                    Icon = Common.Enum.InformationTypeEnum.Warning
                };
                dialog.MessageStringBuilder.Append(plasticOptimizationModelingLanguage.LineLoadAssignedToSupport);
                IoC.UI.ShowMessageLogThreadSafe(dialog);
            }
        }
    }
}
