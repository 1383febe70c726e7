/*
 * Sums, for each calculated load combination, the resultant force and the moment about the origin
 * of the applied loads, the self-weight of shell and rebar truss elements, and the support
 * reactions, so that equilibrium can be checked. Load-case forces come from the point, line and
 * surface load-case services and are scaled by each case's coefficient in the combination. Dead
 * load is computed once and scaled by the summed coefficients of the self-weight cases. Support
 * reactions are read from the result repositories with their sign switched, and their moments are
 * taken as position crossed with force. Results are keyed by load combination Guid and are read
 * from the unit of work afresh on every call.
 */
using System;
using System.Collections.Generic; 
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult; 
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Support; 
using Domain.Services.Element; 
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using WelveTia.Services.Loads.LoadCombination;
using WelveTia.Services.Supports.Objects;
using PREFAB.Services.Reactions;

namespace WelveTia.Services.LoadCombinations.Equilibrium.LoadTypes
{
    public class ForcesMomentAroundOrigo
    {
        private readonly IUnitOfWork        unitOfWork;
        private readonly ILoadCombinationService      loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly SurfaceLoadCaseService             surfaceLoadCaseService;
        private readonly LineSupportShearTransferFromAnchorages lineSupportShearTransferFromAnchorages;
        private readonly LineLoadCaseService                lineLoadCaseService;
        private readonly PointLoadCaseService               pointLoadCaseService;

        public ForcesMomentAroundOrigo(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, 
            IElementJoinedMarkService elementJoinedMarkService, 
            LineLoadCaseService lineLoadCaseService, PointLoadCaseService pointLoadCaseService, 
            SurfaceLoadCaseService surfaceLoadCaseService,
            LineSupportShearTransferFromAnchorages lineSupportShearTransferFromAnchorages)
        {
            this.unitOfWork             = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.lineLoadCaseService    = lineLoadCaseService;
            this.pointLoadCaseService   = pointLoadCaseService;
            this.surfaceLoadCaseService = surfaceLoadCaseService;
            this.lineSupportShearTransferFromAnchorages = lineSupportShearTransferFromAnchorages;
        }

        /// <summary>
        /// Builds the same load sum as GetPercentDifference, but adds the support forces as
        /// GetSupportForces returns them instead of comparing against their negation.
        /// </summary>
        public Dictionary<Guid, Forces3D> GetEquilibriumForces()
        {
            Dictionary<Guid, Forces3D> forcesInLoadCombinationDictionary = new Dictionary<Guid, Forces3D>();

            // Dead load does not depend on the combination, so it is computed once outside the
            // loop.
            Forces3D shellDeadForces    = GetCharacteristicShellDeadLoad().Add(GetCharacteristicAnchorageDeadLoad());

            foreach (Guid loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                Forces3D characteristicForcesInLoadCombination = new Forces3D();
                // Sum of the coefficients of every self-weight load case in the combination. For
                // example, cases at 1.35 and 1.0 make it 2.35; with no such case the dead load
                // adds nothing.
                double   numberOfInstancesSelfWeightIsAdded    = 0;

                foreach (var loadCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid))
                {
                    characteristicForcesInLoadCombination.Add(GetCharacteristicForcesInLoadCase(loadCase.LoadCase).Scale(loadCase.Coefficient));

                    if(unitOfWork.LoadCaseRepository.Get(loadCase.LoadCase).SelfWeight)  numberOfInstancesSelfWeightIsAdded += loadCase.Coefficient;
                }
                
                // Scaling a DeepCopy leaves shellDeadForces as computed for the following
                // combinations.
                characteristicForcesInLoadCombination.Add(shellDeadForces.DeepCopy().Scale(numberOfInstancesSelfWeightIsAdded));

                characteristicForcesInLoadCombination.Add(GetSupportForces(loadCombinationGuid));

                // Dictionary.Add throws if GetAllCalculated yields the same Guid twice.
                forcesInLoadCombinationDictionary.Add(loadCombinationGuid, characteristicForcesInLoadCombination);
            }

            return forcesInLoadCombinationDictionary;
        }

        /// <summary>
        /// A combination counts as balanced when the larger of its biggest force and biggest moment
        /// value in the percent difference, rounded to three decimals, is below 0.1. For example,
        /// 0.0994 rounds to 0.099 and passes, while 0.0996 rounds to 0.1 and fails.
        /// </summary>
        public Dictionary<Guid, bool> IsLoadCombinationsInEquilibrium()
        {
            Dictionary<Guid,bool> forcesInLoadCombinationDictionary = new Dictionary<Guid, bool>();

            foreach (var LoadCombinationPair in GetPercentDifference())
            {
                forcesInLoadCombinationDictionary.Add(LoadCombinationPair.Key, 
                    (Math.Max(LoadCombinationPair.Value.Force.MaximumDirectionValue().Round(3), 
                        LoadCombinationPair.Value.Moment.MaximumDirectionValue().Round(3)) < 0.1));
            }

            return forcesInLoadCombinationDictionary;
        }

        /// <summary>
        /// Compares each combination's load sum with the negated support forces through
        /// Forces3D.GetPercentDifference, passing 0.5 as its second argument. The load sum is built
        /// exactly as in GetEquilibriumForces, so a change to one loop must be mirrored in the
        /// other.
        /// </summary>
        public Dictionary<Guid, Forces3D> GetPercentDifference()
        {
            Dictionary<Guid, Forces3D> forcesInLoadCombinationDictionary = new Dictionary<Guid, Forces3D>();

            Forces3D shellDeadForces = GetCharacteristicShellDeadLoad().Add(GetCharacteristicAnchorageDeadLoad());

            foreach (Guid loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                Forces3D characteristicForcesInLoadCombination = new Forces3D();
                Forces3D supportForces;
                double numberOfInstancesSelfWeightIsAdded = 0;

                foreach (var loadCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid))
                {
                    characteristicForcesInLoadCombination.Add(GetCharacteristicForcesInLoadCase(loadCase.LoadCase).Scale(loadCase.Coefficient));
                    
                    if (unitOfWork.LoadCaseRepository.Get(loadCase.LoadCase).SelfWeight) numberOfInstancesSelfWeightIsAdded += loadCase.Coefficient;
                }
                
                characteristicForcesInLoadCombination.Add(shellDeadForces.DeepCopy().Scale(numberOfInstancesSelfWeightIsAdded));
                // Scale(-1) reverses the sign that GetPointSupports and GetLineSupports give, so
                // the comparison is made against the opposite of those support forces.
                supportForces = GetSupportForces(loadCombinationGuid).Scale(-1);

                forcesInLoadCombinationDictionary.Add(loadCombinationGuid, characteristicForcesInLoadCombination.GetPercentDifference(supportForces, 0.5));
            }

            return forcesInLoadCombinationDictionary;
        }
        
        /// <summary>
        /// Sum of point, line and surface load forces for one load case, unscaled; the combination
        /// coefficient is applied by the callers.
        /// </summary>
        public Forces3D GetCharacteristicForcesInLoadCase(Guid loadCaseGuid)
        {
            return pointLoadCaseService.GetLoadCaseForces(loadCaseGuid)
                .Add(lineLoadCaseService.GetLoadCaseForces(loadCaseGuid))
                .Add(surfaceLoadCaseService.GetLoadCaseForces(loadCaseGuid));
        }
        
        /// <summary>
        /// Each shell's weight acts along -Z at its mark's centre of gravity, mapped to 3D through
        /// the element, and the moment is position crossed with weight. For example, weight 10 at
        /// (2,0,0) gives force (0,0,-10) and moment (0,20,0). With no shells the result is zero
        /// forces.
        /// </summary>
        public Forces3D GetCharacteristicShellDeadLoad()
        {
            Forces3D deadLoadForce = new Forces3D();

            foreach (var shell in elementJoinedMarkService.GetFEMShellElements())
            {
                Point3D weightForce = new Point3D(0, 0, -shell.GetWeight());
                Point3D moment   = shell.Element.Get3DLocation(shell.Mark.Geometry.CenterOfGravity()).CrossProduct(weightForce);
        
                deadLoadForce.Add(new Forces3D(weightForce, moment));
            }

            return deadLoadForce;
        }
          
        /// <summary>
        /// Works the same way as the shell dead load but for rebar trusses, which supply their 3D
        /// centre of gravity directly.
        /// </summary>
        public Forces3D GetCharacteristicAnchorageDeadLoad()
        {
            Forces3D deadLoadForce = new Forces3D();

            foreach (var rebarTruss in elementJoinedMarkService.GetRebarTrussElements())
            {
                Point3D weightForce = new Point3D(0, 0, -rebarTruss.Truss.GetWeight());
                Point3D moment  = rebarTruss.Truss.GetCenterOfGravity().CrossProduct(weightForce);

                deadLoadForce.Add(new Forces3D(weightForce, moment));
            }

            return deadLoadForce;
        }

        /// <summary>
        /// Point and line support contributions for one combination, each given as force plus
        /// moment about the origin.
        /// </summary>
        public Forces3D GetSupportForces(Guid loadCombinationGuid)
        {
            return GetPointSupports(loadCombinationGuid).Add(GetLineSupports(loadCombinationGuid));
        }
         
        public Forces3D GetPointSupports(Guid loadCombinationGuid)
        {
            Forces3D supportForces = new Forces3D();

            foreach (var supportResult in unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(loadCombinationGuid))
            {
                IPointSupport             pointSupport = unitOfWork.PointSupportRepository.Get(supportResult.SupportGuid);
                // The sign is switched on a copy, so the stored result is not altered. The flipped
                // force is used both for the total and for the moment.
                IPointSupportResult   flippedSupportResult = supportResult.DeepCopy().SwitchSign();
                Point3D                   moment       = pointSupport.Position.DeepCopy().CrossProduct(flippedSupportResult.Force);

                supportForces.Add(new Forces3D(flippedSupportResult.Force, moment));
            }

            return supportForces;
        }

        public Forces3D GetLineSupports(Guid loadCombinationGuid)
        {
            Forces3D anchorageShearForce    = new Forces3D();
            // Anchorage shear lines are fetched for all line supports and kept only where their
            // LoadCaseGuid equals the combination Guid. This Where is deferred and is evaluated
            // again per support inside the join below.
            var      anchorageShearTransfer = lineSupportShearTransferFromAnchorages.Multiple(unitOfWork.LineSupportRepository.GetAllGuids()).Where(x => x.LoadCaseGuid == loadCombinationGuid);

            // With no dimension results at all, the method returns zero forces.
            if (!unitOfWork.DimensionResultRepository.Any()) return anchorageShearForce;

            // This is an inner join, so a line support with no result in this combination
            // contributes nothing, and one with several results is counted once per result. Each
            // pair also receives the anchorage shear lines assigned to that support.
            foreach (var SupportWithLoadCombinationResult in unitOfWork.LineSupportRepository.GetAll().Join(
                        unitOfWork.DimensionResultRepository.GetResultsInLoadCombination(loadCombinationGuid),
                        lineSupport => lineSupport.Guid,
                        dimensionResult => dimensionResult.ElementGuid,
                        (lineSupport, dimensionResult) => new LineSupportWithLoadCombinationResult(lineSupport, dimensionResult,
                            anchorageShearTransfer.Where(x => x.AssignedToElementGuid == lineSupport.Guid))))
            {
                anchorageShearForce.Add(SupportWithLoadCombinationResult.GetForcesAroundOrigo());
            }

            return anchorageShearForce;
        }

        /// <summary>
        /// Pairs each point support with its result for every calculated combination, switching the
        /// result's sign on a copy as GetPointSupports does. Returns an empty dictionary when no
        /// point support exists; otherwise every combination gets an entry, which may be an empty
        /// list.
        /// </summary>
        public Dictionary<Guid, List<ISupportWithLoadCombinationResult>> PointSupportForces()
        {
            Dictionary<Guid, List<ISupportWithLoadCombinationResult>> pointSupportForceInLoadCombinationDictionary = new Dictionary<Guid, List<ISupportWithLoadCombinationResult>>();

            if (!unitOfWork.PointSupportRepository.Any()) return pointSupportForceInLoadCombinationDictionary;

            foreach (Guid loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                IEnumerable<PointSupportWithLoadCombinationResult> pointSupports = unitOfWork.PointSupportRepository.GetAll().Join(
                    unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(loadCombinationGuid),
                    pointSupport => pointSupport.Guid,
                    dimensionResult => dimensionResult.SupportGuid,
                    (pointSupport, pointSupportResult) => new PointSupportWithLoadCombinationResult(pointSupport, pointSupportResult.DeepCopy().SwitchSign()));

                // The cast exposes the list through the interface it shares with the line-support
                // variant.
                pointSupportForceInLoadCombinationDictionary.Add(loadCombinationGuid, pointSupports.Select(x => (ISupportWithLoadCombinationResult)x).ToList());
            }

            return pointSupportForceInLoadCombinationDictionary;
        }

        /// <summary>
        /// Line-support counterpart of PointSupportForces, joining supports with dimension results
        /// by element Guid.
        /// </summary>
        public Dictionary<Guid, List<ISupportWithLoadCombinationResult>> LineSupportForces()
        {
            Dictionary<Guid, List<ISupportWithLoadCombinationResult>> SupportForceInLoadCombinationDictionary = new Dictionary<Guid, List<ISupportWithLoadCombinationResult>>();
 
            if (!unitOfWork.LineSupportRepository.Any()) return SupportForceInLoadCombinationDictionary;

            // Anchorage shear lines are computed once for all line supports, then filtered per
            // support and per combination inside the join.
            List<ILineLoad3D> anchorageShearForces = lineSupportShearTransferFromAnchorages.Multiple(unitOfWork.LineSupportRepository.GetAllGuids());
            
            foreach (Guid loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                IEnumerable<LineSupportWithLoadCombinationResult> lineSupports = unitOfWork.LineSupportRepository.GetAll()
                    .Join(unitOfWork.DimensionResultRepository.GetResultsInLoadCombination(loadCombinationGuid),
                        lineSupport => lineSupport.Guid,
                        dimensionResult => dimensionResult.ElementGuid,                         
                        (lineSupport, dimensionResult) => new LineSupportWithLoadCombinationResult(lineSupport, dimensionResult, 
                            anchorageShearForces.Where(x => x.AssignedToElementGuid == lineSupport.Guid && x.LoadCaseGuid == loadCombinationGuid)));
                
                SupportForceInLoadCombinationDictionary.Add(loadCombinationGuid, lineSupports.Select(x => (ISupportWithLoadCombinationResult)x).ToList());
            }

            return SupportForceInLoadCombinationDictionary;
        }
    }
}
