/*
 * Derives design resistances for an anchorage: design tension and compression forces,
 * friction-based shear, steel partial coefficients and yield strength. A load combination Guid is
 * resolved to its LoadCombinationType through the repository. The type selects the steel partial
 * coefficient and the truss mark's plastic limit. The characteristic yield strength comes from the
 * first material of the truss's start section. The design force is then the minimum-section area
 * times the yield strength, divided by the coefficient and scaled, capped by the plastic limit.
 * Friction is read from the edge connection where the anchorage crosses the shell at each end, and
 * the lower end governs.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Material;
using Domain.Services.Material;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar;

namespace WelveTia.Services.Bars.Anchorage
{
    public class AnchorageDesignValues : IAnchorageDesignValues
    {

        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IMaterialService materialService;
        private readonly IConcretePartialCoefficient concretePartialCoefficient;
        private readonly IBarSectionService barSectionService;
        private readonly IElementService elementService;

        public AnchorageDesignValues(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IMaterialService materialService, 
                                     IConcretePartialCoefficient concretePartialCoefficient, IBarSectionService barSectionService, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.materialService = materialService;
            this.concretePartialCoefficient = concretePartialCoefficient;
            this.barSectionService = barSectionService;
            this.elementService = elementService;
        }

        /// <summary>
        /// Builds one entry per distinct load combination type present in the repository, so
        /// duplicate combinations of the same type produce only one plastic limit.
        /// </summary>
        public IList<ITrussPlasticLimit> GetDesignCompressionForce(IAnchorage anchorage)
        {
            return new HashSet<LoadCombinationType>(unitOfWork.LoadCombinationRepository.GetAll().Select(x => x.LoadCombinationType).ToList())
                .Select(loadCombinationType => new TrussPlasticLimit
                {
                    LoadCombinationType = loadCombinationType,
                    PlasticLimit = GetDesignCompressionForce(anchorage, loadCombinationType)
                })
                .Cast<ITrussPlasticLimit>().ToList();
        }

        public IList<ITrussPlasticLimit> GetDesignTensionForce(IAnchorage anchorage)
        {
            return new HashSet<LoadCombinationType>(unitOfWork.LoadCombinationRepository.GetAll().Select(x => x.LoadCombinationType).ToList())
                .Select(loadCombinationType => new TrussPlasticLimit { LoadCombinationType = loadCombinationType, PlasticLimit = GetDesignTensionForce(anchorage, loadCombinationType) })
                .Cast<ITrussPlasticLimit>().ToList();
        }

        /// <summary>
        /// Resolves the combination's type first, because design forces depend only on the type,
        /// not on the individual combination.
        /// </summary>
        public double GetDesignCompressionForce(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            LoadCombinationType loadCombinationType = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType;
            return GetDesignCompressionForce(anchorage, loadCombinationType);
        }

        public double GetDesignTensionForce(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            LoadCombinationType loadCombinationType = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType;
            return GetDesignTensionForce(anchorage, loadCombinationType);
        }

        /// <summary>
        /// Design shear is the design tension force times the governing friction coefficient. A
        /// coefficient below 10^-6 short-circuits to 0 without computing the tension force.
        /// </summary>
        public double GetDesignShear(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            var frictionCoefficient = GetFrictionCoefficient(anchorage);
            if (frictionCoefficient < Math.Pow(10, -6))
            {
                return 0;
            }
            
            var tensionDesignValue = GetDesignTensionForce(anchorage, loadCombinationGuid);
            return tensionDesignValue * frictionCoefficient;
        }

        /// <summary>
        /// Takes the lower friction of the two ends, so the weaker connection governs. For example,
        /// 0.6 at the start and 0.4 at the end give 0.4.
        /// </summary>
        public double GetFrictionCoefficient(IAnchorage anchorage)
        {
            var lineSegment = anchorage.GetLineSegment3D();
            var startShell = elementJoinedMarkService.GetFEMShellElement(anchorage.StartConnectedElementGuid);
            var frictionStart = Friction(lineSegment, startShell);
            var endShell = elementJoinedMarkService.GetFEMShellElement(anchorage.EndConnectedElementGuid);
            var frictionEnd = Friction(lineSegment, endShell);
            return Math.Min(frictionStart, frictionEnd);
        }

        /// <summary>
        /// Returns the friction coefficient where the anchorage line meets the shell outline. Any
        /// ambiguous or unconnected geometry gives 0.
        /// </summary>
        private double Friction(LineSegment3D lineSegment, IElementDefinition<ICoverMark> shell)
        {
            if (shell == null)
            {
                // With no shell at this end the value is 1.0. Under the Min in
                // GetFrictionCoefficient, this leaves the other end in control, and gives 1.0 if
                // both ends have no shell.
                return 1.0;
            }
            
            var shellGeometry = shell.Mark.Geometry;
            
            // The 3D segment is projected into the shell's local 2D frame, because the outline
            // geometry is intersected in that frame.
            var lineSegment2D = shell.TransformGlobalToLocal(lineSegment);
            var intersectionPoints = shellGeometry.GetLineSegmentIntersections(lineSegment2D).ToList();
            // Requires exactly one crossing. No crossing, or a line entering and leaving the
            // outline, yields 0.
            if (intersectionPoints.Count != 1)
            {
                return 0;
            }
            var intersectionPoint = intersectionPoints.First();
            var edgesAtIntersection = shellGeometry.GetAllEdges().Where(x => x.IsPointOnEdge(intersectionPoint)).ToList();
            // A crossing at a corner lies on two edges. It is treated as ambiguous and yields 0.
            if (edgesAtIntersection.Count != 1)
            {
                return 0;
            }

            var edgeConnectionGuid = edgesAtIntersection.First().EdgeConnectionType;
            // An edge with no connection type assigned contributes no friction.
            if (edgeConnectionGuid == Guid.Empty)
            {
                return 0;
            }
            return unitOfWork.EdgeConnectionRepository.Get(edgeConnectionGuid).FrictionCoefficient;
        }

        /// <summary>
        /// Design compression is A·fy/γ·0.8·10^3, capped by the truss mark's compression plastic
        /// limit. For example, A = 0.0005, fy = 500 and γ = 1.0 give 0.0005·500/1.0·0.8·1000 = 200.
        /// With a plastic limit of 250, the result is 200.
        /// </summary>
        public double GetDesignCompressionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType)
        {
            var minimumSectionArea = barSectionService.GetMinimumSectionArea(anchorage.Truss.Element.MarkGuid);
            // First throws if the mark has no compression limit for this combination type.
            var plasticLimit = anchorage.Truss.Mark.CompressionLimit.First(x => x.LoadCombinationType == loadCombinationType);
            var yieldStrength = GetCharacteristicYieldStrength(anchorage);
            // A zero yield strength (non-steel material) returns before GetPartialCoefficient,
            // which would throw for non-steel.
            if (yieldStrength == 0)
            {
                return 0;
            }
            return Math.Min(minimumSectionArea * yieldStrength / GetPartialCoefficient(anchorage, loadCombinationType) * 0.8 * Math.Pow(10, 3), plasticLimit.PlasticLimit);
        }

        /// <summary>
        /// Same as compression but without the 0.8 factor. The same inputs give 250, and a plastic
        /// limit of 300 leaves 250.
        /// </summary>
        public double GetDesignTensionForce(IAnchorage anchorage, LoadCombinationType loadCombinationType)
        {
            var minimumSectionArea = barSectionService.GetMinimumSectionArea(anchorage.Truss.Element.MarkGuid);
            var plasticLimit = anchorage.Truss.Mark.TensionLimit.First(x => x.LoadCombinationType == loadCombinationType);
            var yieldStrength = GetCharacteristicYieldStrength(anchorage);
            if (yieldStrength == 0)
            {
                return 0;
            }
            return Math.Min(minimumSectionArea * yieldStrength / GetPartialCoefficient(anchorage, loadCombinationType) * Math.Pow(10, 3), plasticLimit.PlasticLimit);
        }

        /// <summary>
        /// An empty Guid falls back to the Ultimate coefficient instead of a repository lookup.
        /// </summary>
        public double GetPartialCoefficient(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            if (loadCombinationGuid == Guid.Empty)
            {
                return GetPartialCoefficient(anchorage, LoadCombinationType.Ultimate);
            }

            return GetPartialCoefficient(anchorage, unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType);
        }

        /// <summary>
        /// Only steel has a coefficient here; any other material type throws. Ultimate maps to
        /// gammaM0Ultimate. Accident, and every other type including unknown ones, map to
        /// gammaM0Accident.
        /// </summary>
        public double GetPartialCoefficient(IAnchorage anchorage, LoadCombinationType loadCombinationType)
        {
            var material = anchorage.Truss.GetMaterial();
            
            if (material.MaterialType != MaterialType.Steel)
            {
                throw new Exception("Not steel");
            }
            var steel = unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid);
            switch (loadCombinationType)
            {
                case LoadCombinationType.Ultimate :
                    return steel.gammaM0Ultimate;
                case LoadCombinationType.Accident :
                    return steel.gammaM0Accident;
                case LoadCombinationType.Unknown:
                case LoadCombinationType.Characteristic:
                case LoadCombinationType.Frequent:
                default :      
                    return steel.gammaM0Accident;
            }
        }

        /// <summary>
        /// Reads only the first material of the truss's start section; First throws if that section
        /// has no materials. Material types at or below Unknown, or above Steel, get a user message
        /// and a logged warning and return 0. Design-force callers treat that 0 as "no capacity".
        /// </summary>
        public double GetCharacteristicYieldStrength(IBarMark truss)
        {
            var materialIds = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(truss.StartSection);
            var startMaterial = unitOfWork.MaterialRepository.Get(materialIds.First());
            if (startMaterial.MaterialType <= MaterialType.Unknown || startMaterial.MaterialType > MaterialType.Steel)
            {
                var messageBoxDialogViewModel = new MessageBoxDialogViewModel { CancelText = "OK", Title = "Material not supported for anchoring" };
                messageBoxDialogViewModel.MessageStringBuilder.Append($"We are working on supporting anchorage of other types than steel.");
                IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel);
                IoC.Logger.Warn("Rebar anchorage of type other than steel not supported");
                return 0;
            }
            
            // Materials that pass the range check are resolved as steel, and their minimum yield
            // strength is the characteristic value.
            var steel = materialService.GetSteel(startMaterial);
            return steel.GetMinimumYieldStrength();
        }

        public double GetCharacteristicYieldStrength(IAnchorage anchorage)
        {
            var truss = anchorage.Truss;
            return GetCharacteristicYieldStrength(truss.Mark);
        }

        /// <summary>
        /// Design yield strength is the characteristic value divided by the partial coefficient, so
        /// an empty combination Guid uses the Ultimate coefficient.
        /// </summary>
        public double GetYieldStrength(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            return GetCharacteristicYieldStrength(anchorage.Truss.Mark) / GetPartialCoefficient(anchorage, loadCombinationGuid);
        }

        /// <summary>
        /// Gives 0 for an empty element Guid or an element without material. Otherwise it is the
        /// concrete reinforcement coefficient for that material and combination.
        /// </summary>
        private double GetConcreteReinforcementPartialCoefficient(Guid elementGuid, Guid loadCombinationGuid)
        {
            if (elementGuid == Guid.Empty)
            {
                return 0;
            }

            var material = elementService.GetMaterial(elementGuid);
            return material == null ? 0 : concretePartialCoefficient.Reinforcement(material.Guid, loadCombinationGuid);
        }
        
        /// <summary>
        /// Same as the Guid overload, but the combination is given by its type.
        /// </summary>
        private double GetConcreteReinforcementPartialCoefficient(Guid elementGuid, LoadCombinationType loadCombinationType)
        {
            if (elementGuid == Guid.Empty)
            {
                return 0;
            }

            var material = elementService.GetMaterial(elementGuid);
            return material == null ? 0 : concretePartialCoefficient.Reinforcement(material.Guid, loadCombinationType);
        }

    }
}
