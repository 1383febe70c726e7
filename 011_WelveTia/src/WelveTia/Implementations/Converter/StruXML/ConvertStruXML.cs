/*
 * Builds one DimensionContext from the StruXML data by running a fixed sequence of converter
 * services and gathering their results. Several steps feed the next: sections are converted before
 * merged sections are turned into section materials. Those section materials drive the element
 * conversion, and the converted elements supply the planes for surface loads. The edge-type
 * converter is shared state: it is cleaned, its collected connections are renamed and appended to
 * the library connections, its error text is read, and then it is cleaned again. Error messages
 * from the edge, line-support and point-connection converters are joined and handed to the
 * validator before the context is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Models.ProjectInformation;
using Domain.Converter;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements;
using Domain.Converter.StruXML.Supports;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;
using Domain.Validation;

namespace WelveTia.Implementations.Converter.StruXML
{
    public class ConvertStruXML : IConvertStruXML
    {
        /// <summary>
        /// Every collaborator is injected and held read-only; only Convert and
        /// RenameCustomDefaultConnections use them.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IStruXMLValidator struXMLValidator;
        private readonly IElementConverterService elementConverterService;
        private readonly IProjectInformationConverterService projectInformationConverterService;
        private readonly IPrintSettingsConverterService printSettingsConverterService;
        private readonly IEyeshotSettingsConverterService eyeshotSettingsConverterService;
        private readonly IEdgeTypeLibraryConverter edgeTypeLibraryConverter;
        private readonly IMaterialConverterService materialConverterService;
        private readonly IAxisConverterService axisConverterService;
        private readonly IStoreyConverterService storeyConverterService;
        private readonly ILoadCombinationConverterService loadCombinationConverterService;
        private readonly ILoadCombinationLoadCaseConverterService loadCombinationLoadCaseConverterService;
        private readonly ILoadCaseConverterService loadCaseConverterService;
        private readonly ISectionConverterService sectionConverterService;
        private readonly ISectionMaterialConverterService sectionMaterialConverterService;
        private readonly global::Domain.Converter.StruXML.Loads.IPointLoadConverterService pointLoadConverterService;
        private readonly global::Domain.Converter.StruXML.Loads.ILineLoadConverterService lineLoadConverterService;
        private readonly global::Domain.Converter.StruXML.Loads.ISurfaceLoadConverterService surfaceLoadConverterService;
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly IPointConnectionTypeLibraryConverter pointConnectionTypeLibraryConverter;
        private readonly IPointConnectionConverterService pointConnectionConverterService;
        private readonly ILineSupportConverterService lineSupportConverterService;
        private readonly IPointSupportConverterService pointSupportConverterService;

        /// <summary>
        /// Stores each dependency as given, with no null checks, so a missing service shows up only
        /// when Convert calls it.
        /// </summary>
        public ConvertStruXML(IUnitOfWork unitOfWork,
            IStruXMLValidator struXMLValidator,
            IElementConverterService elementConverterService,
            IProjectInformationConverterService projectInformationConverterService,
            IPrintSettingsConverterService printSettingsConverterService,
            IEdgeTypeLibraryConverter edgeTypeLibraryConverter,
            IEyeshotSettingsConverterService eyeshotSettingsConverterService,
            IMaterialConverterService materialConverterService,
            IAxisConverterService axisConverterService,
            IStoreyConverterService storeyConverterService,
            ILoadCombinationConverterService loadCombinationConverterService,
            ILoadCombinationLoadCaseConverterService loadCombinationLoadCaseConverterService,
            ILoadCaseConverterService loadCaseConverterService,
            ISectionConverterService sectionConverterService,
            ISectionMaterialConverterService sectionMaterialConverterService,
            global::Domain.Converter.StruXML.Loads.IPointLoadConverterService pointLoadConverterService,
            global::Domain.Converter.StruXML.Loads.ILineLoadConverterService lineLoadConverterService,
            global::Domain.Converter.StruXML.Loads.ISurfaceLoadConverterService surfaceLoadConverterService,
            IEdgeTypeConverter edgeTypeConverter,
            IPointConnectionTypeLibraryConverter pointConnectionTypeLibraryConverter,
            IPointConnectionConverterService pointConnectionConverterService,
            ILineSupportConverterService lineSupportConverterService,
            IPointSupportConverterService pointSupportConverterService)
        {
            this.unitOfWork = unitOfWork;
            this.struXMLValidator = struXMLValidator;
            this.elementConverterService = elementConverterService;
            this.projectInformationConverterService = projectInformationConverterService;
            this.printSettingsConverterService = printSettingsConverterService;
            this.edgeTypeLibraryConverter = edgeTypeLibraryConverter;
            this.materialConverterService = materialConverterService;
            this.axisConverterService = axisConverterService;
            this.eyeshotSettingsConverterService = eyeshotSettingsConverterService;
            this.storeyConverterService = storeyConverterService;
            this.loadCombinationConverterService = loadCombinationConverterService;
            this.loadCombinationLoadCaseConverterService = loadCombinationLoadCaseConverterService;
            this.loadCaseConverterService = loadCaseConverterService;
            this.sectionConverterService = sectionConverterService;
            this.sectionMaterialConverterService = sectionMaterialConverterService;
            this.pointLoadConverterService = pointLoadConverterService;
            this.lineLoadConverterService = lineLoadConverterService;
            this.surfaceLoadConverterService = surfaceLoadConverterService;
            this.edgeTypeConverter = edgeTypeConverter;
            this.pointConnectionTypeLibraryConverter = pointConnectionTypeLibraryConverter;
            this.pointConnectionConverterService = pointConnectionConverterService;
            this.lineSupportConverterService = lineSupportConverterService;
            this.pointSupportConverterService = pointSupportConverterService;
        }

        /// <summary>
        /// Each call reruns every converter against the injected services and returns a new
        /// context; the FEM and bar result lists always start empty.
        /// </summary>
        public DimensionContext Convert()
        {
            // First of two cleanups of the edge-type converter; the second runs only after its
            // connections and error message have been read below.
            this.edgeTypeConverter.CleanEdgeConnections();

            var edgeConnections = this.edgeTypeLibraryConverter.Convert();
            // Material conversion runs once here; the concrete, steel and timber lists are read
            // straight after it, while the cross-laminated timber and orthotropic shell getters
            // are only read when the context is built.
            var materials = this.materialConverterService.Convert();
            var concrete = this.materialConverterService.GetConcreteMaterials();
            var steel = this.materialConverterService.GetSteelMaterials();
            var timber = this.materialConverterService.GetTimberMaterials();
            var gridLines = this.axisConverterService.Convert();
            var storeys = this.storeyConverterService.Convert();
            var loadCases = this.loadCaseConverterService.Convert();
            var loadCombinationLoadCases = this.loadCombinationLoadCaseConverterService.Convert();
            var loadCombinations = this.loadCombinationConverterService.Convert();

            // ToList fixes the section list now, before GetMergedSections is read on the same
            // service in the next step.
            var sections = this.sectionConverterService.Convert().ToList();
            // Section materials are built from the merged sections rather than the list above, and
            // are materialized so the element conversion and the context share the same list.
            var sectionMaterials = this.sectionMaterialConverterService.Convert(this.sectionConverterService.GetMergedSections()).ToList();
            // The element conversion returns nothing; its output is read back through GetElements
            // and the mark getters, both for surface loads below and when the context is built.
            this.elementConverterService.Convert(sectionMaterials);

            var lineSupports = this.lineSupportConverterService.Convert();
            var pointSupports = this.pointSupportConverterService.Convert();

            var pointLoads = this.pointLoadConverterService.Convert();
            var lineLoads = this.lineLoadConverterService.Convert();
            // Surface loads are given the unique planes of the elements converted above, so this
            // call has to stay after the element conversion.
            var surfaceLoads = this.surfaceLoadConverterService.Convert(this.elementConverterService.GetElements().GetUniquePlanes());

            // Custom connections gathered by the edge-type converter are renamed now and appended
            // after the library connections; because the rename builds its own list immediately,
            // the Concat keeps that list even after the converter is cleaned further down.
            edgeConnections = edgeConnections.Concat(this.RenameCustomDefaultConnections());

            // Collects one line per reported error and stays empty when none of the checked
            // converters has a message.
            StringBuilder errorStringBuilder = new();

            // Only one edge-related message is kept: the library converter's text is added just
            // when the edge-type converter has none.
            if (!string.IsNullOrWhiteSpace(this.edgeTypeConverter.GetErrorMessage()))
            {
                errorStringBuilder.AppendLine(this.edgeTypeConverter.GetErrorMessage());
            }
            else if (!string.IsNullOrWhiteSpace(this.edgeTypeLibraryConverter.GetErrorMessage()))
            {
                errorStringBuilder.AppendLine(this.edgeTypeLibraryConverter.GetErrorMessage());
            }

            // The line-support message is checked on its own, so it can be added alongside either
            // edge message.
            if (!string.IsNullOrWhiteSpace(this.lineSupportConverterService.GetErrorMessage()))
            {
                errorStringBuilder.AppendLine(this.lineSupportConverterService.GetErrorMessage());
            }

            // Second cleanup, after the custom connections and edge error message have already
            // been taken.
            this.edgeTypeConverter.CleanEdgeConnections();

            // Point connection types are converted only after the edge-type cleanup, and their
            // error text joins the same builder.
            var pointConnectionTypes = this.pointConnectionTypeLibraryConverter.Convert();
            if (!string.IsNullOrWhiteSpace(this.pointConnectionTypeLibraryConverter.GetErrorMessage()))
            {
                errorStringBuilder.AppendLine(this.pointConnectionTypeLibraryConverter.GetErrorMessage());
            }

            // Point connections report no error text here, so they never add to the builder.
            var pointConnections = this.pointConnectionConverterService.Convert();

            // The joined text, which may be empty, goes to the validator before any context is
            // assembled; the return value is not used here.
            this.struXMLValidator.IsFileValid(errorStringBuilder.ToString());

            // Remaining pieces are produced during initialization: project defaults from the unit
            // of work's viewer-mode flag, the further material getters, print, Eyeshot and
            // project-information conversions, and the element marks.
            return new DimensionContext
            {
                DefaultProjectInformation = new DefaultProjectInformation(this.unitOfWork.DefaultProjectInformationRepository.GetIsInViewerMode()),

                Materials = materials,
                Concrete = concrete,
                Steel = steel,
                Timber = timber,
                CrossLaminatedTimber = this.materialConverterService.GetCrossLaminatedTimber(),
                CrossLaminatedTimberLayer = this.materialConverterService.GetCrossLaminatedTimberLayer(),
                CrossLaminatedTimberReductionFactors = this.materialConverterService.GetCrossLaminatedTimberReductionFactors(),
                CrossLaminatedTimberServiceFactors = this.materialConverterService.GetCrossLaminatedTimberServiceFactors(),

                OrthotropicShells = this.materialConverterService.GetOrthotropicShell(),
                OrthotropicShellStiffnesses = this.materialConverterService.GetOrthotropicShellStiffness(),
                OrthotropicShellStrengths = this.materialConverterService.GetOrthotropicShellStrength(),
                OrthotropicShellServiceFactors = this.materialConverterService.GetOrthotropicShellServiceFactors(),

                GridLines = gridLines,
                Storeys = storeys,

                LoadCases = loadCases,
                LoadCombinationLoadCases = loadCombinationLoadCases,
                LoadCombinations = loadCombinations,

                PointLoads = pointLoads,
                LineLoads = lineLoads,
                SurfaceLoads = surfaceLoads,

                Sections = sections,
                SectionMaterials = sectionMaterials,
                PrintSettings = this.printSettingsConverterService.Convert(),
                EdgeConnections = edgeConnections,

                EyeshotSettings = this.eyeshotSettingsConverterService.Convert(),
                OtherProjectInformation = this.projectInformationConverterService.Convert(),

                // Elements
                Elements = this.elementConverterService.GetElements(),
                BarMarks = this.elementConverterService.GetBarMarks(),
                FictitiousShellMarks = this.elementConverterService.GetFictitiousShellMarks(),
                FictitiousBarMarks = this.elementConverterService.GetFictitiousBarMarks(),
                CoverMarks = this.elementConverterService.GetCoverMarks(),
                SlabMarks = this.elementConverterService.GetSlabMarks(),
                PanelMarks = this.elementConverterService.GetPanelMarks(),

                // Results
                FEMResults = new List<IFEMResult>(),
                BarResults = new List<IFEMResult>(),

                // Support
                LineSupports = lineSupports,
                PointSupports = pointSupports,

                // Elements
                PointConnectionTypes = pointConnectionTypes,
                PointConnections = pointConnections
            };
        }

        /// <summary>
        /// Copies the edge-type converter's connections into a new list and renames each object in
        /// place with a one-based counter in returned order, e.g. three connections become Custom
        /// 1, Custom 2 and Custom 3; with none, an empty list is returned.
        /// </summary>
        private List<IEdgeConnection> RenameCustomDefaultConnections()
        {
            List<IEdgeConnection> connections = this.edgeTypeConverter.GetEdgeConnections().ToList();
            int customConnectionNumber = 1;
            foreach (IEdgeConnection connection in connections)
            {
                connection.Name = $"Custom {customConnectionNumber}";
                customConnectionNumber++;
            }

            return connections;
        }
    }
}
