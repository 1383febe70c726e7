/*
 * Turns anchorage trusses into PlasticTruss objects for the plastic optimization. For each
 * anchorage it builds per-load-combination plastic limits that allow only axial force along local
 * X, and computes the weight per length. It also collects point loads at both bar ends, grouped by
 * load case. After building, invalid anchorages are logged and shown to the user in a dialog, as
 * are any collected error ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Language.PlasticOptimizationModeling;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Bar;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization.Truss;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization.Services.Builder.Elements
{
    public class PlasticTrussBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IBarSectionService barSectionService;
        private readonly IMaterialService materialService;
        private readonly IAnchorageDesignValues anchorageDesignValues;
        private readonly PlasticOptimizationModelingLanguage plasticOptimizationModelingLanguage = new PlasticOptimizationModelingLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private LineSegment3D lineSegment;
        /// <summary>
        /// Reset at the start of each GetTrusses(IList) call and reported at its end.
        /// </summary>
        private List<string> errors;

        public PlasticTrussBuilder(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IBarSectionService barSectionService,
            IMaterialService materialService, IAnchorageDesignValues anchorageDesignValues)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.barSectionService = barSectionService;
            this.materialService = materialService;

            this.anchorageDesignValues = anchorageDesignValues;
        }

        /// <summary>
        /// Fetches the rebar truss elements, looks them up by truss element guid through
        /// AnchorageDictionary, and builds trusses from the anchorages returned.
        /// </summary>
        public List<PlasticTruss> GetTrusses()
        {
            var anchorages = elementJoinedMarkService.GetRebarTrussElements().ToList();

            var anchorageDictionary = new AnchorageDictionary(anchorages);
            var uniqueAnchorages = anchorageDictionary.GetAnchorages(anchorages.Select(x => x.Truss.Element.Guid)).ToList();
            return GetTrusses(uniqueAnchorages);
        }

        public List<PlasticTruss> GetTrusses(IList<IAnchorage> anchorages)
        {
            errors = new List<string>();
            var returnList = new List<PlasticTruss>();
            // ToDictionary throws if two anchorages share a truss element guid, so each truss may
            // appear only once in the input.
            var dictionary = anchorages.ToDictionary(x => x.Truss.Element.Guid, x => x);
            foreach(var anchorage in anchorages)
            {
                var plasticLimits = new TrussPlasticLimitTypeCollection();
                var truss = anchorage.Truss;
                lineSegment = anchorage.GetLineSegment3D();
                var crossSectionArea = barSectionService.GetMinimumSectionArea(truss.Mark);
                var density = materialService.GetDensity(truss.GetMaterial());
                // Cross-section area times density times gravity gives weight per unit length. In
                // SI units, e.g. 0.0005 m² × 7850 kg/m³ × 9.81 ≈ 38.5 N/m.
                var selfWeightNewton = crossSectionArea * density * 9.81;
                // One limit set is added per load combination type listed in the mark's tension
                // limits.
                foreach(var tensionLimit in truss.Mark.TensionLimit)
                {
                    var loadCombinationType = tensionLimit.LoadCombinationType;
                    double compressionLimit, tensionLimitValue;
                    // Trusses present in the lookup take design forces from the anchorage design
                    // values; others use the mark's own plastic limits for that combination, where
                    // First throws if the combination is missing.
                    if (!dictionary.ContainsKey(truss.Element.Guid))
                    {
                        compressionLimit = truss.Mark.CompressionLimit
                            .First(x => x.LoadCombinationType == loadCombinationType).PlasticLimit;
                        tensionLimitValue = truss.Mark.TensionLimit
                            .First(x => x.LoadCombinationType == loadCombinationType).PlasticLimit;
                    } else
                    {
                        compressionLimit = anchorageDesignValues.GetDesignCompressionForce(anchorage, loadCombinationType);
                        tensionLimitValue = anchorageDesignValues.GetDesignTensionForce(anchorage, loadCombinationType);
                    }
                    // An anchorage that is not valid for plastic optimization gets zero capacity
                    // both ways but is still added to the result.
                    if (!anchorage.IsAnchorageValidPlasticOptimization())
                    {
                        compressionLimit = 0;
                        tensionLimitValue = 0;
                    }
                    // Only axial movement along local X has capacity; the other five degrees of
                    // freedom have zero limits, so the truss carries axial force only.
                    var plasticLimit = new PlasticLimits
                    {
                        MovingLocalX = new PlasticLimit(compressionLimit, tensionLimitValue),
                        MovingLocalY = new PlasticLimit(0, 0),
                        MovingLocalZ = new PlasticLimit(0, 0),
                        RotationLocalX = new PlasticLimit(0, 0),
                        RotationLocalY = new PlasticLimit(0, 0),
                        RotationLocalZ = new PlasticLimit(0, 0)
                    };
                    plasticLimits.AddCollection(plasticLimit, loadCombinationType);
                }
                var plasticTruss = new PlasticTruss(truss, plasticLimits, selfWeightNewton, lineSegment);
                AssignLoadsToTruss(truss, plasticTruss, dictionary);
                returnList.Add(plasticTruss);
            }
            // Invalid anchorages are listed by element name under a heading, written to the log as
            // a warning and shown through a thread-safe message box.
            var invalidAnchorages = anchorages.Where(x => !x.IsAnchorageValidPlasticOptimization()).ToList();
            if (invalidAnchorages.Count > 0)
            {
                var builder = new StringBuilder(plasticOptimizationModelingLanguage.TrussErrorTension + ":");
                builder.AppendLine();
                foreach (var anchorage in invalidAnchorages)
                {
                    builder.AppendLine(anchorage.Truss.Element.Name);
                }
                IoC.Logger.Warn(builder.ToString());
                var vm = new MessageBoxDialogViewModel();
                vm.Title = plasticOptimizationModelingLanguage.TrussErrorTensionTitle;
                vm.CancelText = defaultLanguage.Ok.UppercaseFirst();
                vm.MessageStringBuilder.Append(builder);
                IoC.UI.ShowMessageThreadSafe(vm);
            }
            if (errors.Count > 0)
            {
                // Ids are appended after the heading, each prefixed with a comma and a space.
                var builder = new StringBuilder(plasticOptimizationModelingLanguage.TrussNotConnectedToShell + ":");
                foreach (var id in errors)
                {
                    builder.Append(", " + id);
                }
                IoC.Logger.Warn(builder.ToString());
                var vm = new MessageBoxDialogViewModel();
                vm.Title = plasticOptimizationModelingLanguage.TrussNotConnectedTitle;
                vm.CancelText = defaultLanguage.Ok.UppercaseFirst();
                vm.MessageStringBuilder.Append(builder);
                IoC.UI.ShowMessageThreadSafe(vm);
            }
            return returnList;
        }

        /// <summary>
        /// Only point loads placed exactly on the segment's start or end point are used; loads
        /// elsewhere on the element are not assigned to either end.
        /// </summary>
        private void AssignLoadsToTruss(IElementDefinition<IBarMark> truss, PlasticTruss plasticTruss,
            Dictionary<Guid, IAnchorage> anchorages)
        {
            var loadsAssignedToElement = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(truss.Element.Guid).ToList();
            var point1Loads = loadsAssignedToElement.Where(x => x.Placement.Equals(plasticTruss.Get3DLineSegment().Point1));
            var point2Loads = loadsAssignedToElement.Where(x => x.Placement.Equals(plasticTruss.Get3DLineSegment().Point2));
            var forces1 = GetLoadCombinationForce(truss, point1Loads, anchorages);
            plasticTruss.ForcesAtStartPoint = forces1;
            var forces2 = GetLoadCombinationForce(truss, point2Loads, anchorages);
            plasticTruss.ForcesAtEndPoint = forces2;
        }

        /// <summary>
        /// Force loads go into the translational part of Forces3D, and any other load type goes
        /// into the moment part. For trusses not in the anchorage lookup, self-weight load cases
        /// add half the truss weight downward at this end.
        /// </summary>
        private LoadCombinationForce3D GetLoadCombinationForce(IElementDefinition<IBarMark> truss, IEnumerable<IPointLoad> loads,
            Dictionary<Guid, IAnchorage> anchorages)
        {
            var isAnchorage = anchorages.ContainsKey(truss.Element.Guid);
            var loadCombinationForce = new LoadCombinationForce3D(unitOfWork);
            foreach(var load in loads)
            {
                Domain.Models.Dimension.Loads.Forces3D forces3D;
                if (load.LoadType == Domain.DataTransferObject.Enums.LoadType.Force)
                {
                    forces3D = new Domain.Models.Dimension.Loads.Forces3D(load.GetResultantVector(), new Point3D(0, 0, 0));
                    if (!isAnchorage && unitOfWork.LoadCaseRepository.Get(load.LoadCaseGuid).SelfWeight)
                    {
                        forces3D.Add(new Domain.Models.Dimension.Loads.Forces3D(new Point3D(0, 0, -truss.GetWeight() / 2), new Point3D(0, 0, 0)));
                    }
                } else
                {
                    forces3D = new Domain.Models.Dimension.Loads.Forces3D(new Point3D(0, 0, 0), load.GetResultantVector());
                }
                var forces = new LoadCaseForce3D(forces3D, load.LoadCaseGuid);
                loadCombinationForce.AddForce(forces);
            }
            // Self-weight load cases with no load at this end still get an entry with half the
            // weight, so both ends together carry the full weight in every self-weight case.
            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                if (!isAnchorage && loadCase.SelfWeight && !loadCombinationForce.Forces.Any(x => x.GetLoadCaseGuid().Equals(loadCase.Guid)))
                {
                    var forces = new LoadCaseForce3D(new Domain.Models.Dimension.Loads.Forces3D(new Point3D(0, 0, -truss.GetWeight() / 2),
                        new Point3D(0, 0, 0)), loadCase.Guid);
                    loadCombinationForce.Forces.Add(forces);
                }
            }
            return loadCombinationForce;
        }
    }
}
