/*
 * Exports a chosen set of shell elements (slabs, fictitious shells and panels) with their loads,
 * supports, sections, materials, axes and storeys to a StruXML results file. Horizontal, Vertical,
 * NonVertical and All only pick elements by plane and hand their guids to ElementGuidSelection,
 * which does the whole export. That method moves loads onto the rotated copies of the elements,
 * adjusts and distributes them, runs an equilibrium check, and stores the check in a field that
 * GetErrors reads to warn the user before the file is built. The edge-connection guid and the
 * line-support group cache are per-instance state shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Enum;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.File.IO;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Section;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Equilibrium;
using Domain.UnitOfWork;
using WelveTia.StruXML.Results;
using PREFAB.StruXML.Loads;
using PREFAB.StruXML.Shells.Wall;
using Domain.Converter;
using Domain.Converter.StruXML.Loads;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Mark.Slabs;
using Fluent.StruXML.Supports.Rigidity;
using PREFAB.StruXML.Supports;
using PREFAB.StruXML.ExportFormat;
using WelveTia.ExtensionMethods.Load;
using WelveTia.Services.Loads;

namespace PREFAB.Implementations.Domain.Services.StruXML.Builders
{
    public partial class StruXMLShellEdgeConnectionsResult : IStruXMLShellEdgeConnectionsResult
    {
        /// <summary>
        /// Set only when an export runs with line supports enabled; until then it is null, and an
        /// export with them disabled leaves the value from an earlier run in place.
        /// </summary>
        public PredefinedLineSupportGroupCache PredefinedLineSupportGroupCache { get; private set; }
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IFileLocations fileLocations;
        private readonly IUnitOfWork unitOfWork;
        private readonly IStruXMLBuilder struXMLBuilder;
        private readonly IGridLineExport gridLineExport;
        private readonly IStoreyExport storeyExport;
        private readonly IFictitiousBarFixCoverMomentExport fictitiousBarFixCoverMomentExport;
        private readonly SlabGeometryBuilder slabGeometryBuilder;
        private readonly AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter;
        private readonly IElementStruXMLExport elementStruXMLExport;
        private readonly WallReactionsStruXML wallReactionsStruXML;
        private readonly ISlabGeometryConverterService slabGeometryConverterService;
        /// <summary>
        /// Created once per instance and passed to the slab geometry builder for every slab, so all
        /// free edges in one export, and in later exports on the same instance, share this one id.
        /// </summary>
        private readonly Guid freeEdgeConnectionGuid = Guid.NewGuid();
        private readonly IEquilibrium equilibrium;
        private readonly BarShellResultPointLoad barShellResultPointLoad;
        private readonly IPointLoadAdjustmentService pointLoadAdjustmentService;
        private readonly ILineLoadAdjustmentService lineLoadAdjustmentService;
        private readonly ISurfaceLoadAdjustmentService surfaceLoadAdjustmentService;
        private readonly SupportStruXMLExport supportStruXMLExport;
        /// <summary>
        /// Assigned late in ElementGuidSelection; GetErrors dereferences it, so Dialog may only run
        /// after that assignment.
        /// </summary>
        private IAddLoads inEquilibrium;

        /// <summary>
        /// Only stores the injected services; nothing is read or built until one of the selection
        /// methods runs.
        /// </summary>
        public StruXMLShellEdgeConnectionsResult(IElementJoinedMarkService elementJoinedMarkService,
            IUnitOfWork unitOfWork,
            IFileLocations fileLocations,
            IStruXMLBuilder struXMLBuilder,
            IGridLineExport gridLineExport,
            IStoreyExport storeyExport,
            IFictitiousBarFixCoverMomentExport fictitiousBarFixCoverMomentExport,
            SlabGeometryBuilder slabGeometryBuilder,
            AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter, 
            IElementStruXMLExport elementStruXMLExport,
            WallReactionsStruXML wallReactionsStruXML,
            ISlabGeometryConverterService slabGeometryConverterService,
            IEquilibrium equilibrium,
            BarShellResultPointLoad barShellResultPointLoad,
            IPointLoadAdjustmentService pointLoadAdjustmentService,
            ILineLoadAdjustmentService lineLoadAdjustmentService,
            ISurfaceLoadAdjustmentService surfaceLoadAdjustmentService,
            SupportStruXMLExport supportStruXMLExport)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.fileLocations = fileLocations;
            this.unitOfWork = unitOfWork;
            this.struXMLBuilder = struXMLBuilder;
            this.gridLineExport = gridLineExport;
            this.storeyExport = storeyExport;
            this.fictitiousBarFixCoverMomentExport = fictitiousBarFixCoverMomentExport;
            this.slabGeometryBuilder = slabGeometryBuilder;
            this.anchorageForceToLineLoadConverter = anchorageForceToLineLoadConverter;
            this.elementStruXMLExport = elementStruXMLExport;
            this.wallReactionsStruXML = wallReactionsStruXML;
            this.slabGeometryConverterService = slabGeometryConverterService;
            this.equilibrium = equilibrium;
            this.barShellResultPointLoad = barShellResultPointLoad;
            this.pointLoadAdjustmentService = pointLoadAdjustmentService;
            this.lineLoadAdjustmentService = lineLoadAdjustmentService;
            this.surfaceLoadAdjustmentService = surfaceLoadAdjustmentService;
            this.supportStruXMLExport = supportStruXMLExport;
        }

        /// <summary>
        /// Gathers horizontal slabs, then fictitious shells, then panels into one list, so a single
        /// file holds all three kinds.
        /// </summary>
        public void Horizontal()
        {
            var elementGuids = elementJoinedMarkService.GetSlabElements()
                .Where(x => x.GetPlane().IsHorizontalPlane())
                .Select(x => x.Element.Guid)
                .ToList();
            elementGuids.AddRange(elementJoinedMarkService.GetFictitiousShellElements()
                .Where(x => x.GetPlane().IsHorizontalPlane())
                .Select(x => x.Element.Guid));
            elementGuids.AddRange(elementJoinedMarkService.GetPanelElements().Where(x => x.GetPlane().IsHorizontalPlane()).Select(x => x.Element.Guid));
            ElementGuidSelection(elementGuids);
        }

        /// <summary>
        /// No plane filter: every slab, fictitious shell and panel goes into the export.
        /// </summary>
        public void All()
        {
            var elementGuids = elementJoinedMarkService.GetSlabElements().Select(x => x.Element.Guid).ToList();
            elementGuids.AddRange(elementJoinedMarkService.GetFictitiousShellElements().Select(x => x.Element.Guid));
            elementGuids.AddRange(elementJoinedMarkService.GetPanelElements().Select(x => x.Element.Guid));
            ElementGuidSelection(elementGuids);
        }

        public void ElementGuidSelection(IEnumerable<Guid> elementGuids)
        {
            List<Guid> ids = elementGuids.ToList();
            // The selection is handed over here, before the getters below, which take no selection
            // of their own.
            elementStruXMLExport.GetPlaneRotated(ids);
            var slabs = elementStruXMLExport.GetSlabs().ToList();
            var fictitiousShells = elementStruXMLExport.GetFictitiousShells().ToList();
            var panels = elementStruXMLExport.GetPanels().ToList();
            elementStruXMLExport.GetOriginalElements();
            var originalCovers = elementStruXMLExport.GetOriginalElements().ToList();
            var lines = elementStruXMLExport.GetDeadLoadLineLoads().ToList();

            // Rotated slabs, fictitious shells and panels as one list; it is the target for load
            // rotation and adjustment, support export, slab geometry and the equilibrium check.
            var slabList = new List<IElementDefinition<ICoverMark>>();

            slabList.AddRange(slabs);
            slabList.AddRange(fictitiousShells);
            slabList.AddRange(panels);
            var originalComponents = elementStruXMLExport.GetOriginalElements().ToList();

            // Only combinations marked for printing; each one also yields a reaction load case
            // guid used to filter loads further down.
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllToPrint().ToList();
            struXMLBuilder
                .SetPath(fileLocations.LastFilePath)
                .AddLoadCombinations(loadCombinations);

            struXMLBuilder.AddSections(unitOfWork.SectionMaterialRepository.GetAllUniqueCombinedSectionMaterialGuid());
            // Loads are fetched by the guids of the original, unrotated elements, since that is
            // what the repositories assign them to.
            var wallGuids = originalComponents.Select(x => x.Element.Guid).ToList();
            var materials = unitOfWork.MaterialRepository.GetAll();
            var storeys = storeyExport.GetStoreys(originalComponents).ToList();
            var axes = gridLineExport.GridLinesToExport(originalComponents).ToList();
            var surfaceLoads = unitOfWork.SurfaceLoadRepository.GetLoadsAssignedToElements(wallGuids).ToList();
            var lineLoads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElements(wallGuids).ToList();
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(wallGuids));
            var shellReactions = GetShellReactions(originalCovers);
            // Wall reactions from other planes are kept only in the reaction load cases derived
            // from the printed combinations.
            lineLoads.AddRange(shellReactions.GetLoadsInLoadCases(loadCombinations.Select(x => x.ConvertToUniqueGuidReactionLoadCase())));
            lineLoads.AddRange(GetVerticalAnchorages(originalCovers));
            lineLoads.AddRange(lines);
            // Guids of the panels' internal panels, so point loads from bar shell results on them
            // are picked up too.
            var panelGuids = panels.SelectMany(x => x.Mark.InternalPanels.Select(internalPanel => internalPanel.Guid));

            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(wallGuids).ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(wallGuids));

            pointLoads.AddRange(barShellResultPointLoad.Results(wallGuids, loadCombinations));
            pointLoads.AddRange(barShellResultPointLoad.Results(panelGuids, loadCombinations));
            // The adjustment and rotation work on this copy, not on the surface loads read from
            // the repository.
            var copySurfaceLoads = surfaceLoads.DeepCopy();
            // The adjustment returns line loads, which join the other line loads and go through
            // rotation with them.
            var lineLoadFromSurfaceLoad = surfaceLoadAdjustmentService.AdjustSurfaceLoadsToAssignedStructure(copySurfaceLoads, slabList).ToList();
            lineLoads.AddRange(lineLoadFromSurfaceLoad);

            // A load survives only if its load case is one of these: a reaction case from a
            // printed combination or any stored load case.
            var loadCaseGuids = new HashSet<Guid>();
            loadCaseGuids.UnionWith(loadCombinations.Select(x => x.ConvertToUniqueGuidReactionLoadCase()));
            loadCaseGuids.UnionWith(unitOfWork.LoadCaseRepository.GetAllGuids());

            // Loads whose element is in both the originals and slabList are moved onto the rotated
            // copy; the others pass through unchanged.
            var rotatedLineLoads = RotateLoads(lineLoads, originalComponents, slabList).GetLoadsInLoadCases(loadCaseGuids).ToList();
            var rotatedPointLoads = RotateLoads(pointLoads, originalComponents, slabList).GetLoadsInLoadCases(loadCaseGuids).ToList();
            var rotatedSurfaceLoads = RotateLoads(copySurfaceLoads, originalComponents, slabList).GetLoadsInLoadCases(loadCaseGuids).ToList();

            // Adjustment runs after rotation, so it sees loads in the same place as the rotated
            // elements in slabList.
            rotatedPointLoads = pointLoadAdjustmentService.AdjustPointLoadsToAssignedStructure(rotatedPointLoads, slabList).ToList();
            rotatedLineLoads = lineLoadAdjustmentService.AdjustLineLoadsToAssignedStructure(rotatedLineLoads, slabList).ToList();

            // Panel distribution comes last, after adjustment, and its results replace the three
            // load lists.
            rotatedSurfaceLoads = PanelLoadDistributor.DistributeSurfaceLoads(rotatedSurfaceLoads, panels);
            rotatedPointLoads = PanelLoadDistributor.DistributePointLoads(rotatedPointLoads, panels);
            rotatedLineLoads = PanelLoadDistributor.DistributeLineLoads(rotatedLineLoads, panels);

            var anchorages = elementJoinedMarkService.GetRebarTrussElements(elementStruXMLExport.GetTrusses().Select(x => x.Element.Guid));

            // Fictitious bars are derived from the final rotated point and line loads, so any
            // earlier step changes what they get.
            var fictitiousBarPointLoads =
                fictitiousBarFixCoverMomentExport.GetFictitiousBarsFromOrthogonalMoments(rotatedPointLoads, rotatedLineLoads, slabList);

            // Runs after all rotation, adjustment and distribution, on the same lists later given
            // to the builder, so the names reach the file.
            CoverOriginateComment(rotatedPointLoads);
            CoverOriginateComment(rotatedLineLoads);
            CoverOriginateComment(rotatedSurfaceLoads);

            // Every stored edge connection is added, not only those touching the selected
            // elements.
            struXMLBuilder.AddEdgeConnections(unitOfWork.EdgeConnectionRepository.GetAll());

            // Project settings switch each support kind on or off separately.
            if (unitOfWork.OtherProjectInformationRepository.GetAddPointSupportToStruXML())
                supportStruXMLExport.AddPointSupports(slabList);

            if (unitOfWork.OtherProjectInformationRepository.GetAddSurfaceSupportToStruXML())
                supportStruXMLExport.AddSurfaceSupports(slabList);

            // Stays empty when line supports are off, so Set then marks no slab edges as
            // supported.
            var lineSupportList = new List<LineSegment3D>();
            if (unitOfWork.OtherProjectInformationRepository.GetAddLineSupportToStruXML())
            {
                var lineSupport = supportStruXMLExport.AddLineSupports(slabList);
                PredefinedLineSupportGroupCache = lineSupport.GroupCache;
                // Each group becomes a predefined line support type with negative and positive
                // stiffness for motion along the local x, y and z axes.
                foreach (var lineSupportGroup in lineSupport.GroupCache.GetAll())
                {
                    struXMLBuilder
                        .GetStruXMLBuilder()
                        .AddSupport()
                        .PredefinedType()
                        .LineSupport()
                        .SetGuid(lineSupportGroup.Guid)
                        .SetName(lineSupportGroup.Name)
                        .MotionXNegative(lineSupportGroup.Stiffnesses.MovingLocalX.Negative)
                        .MotionXPositive(lineSupportGroup.Stiffnesses.MovingLocalX.Positive)
                        .MotionYNegative(lineSupportGroup.Stiffnesses.MovingLocalY.Negative)
                        .MotionYPositive(lineSupportGroup.Stiffnesses.MovingLocalY.Positive)
                        .MotionZNegative(lineSupportGroup.Stiffnesses.MovingLocalZ.Negative)
                        .MotionZPositive(lineSupportGroup.Stiffnesses.MovingLocalZ.Positive)
                        .Build();
                }

                foreach (var lineSupport1 in lineSupport.LineSupports)
                {
                    LineSupportExporter.Export(struXMLBuilder.GetStruXMLBuilder(), lineSupport1);
                }

                // These segments are what Set passes to the slab geometry builder as supported
                // edges.
                lineSupportList = lineSupport.LineSupports.Select(x => x.Get3DLineSegment()).ToList();
            }

            foreach (var slab in slabList)
            {
                Set(slab, lineSupportList);
            }

            // The equilibrium check is built over the final shells, anchorages, loads and
            // combinations and kept for GetErrors.
            inEquilibrium = equilibrium
                .CheckShells(slabList)
                .AddAnchorages(anchorages)
                .AddPointLoads(rotatedPointLoads)
                .AddLineLoads(rotatedLineLoads)
                .AddSurfaceLoads(rotatedSurfaceLoads)
                .AddLoadCombinations(loadCombinations);

            // Checked against the original covers' guids; the dialog only warns, and the file is
            // built after it whatever the result.
            Dialog(originalCovers.Select(x => x.Element.Guid));

            // AddShells gets only the slabs; panels and fictitious shells each go through their
            // own builder method.
            struXMLBuilder
                .AddShells(slabs)
                .AddPanels(panels)
                .AddMaterials(materials)
                .AddPointLoads(rotatedPointLoads)
                .AddLineLoads(rotatedLineLoads)
                .AddSurfaceLoads(rotatedSurfaceLoads)
                .AddBar(elementStruXMLExport.GetTrusses())
                .AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
                .AddAxis(axes)
                .AddStorey(storeys)
                .AddFictitiousBars(fictitiousBarPointLoads)
                .AddFictitiousShells(fictitiousShells)
                .BuildStruXMLResults();
        }

        /// <summary>
        /// Same as Horizontal but keeps elements whose plane is vertical.
        /// </summary>
        public void Vertical()
        {
            var elementGuids = elementJoinedMarkService.GetSlabElements()
                .Where(x => x.GetPlane().IsVerticalPlane())
                .Select(x => x.Element.Guid)
                .ToList();
            elementGuids.AddRange(elementJoinedMarkService.GetFictitiousShellElements()
                .Where(x => x.GetPlane().IsVerticalPlane())
                .Select(x => x.Element.Guid));
            elementGuids.AddRange(elementJoinedMarkService.GetPanelElements().Where(x => x.GetPlane().IsVerticalPlane()).Select(x => x.Element.Guid));
            ElementGuidSelection(elementGuids);
        }

        /// <summary>
        /// The complement of Vertical, so both horizontal and sloped elements are kept.
        /// </summary>
        public void NonVertical()
        {
            var elementGuids = elementJoinedMarkService.GetSlabElements()
                .Where(x => !x.GetPlane().IsVerticalPlane())
                .Select(x => x.Element.Guid)
                .ToList();
            elementGuids.AddRange(elementJoinedMarkService.GetFictitiousShellElements()
                .Where(x => !x.GetPlane().IsVerticalPlane())
                .Select(x => x.Element.Guid));
            elementGuids.AddRange(elementJoinedMarkService.GetPanelElements().Where(x => !x.GetPlane().IsVerticalPlane()).Select(x => x.Element.Guid));
            ElementGuidSelection(elementGuids);
        }

        /// <summary>
        /// Fills each load's comment with the name of the cover it came from, so the source can be
        /// seen in the exported file.
        /// </summary>
        /// <summary>
        /// Moves each load from the element it is assigned to into the place of that element's
        /// rotated copy (same element guid); loads on no exported element are kept as they are.
        /// </summary>
        private static IEnumerable<T> RotateLoads<T>(IEnumerable<T> loads, List<IElementDefinition<ICoverMark>> originalElements, List<IElementDefinition<ICoverMark>> rotatedElements) where T : ILoadGeneric<T> {
            // Runs lazily and searches both lists linearly for each load; if guids repeat, the
            // first match in each list is used.
            foreach (var load in loads) {
                var original = originalElements.FirstOrDefault(x => x.Element.Guid == load.AssignedToElementGuid);
                var rotated = rotatedElements.FirstOrDefault(x => x.Element.Guid == load.AssignedToElementGuid);
                if (original is null || rotated is null) {
                    yield return load;
                    continue;
                }

                yield return load.RotateToNewElementLocation(original.Element.Placement, original.Element.Quaternion, rotated.Element.Placement, rotated.Element.Quaternion);
            }
        }

        /// <summary>
        /// Loads with an empty CoverOriginatedGuid did not come from a cover and keep whatever
        /// comment they had; the loads are changed in place.
        /// </summary>
        private void CoverOriginateComment<T>(IEnumerable<ILoadGeneric<T>> loads) {
            foreach (var load in loads) {
                if (load.CoverOriginatedGuid != Guid.Empty) {
                    load.Comment = unitOfWork.CoverRepository.Get(load.CoverOriginatedGuid).Name;
                }
            }
        }

        /// <summary>
        /// A null or empty string from GetErrors means nothing to report, so no dialog is shown.
        /// </summary>
        private void Dialog(IEnumerable<Guid> elementGuids) {
            string errors = GetErrors(elementGuids.ToList());
            if (string.IsNullOrEmpty(errors)) {
                return;
            }
            MessageLogBoxDialogViewModel messageLogBoxDialogViewModel = new MessageLogBoxDialogViewModel {
                Icon = InformationTypeEnum.Warning
            };
            messageLogBoxDialogViewModel.MessageStringBuilder.AppendLine("Errors:").Append(errors);
            IoC.UI.ShowMessageLog(messageLogBoxDialogViewModel);
        }

        /// <summary>
        /// Builds two texts: errors, a detailed log with guids and full force and moment vectors,
        /// and error, a shorter text shown to the user.
        /// </summary>
        private string GetErrors(List<Guid> elementGuids)
        {
            StringBuilder errors = new StringBuilder();
            StringBuilder error = new StringBuilder();
            var loadCombinationErrors1 = inEquilibrium.LoadCombinationEquilibriumInformation();
            // If every group is in equilibrium, null is returned at once and nothing is logged.
            if (loadCombinationErrors1.All(x => !x.AnyLoadCombinationNotInEquilibrium()))
                return null;

            // Each pass takes the first remaining guid and removes every element of its group, so
            // each group is reported once; for example, with [A, B, C] and one unbalanced group
            // {A, C}, the first pass reports it and drops A and C, and the next drops B, which is
            // in no group.
            while (elementGuids.Any())
            {
                var elementGuid = elementGuids[0];
                // Only the first group containing the element is used.
                var loadCombinationError = loadCombinationErrors1.FirstOrDefault(x => x.ContainsElement(elementGuid));
                if (loadCombinationError == null)
                {
                    elementGuids.RemoveAt(0);
                    continue;
                }
                foreach (var guid in loadCombinationError.GetElements())
                {
                    elementGuids.Remove(guid);
                }

                if (loadCombinationError.AnyLoadCombinationNotInEquilibrium())
                {
                    foreach (var guid in loadCombinationError.GetElements())
                    {
                        var element = unitOfWork.ElementRepository.Get(guid);
                        errors.Append("Element Guid: ").Append(element.Guid).Append(" Name: ").AppendLine(element.Name);
                        error.Append(element.Name).AppendLine(":");
                    }

                    foreach (var loadCombinationGuid in loadCombinationError.GetLoadCombinationGuidsWithErrors())
                    {
                        error.AppendLine(unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).Name);

                        var forces3D = loadCombinationError.GetError(loadCombinationGuid);
                        // Rounding works on a copy with Round(0), so the reported vector is
                        // untouched; if every component rounds to zero, the user text leaves it
                        // out, while the log below always gets both force and moment.
                        if (!forces3D.Force.DeepCopy().Round(0).IsZero())
                        {
                            error.Append("Force: ").AppendLine(forces3D.Force.GetStringMessage());
                        }
                        if (!forces3D.Moment.DeepCopy().Round(0).IsZero())
                        {
                            error.Append("Moment: ").AppendLine(forces3D.Moment.GetStringMessage());
                        }

                        errors.Append(loadCombinationGuid.ToString()).Append(" ")
                            .Append(unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).Name)
                            .AppendLine(" Equilibrium:")
                            .Append("Force: ").AppendLine(forces3D.Force.GetStringMessage())
                            .Append("Moment: ").AppendLine(forces3D.Moment.GetStringMessage());
                    }
                }
            }

            // The detailed text goes to the logger only, never into the dialog.
            if(!string.IsNullOrEmpty(errors.ToString()))
                IoC.Logger.Error(errors.ToString());

            // Can be empty if no unbalanced group contains any of the given guids; Dialog then
            // shows nothing.
            return error.ToString();
        }

        /// <summary>
        /// Reactions from walls on other planes, returned as line loads that ElementGuidSelection
        /// then filters to reaction load cases.
        /// </summary>
        private IEnumerable<ILineLoad3D> GetShellReactions(IEnumerable<IElementDefinition<ICoverMark>> shellList)
        {
            return wallReactionsStruXML.GetWallReactionsOtherPlanes(shellList);
        }

        private IEnumerable<ILineLoad3D> GetVerticalAnchorages(List<IElementDefinition<ICoverMark>> walls)
        {
            // Anchorage forces are kept only in reaction load cases from the printed combinations,
            // which are read again from the repository here.
            var lineLoads = anchorageForceToLineLoadConverter
                .GetAllAnchorageForcesConnectedToWalls(walls)
                .GetLoadsInLoadCases(unitOfWork.LoadCombinationRepository.GetAllToPrint().Select(x => x.ConvertToUniqueGuidReactionLoadCase()))
                .ToList();
            // Dead loads are added without that filter; ElementGuidSelection filters them later by
            // its own set of load case guids.
            lineLoads.AddRange(anchorageForceToLineLoadConverter.GetDeadLoads(walls));
            return lineLoads;
        }

        /// <summary>
        /// Configures the shared builder with the supported segments and the instance's free-edge
        /// guid, then builds this slab's geometry.
        /// </summary>
        private void Set(IElementDefinition<ICoverMark> slab, IEnumerable<LineSegment3D> lineSegments)
        {
            slabGeometryBuilder.SetSupportedLineSegments(lineSegments)
                .SetFreeEdgeGuid(freeEdgeConnectionGuid)
                .Build(slab);
        }
    }
}
