/*
 * Exports support reactions to a StruXML results file. Callers collect point-support, line-support
 * and load-combination guids through the chainable Add methods. SaveSelection then reads those
 * records and hands them to the builder together with all load cases, grid lines, storeys and the
 * line loads derived from anchorage shear transfer. The lists persist between saves and keep
 * duplicates until Clear is called. AllReactions clears them, refills them with every support and
 * every calculated combination to print, and saves.
 */
using Domain.Services.LoadCombinations;
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;
using Domain.UnitOfWork;
using PREFAB.Services.Reactions;
using WelveTia.Implementations.Domain.Services.LoadCombinations;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;

namespace WelveTia.Implementations.Domain.Services.StruXML.Builders
{
    public class StruXMLReactionConverter : IStruXMLReactionConverter
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IStruXMLBuilder struXMLBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly global::Domain.File.IO.IFileLocations fileLocations;        
        private readonly LineSupportShearTransferFromAnchorages lineSupportShearTransferFromAnchorages;

        // Here must be all guids that one would ever wish to export
        private readonly List<Guid> allPointSupportGuids = new();
        private readonly List<Guid> allLineSupportGuids = new();
        private readonly List<Guid> allLoadCombinationGuids = new();

        public StruXMLReactionConverter(IUnitOfWork unitOfWork, IStruXMLBuilder struXMLBuilder, ILoadCombinationService loadCombinationService, global::Domain.File.IO.IFileLocations fileLocations, LineSupportShearTransferFromAnchorages lineSupportShearTransferFromAnchorages)
        {
            this.unitOfWork = unitOfWork;
            this.struXMLBuilder = struXMLBuilder;
            this.loadCombinationService = loadCombinationService;
            this.fileLocations = fileLocations;            
            this.lineSupportShearTransferFromAnchorages = lineSupportShearTransferFromAnchorages;
        }

        /// <summary>
        /// Appends without removing duplicates and returns this, so calls can be chained and
        /// repeated calls accumulate.
        /// </summary>
        public IStruXMLReactionConverter AddPointSupports(IEnumerable<Guid> pointSupportGuids)
        {
            allPointSupportGuids.AddRange(pointSupportGuids);
            return this;
        }
        public IStruXMLReactionConverter AddLoadCombinations(IEnumerable<Guid> loadCombinationGuids)
        {
            allLoadCombinationGuids.AddRange(loadCombinationGuids);
            return this;
        }
        public IStruXMLReactionConverter AddLineSupports(IEnumerable<Guid> lineSupportGuids)
        {
            allLineSupportGuids.AddRange(lineSupportGuids);
            return this;
        }
        public IStruXMLReactionConverter Clear()
        {
            allPointSupportGuids.Clear();
            allLineSupportGuids.Clear();
            allLoadCombinationGuids.Clear();
            return this;
        }
        public void SaveSelection()
        {
            // Materialised once, so the builder receives a fixed list of the selected
            // combinations.
            var selectedLoadCombinations = unitOfWork.LoadCombinationRepository.Get(allLoadCombinationGuids).ToList();

            var builder = struXMLBuilder
                .SetPath(fileLocations.LastFilePath)
                .AddLoadCombinations(selectedLoadCombinations)
                .AddLoadCases(unitOfWork.LoadCaseRepository.GetAll());

            // These are the line loads for the selected line supports; each one is rewritten below
            // before it is added to the builder.
            var selectedLineSet = lineSupportShearTransferFromAnchorages.Multiple(allLineSupportGuids);
            foreach (var lineLoad in selectedLineSet)
            {
                // The line load's LoadCaseGuid is used as a load-combination key and replaced by
                // that combination's reaction load-case guid, and AssignedToElementGuid is reset
                // to Guid.Empty.
                lineLoad.LoadCaseGuid = unitOfWork.LoadCombinationRepository.Get(lineLoad.LoadCaseGuid).ConvertToUniqueGuidReactionLoadCase();
                lineLoad.AssignedToElementGuid = Guid.Empty;
            }

            // BuildStruXMLResults comes last, after every part has been added to the builder.
            builder
                .AddPointSupportsAsLoads(unitOfWork.PointSupportRepository.Get(allPointSupportGuids))
                .AddLineSupportsAsLoads(unitOfWork.LineSupportRepository.Get(allLineSupportGuids))
                .AddLineLoads(selectedLineSet)
                .AddAxis(unitOfWork.GridLineRepository.GetAll())
                .AddStorey(unitOfWork.StoreyRepository.GetAll())
                .BuildStruXMLResults();
        }

        public void AllReactions()
        {
            // Clearing first keeps earlier selections from mixing into the full export.
            Clear();
            // Uses the calculated-to-print set, so under plastic optimisation any combination
            // without a plastic solution is left out.
            allLoadCombinationGuids.AddRange(loadCombinationService.GetAllCalculatedToPrint().Select(x=> x.Guid));
            allPointSupportGuids.AddRange(unitOfWork.PointSupportRepository.GetAllGuids());
            allLineSupportGuids.AddRange(unitOfWork.LineSupportRepository.GetAllGuids());
            SaveSelection();
        }
    }
}
