/*
 * Writes the results of one plastic optimization into the unit of work. Truss and anchorage forces
 * become bar results, shells give dimension results, and real point supports and fake line
 * supports give their own results. SaveResults sets the anchorage shear first and then adds each
 * group in turn. Line-support equilibrium is handled separately through AddLineSupportResults.
 */
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.UnitOfWork;
using PREFAB.Converters.FEMDesignResults.FixEquilibrium;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Results;
using PREFAB.PlasticOptimization.Utilization.Resultant.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.PlasticOptimization
{
    public class PlasticResultSaver
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly FixEquilibriumBetweenElements fixEquilibriumBetweenElements;

        public PlasticResultSaver(IUnitOfWork unitOfWork, FixEquilibriumBetweenElements fixEquilibriumBetweenElements)
        {
            this.unitOfWork = unitOfWork;
            this.fixEquilibriumBetweenElements = fixEquilibriumBetweenElements;
        }

        /// <summary>
        /// Anchorage shear is set on the elements first, before any of the result groups below are
        /// added.
        /// </summary>
        public void SaveResults(PlasticElements plasticElements, Guid loadCombinationGuid)
        {
            new AnchorageShearResults().SetAnchorageShear(plasticElements);



            AddTrussResults(plasticElements.GetTrusses());
            AddShellResults(plasticElements.GetShellElements());
            AddAnchorageResults(plasticElements.GetPlasticAnchorages());
            AddPointSupportResults(plasticElements.GetPointSupports(), plasticElements);
            AddFakeLineSupportResults(plasticElements, loadCombinationGuid);
        }

        private void AddShellResults(IEnumerable<PlasticShellElement> shells)
        {
            foreach (var panel in shells)
            {
                // OptimizeDetach is called on each shell before its dimension results are read and
                // added.
                panel.OptimizeDetach();
                unitOfWork.DimensionResultRepository.AddRange(panel.GetDimensionResult());
            }
        }
        private void AddAnchorageResults(IEnumerable<PlasticAnchorage> anchorages)
        {
            foreach (var anchorage in anchorages)
            {
                unitOfWork.BarResultRepository.Add(anchorage.GetTrussForce());
            }
        }
        private void AddTrussResults(IEnumerable<PlasticTruss> trusses)
        {
            foreach (var truss in trusses)
            {
                unitOfWork.BarResultRepository.Add(truss.GetTrussForce());
            }
        }
        /// <summary>
        /// Only non-fake point supports are saved, with one result for each anchorage whose segment
        /// has the support at an end, so a support at the ends of two anchorages yields two
        /// results. The force is the anchorage direction scaled by its truss resultant force and
        /// negated when the support is not at Point1. For example, a resultant of 10 along
        /// direction d gives 10·d at Point1 and -10·d at the other end.
        /// </summary>
        private void AddPointSupportResults(IEnumerable<PlasticPointSupport> pointSupports, PlasticElements plasticElements)
        {
            var points = pointSupports.Where(x => !x.IsFake);
            foreach (var point in points)
            {
                foreach (var anchorage in plasticElements.GetPlasticAnchorages())
                {
                    if (!anchorage.GetAnchorage().GetLineSegment3D().IsEndPoint(point.Position).ToleranceDefault())
                        continue;

                    var newPointSupport = point.ConvertToPointSupportResult();

                    var multi = 1.0;
                    if (!anchorage.GetAnchorage().GetLineSegment3D().Point1.Equals(point.Position))
                    {
                        multi = -1;
                    }
                    newPointSupport.Force.Subtract(newPointSupport.Force);
                    newPointSupport.Force.Add(anchorage.GetDirection().Scale(anchorage.TrussResultant.GetForce()).Scale(multi));
                   unitOfWork.PointSupportResultRepository.Add(newPointSupport.DeepCopy());
                }

            }
        }
        /// <summary>
        /// Public and not called by SaveResults; it only runs the equilibrium fix between elements.
        /// </summary>
        public void AddLineSupportResults()
        {
            fixEquilibriumBetweenElements.Fix();
        }

        /// <summary>
        /// Only fake line supports are converted, tagged with the given load combination Guid, and
        /// stored as dimension results.
        /// </summary>
        private void AddFakeLineSupportResults(PlasticElements plasticElements, Guid loadCombinationGuid)
        {
            var lines = plasticElements.GetLineSupports().Where(x => x.IsFake).ToList();

            var dimensionResults = new LineSupportResultConverter().ConvertFakeLineSupportToDimensionResult(lines, loadCombinationGuid);
            
            unitOfWork.DimensionResultRepository.AddRange(dimensionResults);
        }
    }
}
