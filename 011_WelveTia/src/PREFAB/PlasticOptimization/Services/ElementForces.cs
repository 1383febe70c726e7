/*
 * Sums the edge-connection forces on one FEM shell element into one force and one moment for each
 * load combination calculated in FEM-Design. Initialize must run first, because it fills the
 * element map that GetLoad looks up. GetLoad then passes each combination's selected loads to
 * GetForces, which adds up their resultant vectors and their moments about the default Point3D.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;

namespace PREFAB.PlasticOptimization.Services
{
    public class ElementForces
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        /// <summary>
        /// Keyed by element Guid and null until Initialize runs, so a call to GetLoad before that
        /// throws.
        /// </summary>
        private Dictionary<Guid, IElementDefinition<ICoverMark>> elements;

        public ElementForces(
            IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService,
            EdgeConnectionResultSelector edgeConnectionResultSelector
        )
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }

        public void Initialize()
        {
            // ToDictionary throws if two shell elements share an element Guid.
            this.elements = elementJoinedMarkService.GetFEMShellElements()
                .ToDictionary(x => x.Element.Guid, x => x);
        }

        public Dictionary<Guid, Forces3D> GetLoad(Guid elementGuid)
        {
            var ret = new Dictionary<Guid, Forces3D>();

            // Throws KeyNotFoundException when the Guid is not among the shell elements.
            var element = elements[elementGuid];
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign();
            foreach (var loadCombination in loadCombinations)
            {
                var loads = new List<ILineLoad3D>();
                // The same element's results are fetched again for every combination, and the
                // foreach casts each one to DimensionResult3D. Only the forces for the current
                // combination's Guid are taken from each result.
                var results = edgeConnectionResultSelector.GetElementLoads(element);
                foreach (DimensionResult3D result in results)
                {
                    loads.AddRange(result.GetAllForce(loadCombination.Guid));
                }
                ret.Add(loadCombination.Guid, GetForces(loads));
            }
            return ret;
        }
        
        private static Forces3D GetForces(IEnumerable<ILineLoad3D> loads)
        {
            var force = new Point3D();
            var moment = new Point3D();
            foreach (var load in loads)
            {
                force.Add(load.GetResultantVector());
                moment.Add(load.GetMomentAroundPoint(new Point3D()));
            }

            return new Forces3D(force, moment);
        }
    }
}
