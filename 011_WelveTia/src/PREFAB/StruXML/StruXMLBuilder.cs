/*
 * Assembles a structural model document through a fluent builder and can open it in the external
 * analysis program. SetPath must come first: it stores the target path and starts a new document
 * with a fresh Guid, source name and Danish code setting. Each Add method hands its items to one
 * injected per-kind builder and returns this for chaining. AddLoadCombinations keeps its list so
 * the later support-as-load methods can pass it on, so it must be called before them.
 * BuildStruXMLResults saves to the stored path and, when the setting asks for it, launches the
 * program on the saved file.
 */
using System.Linq;
using Common.Services.Settings;
using Domain.Services.Element;
using Domain.Services.StruXML;
using System.Collections.Generic;
using Common.Interfaces.Document;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Fluent.StruXML;
using Fluent.StruXML.Shells.Geometry;
using PREFAB.StruXML.Bars;
using PREFAB.StruXML.Geometry;
using PREFAB.StruXML.Shells.Panel;
using PREFAB.StruXML.Shells.Wall;
using PREFAB.StruXML.Shells.FictitiousShell;
using WelveTia.StruXML.Materials;
using WelveTia.StruXML.EdgeConnection;
using WelveTia.StruXML.Loads;
using WelveTia.StruXML.PrintFormat.Reactions.Supports;
using WelveTia.StruXML.Shells.Wall;
using PREFAB.StruXML.Supports;
using WelveTia.StruXML.StructureGrid.Axis;
using WelveTia.StruXML.StructureGrid.Storeys;

namespace PREFAB.StruXML
{
    public class StruXMLBuilder : IStruXMLBuilder
    {
        /// <summary>
        /// Set by SetPath and read by BuildStruXMLResults; it is null until SetPath runs.
        /// </summary>
        private string filePath;
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly IFluentStruXML fluentStruXML;
        private readonly FEMDesignFileSelection femDesignFileSelection;
        private readonly AxisStruXMLBuilder axisStruXMLBuilder;
        private readonly StoreyStruXMLBuilder storeyStruXMLBuilder;
        private readonly MaterialStruXMLBuilder materialStruXMLBuilder;
        private readonly PointSupportStruXMLBuilder pointSupportStruXMLBuilder;
        private readonly EdgeConnectionStruXMLBuilder edgeConnectionStruXMLBuilder;
        private readonly SlabStruXMLBuilder slabStruXMLBuilder;
        private readonly FictitiousBarStruXMLBuilder fictitiousBarStruXMLBuilder;
        private readonly FictitiousShellStruXMLBuilder fictitiousShellStruXMLBuilder;
        private readonly PanelStruXMLBuilder panelStruXMLBuilder;
        private readonly SectionStruXMLBuilder sectionStruXMLBuilder;
        private readonly BarStruXMLBuilder barStruXMLBuilder;
        private readonly LoadCaseStruXMLBuilder loadCaseStruXMLBuilder;
        private readonly LoadCombinationStruXMLBuilder loadCombinationStruXMLBuilder;
        private readonly PointLoadStruXMLBuilder pointLoadStruXMLBuilder;
        private readonly LineLoadStruXMLBuilder lineLoadStruXMLBuilder;
        private readonly SurfaceLoadStruXMLBuilder surfaceLoadStruXMLBuilder;
        private readonly StruXMLSupportToLoads struXMLSupportToLoads;
        private readonly StruXMLLineSupportToLoads struXMLLineSupportToLoads;
        /// <summary>
        /// Copy of the list given to AddLoadCombinations. It stays null until that method runs, and
        /// if unset it is passed as null to both support-as-load builders.
        /// </summary>
        private List<ILoadCombination> loadCombinations;
        /// <summary>
        /// Copy of the list given to AddLineSupportsAsLoads.
        /// </summary>
        private List<ILineSupport> lineSupports;

        /// <summary>
        /// Construction only stores the collaborators; no document exists until SetPath is called.
        /// </summary>
        public StruXMLBuilder(IDataServiceSettings dataServiceSettings, IFluentStruXML fluentStruXML, FEMDesignFileSelection femDesignFileSelection,
            AxisStruXMLBuilder axisStruXMLBuilder, StoreyStruXMLBuilder storeyStruXMLBuilder,
            MaterialStruXMLBuilder materialStruXMLBuilder, PointSupportStruXMLBuilder pointSupportStruXMLBuilder,
            EdgeConnectionStruXMLBuilder edgeConnectionStruXMLBuilder, SlabStruXMLBuilder slabStruXMLBuilder,
            LoadCaseStruXMLBuilder loadCaseStruXMLBuilder, LoadCombinationStruXMLBuilder loadCombinationStruXMLBuilder,
            StruXMLSupportToLoads struXMLSupportToLoads, StruXMLLineSupportToLoads struXMLLineSupportToLoads,
            PointLoadStruXMLBuilder pointLoadStruXMLBuilder, LineLoadStruXMLBuilder lineLoadStruXMLBuilder,
            SurfaceLoadStruXMLBuilder surfaceLoadStruXMLBuilder,
            FictitiousBarStruXMLBuilder fictitiousBarStruXMLBuilder,
            FictitiousShellStruXMLBuilder fictitiousShellStruXMLBuilder, PanelStruXMLBuilder panelStruXMLBuilder,
            SectionStruXMLBuilder sectionStruXMLBuilder, BarStruXMLBuilder barStruXMLBuilder)
        {
            this.dataServiceSettings = dataServiceSettings;
            this.fluentStruXML = fluentStruXML;
            this.femDesignFileSelection = femDesignFileSelection;
            this.axisStruXMLBuilder = axisStruXMLBuilder;
            this.storeyStruXMLBuilder = storeyStruXMLBuilder;
            this.materialStruXMLBuilder = materialStruXMLBuilder;
            this.pointSupportStruXMLBuilder = pointSupportStruXMLBuilder;
            this.edgeConnectionStruXMLBuilder = edgeConnectionStruXMLBuilder;
            this.slabStruXMLBuilder = slabStruXMLBuilder;
            this.loadCaseStruXMLBuilder = loadCaseStruXMLBuilder;
            this.loadCombinationStruXMLBuilder = loadCombinationStruXMLBuilder;
            this.struXMLSupportToLoads = struXMLSupportToLoads;
            this.struXMLLineSupportToLoads = struXMLLineSupportToLoads;
            this.pointLoadStruXMLBuilder = pointLoadStruXMLBuilder;
            this.lineLoadStruXMLBuilder = lineLoadStruXMLBuilder;
            this.surfaceLoadStruXMLBuilder = surfaceLoadStruXMLBuilder;
            this.fictitiousBarStruXMLBuilder = fictitiousBarStruXMLBuilder;
            this.fictitiousShellStruXMLBuilder = fictitiousShellStruXMLBuilder;
            this.panelStruXMLBuilder = panelStruXMLBuilder;
            this.sectionStruXMLBuilder = sectionStruXMLBuilder;
            this.barStruXMLBuilder = barStruXMLBuilder;
        }

        /// <summary>
        /// Call before any Add method. Each call starts a document through NewStruXML with a new
        /// random Guid, so two builds get different identifiers.
        /// </summary>
        public IStruXMLBuilder SetPath(string inputFilePath)
        {
            this.filePath = inputFilePath;
            fluentStruXML
                .NewStruXML()
                .SetGuid(System.Guid.NewGuid())
                .SetSourceSoftware("PREFAB")
                .SetCountry(PribeDex.Interop.StruXml.Data.Eurocodetype.DK);

            return this;
        }

        public IStruXMLBuilder AddAxis(IEnumerable<IGridLine> axes)
        {
            axisStruXMLBuilder.AddAxes(axes);
            return this;
        }

        public IStruXMLBuilder AddStorey(IEnumerable<IStorey> storeys)
        {
            storeyStruXMLBuilder.AddStoreys(storeys);
            return this;
        }

        public IStruXMLBuilder AddMaterials(IEnumerable<IMaterial> materials)
        {
            materialStruXMLBuilder.AddMaterials(materials);
            return this;
        }

        public IStruXMLBuilder AddLoadCases(IEnumerable<ILoadCase> loadCases)
        {
            loadCaseStruXMLBuilder.AddLoadCases(loadCases);
            return this;
        }

        /// <summary>
        /// ToList materializes the combinations so the same list is reused by both support-as-load
        /// methods without enumerating the source again. The combination builder receives that list
        /// to add a reaction load case to it.
        /// </summary>
        public IStruXMLBuilder AddLoadCombinations(IEnumerable<ILoadCombination> inputLoadCombinations)
        {
            loadCombinations = inputLoadCombinations.ToList();
            loadCombinationStruXMLBuilder.AddReactionLoadCaseToLoadCombinations(loadCombinations);
            return this;
        }

        /// <summary>
        /// Support connections and ordinary edge connections go to the same edge connection builder
        /// but through different methods.
        /// </summary>
        public IStruXMLBuilder AddSupportConnections(IEnumerable<IEdgeConnection> edgeConnections)
        {
            edgeConnectionStruXMLBuilder.AddSupportConnections(edgeConnections);
            return this;
        }

        public IStruXMLBuilder AddEdgeConnections(IEnumerable<IEdgeConnection> edgeConnections)
        {
            edgeConnectionStruXMLBuilder.AddEdgeConnections(edgeConnections);
            return this;
        }

        public IStruXMLBuilder AddPointSupports(IEnumerable<IPointSupport> pointSupports)
        {
            pointSupportStruXMLBuilder.AddPointSupports(pointSupports);
            return this;
        }
        
        public IStruXMLBuilder AddPointLoads(IEnumerable<IPointLoad> pointLoads)
        {
            pointLoadStruXMLBuilder.AddPointLoads(pointLoads);
            return this;
        }
        public IStruXMLBuilder AddLineLoads(IEnumerable<ILineLoad3D> lineLoads)
        {
            lineLoadStruXMLBuilder.AddLineLoads(lineLoads);
            return this;
        }
        public IStruXMLBuilder AddSurfaceLoads(IEnumerable<ISurfaceLoad3D> surfaceLoads)
        {
            surfaceLoadStruXMLBuilder.AddSurfaceLoads(surfaceLoads);
            return this;
        }
        /// <summary>
        /// Turns point supports into loads using the stored load combinations, so
        /// AddLoadCombinations has to run first.
        /// </summary>
        public IStruXMLBuilder AddPointSupportsAsLoads(IEnumerable<IPointSupport> pointSupports)
        {
            struXMLSupportToLoads.AddSupportAsLoads(pointSupports, loadCombinations);
            return this;
        }

        /// <summary>
        /// Works like the point support variant for line supports; the list is also kept in
        /// lineSupports.
        /// </summary>
        public IStruXMLBuilder AddLineSupportsAsLoads(IEnumerable<ILineSupport> inputLineSupports)
        {
            lineSupports = inputLineSupports.ToList();
            struXMLLineSupportToLoads.AddSupportAsLoads(lineSupports, loadCombinations);
            return this;
        }

        /// <summary>
        /// Slab element definitions are handed to the slab builder's AddSlabs.
        /// </summary>
        public IStruXMLBuilder AddShells(IEnumerable<IElementDefinition<ISlabMark>> shells)
        {
            slabStruXMLBuilder.AddSlabs(shells);
            return this;
        }

        public IStruXMLBuilder AddFictitiousBars(IEnumerable<IElementDefinition<IFictitiousBarMark>> bars)
        {
            fictitiousBarStruXMLBuilder.AddFictitiousBars(bars);
            return this;
        }

        public IStruXMLBuilder AddFictitiousShells(IEnumerable<IElementDefinition<IFictitiousShellMark>> shells)
        {
            fictitiousShellStruXMLBuilder.AddFictitiousShells(shells);
            return this;
        }

        public IStruXMLBuilder AddPanels(IEnumerable<IElementDefinition<IPanelMark>> panels)
        {
            panelStruXMLBuilder.AddPanels(panels);
            return this;
        }

        public IStruXMLBuilder AddSections(IEnumerable<System.Guid> sections)
        {
            sectionStruXMLBuilder.AddSections(sections);
            return this;
        }

        /// <summary>
        /// Bars are passed to the bar builder's AddTrusses method.
        /// </summary>
        public IStruXMLBuilder AddBar(IEnumerable<IElementDefinition<IBarMark>> bars)
        {
            barStruXMLBuilder.AddTrusses(bars);
            return this;
        }

        /// <summary>
        /// Does not touch this builder's state; it forwards to the static GeometryBuilder and
        /// returns whatever that produces for the given outer geometry.
        /// </summary>
        public T AddGeometry<T>(IOuterGeometry<T> builder, IGeometry geometry)
        {
            return GeometryBuilder.AddGeometry(builder, geometry);
        }

        /// <summary>
        /// Exposes the fluent builder so callers can add content the Add methods do not cover; that
        /// content goes into the same document that BuildStruXMLResults saves.
        /// </summary>
        public IFluentStruXML GetStruXMLBuilder()
        {
            return fluentStruXML;
        }

        /// <summary>
        /// Saving always happens and opening is optional. When no installation is found,
        /// InstallationDirectory yields an empty string, and that string is passed on unchanged.
        /// </summary>
        public void BuildStruXMLResults()
        {
            fluentStruXML.Save(filePath);
            if (dataServiceSettings.GetOpenStruXML())
            {
                var installDir = femDesignFileSelection.InstallationDirectory();
                fluentStruXML.RunFileWithFEMDesign(installDir, filePath);
            }
        }
    }
}
