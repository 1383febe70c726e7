/*
 * Keeps the whole in-memory structural model in one place: one repository for each kind of data,
 * such as settings, materials, loads, elements, marks, supports and results, plus three
 * repositories injected through the constructor. Construction starts every repository empty and
 * then copies the prefab defaults into the project, print and viewer settings. ImportData decides
 * whether the incoming context belongs to the file already loaded by comparing project Guids. If
 * it does not, everything is cleared first. Every data repository is then replaced by one built
 * from the context, after a few user choices from the previous load are carried over. ExportData
 * reads every repository back into a context and converts it to a transfer object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Services;
using Common.Services.ProjectInformation;
using Domain.DataTransferObject;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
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
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Bar;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Cover;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Panel;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Shells;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Slab;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.Material;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.PointConnections;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.Supports;
using PREFAB.Implementations.Domain.UnitOfWork.Repositories;
using PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.CrossLaminatedTimber;
using PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.OrthotropicShell;

namespace WelveTia.Implementations.Domain.UnitOfWork
{
    /// <summary>
    /// Implements the domain unit-of-work contract. Most repositories are public properties with
    /// private setters, so only ImportData and Reset swap them. Callers should fetch a repository
    /// through its property after each import rather than keep an older reference.
    /// </summary>
    public class UnitOfWork : global::Domain.UnitOfWork.IUnitOfWork
    {
        #region Private Field

        /// <summary>
        /// Set by ImportData before any repository is rebuilt. SetLoadCombinations, MergeElements
        /// and MergeCovers read it to decide whether to carry values over from the previous load,
        /// so it must be assigned before those helpers run.
        /// </summary>
        private bool isSameFile;

        #endregion

        #region Public Properties

        /// <summary>
        /// Each repository starts with an empty collection or a parameterless instance, so every
        /// property is non-null before the first import.
        /// </summary>
        public global::Domain.UnitOfWork.Repository.IOtherProjectInformationRepository OtherProjectInformationRepository { get; private set; } = new OtherProjectInformationRepository();
        public global::Domain.UnitOfWork.Repository.IPrintSettingsRepository PrintSettingsRepository { get; private set; } = new PrintSettingsRepository();
        public global::Domain.UnitOfWork.Repository.Eyeshot.IEyeshotSettingsRepository EyeshotSettingsRepository { get; private set; } = new EyeshotSettingsRepository();
        public global::Domain.UnitOfWork.Repository.IEdgeConnectionRepository EdgeConnectionRepository { get; private set; } = new EdgeConnectionRepository(new List<IEdgeConnection>());
        public global::Domain.UnitOfWork.Repository.IGridLineRepository GridLineRepository { get; private set; } = new GridLineRepository(new List<IGridLine>());
        public global::Domain.UnitOfWork.Repository.ILoadCaseRepository LoadCaseRepository { get; private set; } = new LoadCaseRepository(new List<ILoadCase>());
        public global::Domain.UnitOfWork.Repository.ILoadCombinationLoadCaseRepository LoadCombinationLoadCaseRepository { get; private set; } = new LoadCombinationLoadCaseRepository(new List<ILoadCombinationLoadCase>());
        public global::Domain.UnitOfWork.Repository.ILoadCombinationRepository LoadCombinationRepository { get; private set; } = new LoadCombinationRepository(new List<ILoadCombination>());
        public global::Domain.UnitOfWork.Repository.Loads.IPointLoadRepository PointLoadRepository { get; private set; } = new PointLoadRepository(new List<IPointLoad>());
        public global::Domain.UnitOfWork.Repository.Loads.ILineLoadRepository LineLoadRepository { get; private set; } = new LineLoadRepository(new List<ILineLoad3D>());
        public global::Domain.UnitOfWork.Repository.Loads.ISurfaceLoadRepository SurfaceLoadRepository { get; private set; } = new SurfaceLoadRepository(new List<ISurfaceLoad3D>());
        public global::Domain.UnitOfWork.Repository.IBarShellResultRepository BarShellResultRepository { get; private set; } = new BarShellResultRepository(new List<IBarShellResult>());
        /// <summary>
        /// The cover point and line loads use the same repository types as the general loads but
        /// are separate instances, so cover loads are stored, cleared and exported apart from the
        /// ordinary point and line loads.
        /// </summary>
        public global::Domain.UnitOfWork.Repository.Loads.IPointLoadRepository CoverPointLoadRepository { get; private set; } = new PointLoadRepository(new List<IPointLoad>());
        public global::Domain.UnitOfWork.Repository.Loads.ILineLoadRepository CoverLineLoadRepository { get; private set; } = new LineLoadRepository(new List<ILineLoad3D>());
        public global::Domain.UnitOfWork.Repository.Supports.ILineSupportRepository LineSupportRepository { get; private set; } = new LineSupportRepository(new List<ILineSupport>());
        public global::Domain.UnitOfWork.Repository.Supports.IPointSupportRepository PointSupportRepository { get; private set; } = new PointSupportRepository(new List<IPointSupport>());
        public global::Domain.UnitOfWork.Repository.IPointSupportResultRepository PointSupportResultRepository { get; private set; } = new PointSupportResultRepository(new List<IPointSupportResult>());
        public global::Domain.UnitOfWork.Repository.PointConnections.IPointConnectionRepository PointConnectionRepository { get; private set; } = new PointConnectionRepository(new List<IPointConnection>());
        public global::Domain.UnitOfWork.Repository.PointConnections.IPointConnectionTypeRepository PointConnectionTypeRepository { get; private set; } = new PointConnectionTypeRepository(new List<IPointConnectionType>());
        public global::Domain.UnitOfWork.Repository.Material.IMaterialRepository MaterialRepository { get; private set; } = new MaterialRepository(new List<IMaterial>());
        public global::Domain.UnitOfWork.Repository.Material.IConcreteMaterialRepository ConcreteMaterialRepository { get; private set; } = new ConcreteMaterialMaterialRepository(new List<IConcrete>());
        public global::Domain.UnitOfWork.Repository.Material.ISteelMaterialRepository SteelMaterialRepositoryRepository { get; private set; } = new SteelMaterialMaterialRepository(new List<ISteel>());
        public global::Domain.UnitOfWork.Repository.Material.ITimberMaterialRepository TimberMaterialRepository { get; private set; } = new TimberMaterialMaterialRepository(new List<ITimber>());
        public global::Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber.ICrossLaminatedTimberRepository CrossLaminatedTimberRepository { get; private set; } = new CrossLaminatedTimberRepository();
        public global::Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber.ICrossLaminatedTimberLayerRepository CrossLaminatedTimberLayerRepository { get; private set; } = new CrossLaminatedTimberLayerRepository();
        public global::Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber.ICrossLaminatedTimberReductionFactorsRepository CrossLaminatedTimberReductionFactorsRepository { get; private set; } = new CrossLaminatedTimberReductionFactorsRepository();
        public global::Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber.ICrossLaminatedTimberServiceFactorsRepository CrossLaminatedTimberServiceFactorsRepository { get; private set; } = new CrossLaminatedTimberServiceFactorsRepository();
        public global::Domain.UnitOfWork.Repository.Material.OrthotropicShell.IOrthotropicShellRepository OrthotropicShellRepository { get; private set; } = new OrthotropicShellRepository();
        public global::Domain.UnitOfWork.Repository.Material.OrthotropicShell.IOrthotropicShellStiffnessesRepository OrthotropicShellStiffnessesRepository { get; private set; } = new OrthotropicShellStiffnessesRepository();
        public global::Domain.UnitOfWork.Repository.Material.OrthotropicShell.IOrthotropicShellStrengthsRepository OrthotropicShellStrengthsRepository { get; private set; } = new OrthotropicShellStrengthsRepository();
        public global::Domain.UnitOfWork.Repository.Material.OrthotropicShell.IOrthotropicShellServiceFactorsRepository OrthotropicShellServiceFactorsRepository { get; private set; } = new OrthotropicShellServiceFactorsRepository();
        public global::Domain.UnitOfWork.Repository.ISectionRepository SectionRepository { get; private set; } = new SectionRepository(new List<ISection>());
        public global::Domain.UnitOfWork.Repository.ISectionMaterialRepository SectionMaterialRepository { get; private set; } = new SectionMaterialRepository(new List<ISectionMaterial>());
        public global::Domain.UnitOfWork.Repository.ElementTypes.ISlabRepository SlabRepository { get; private set; } = new SlabRepository(new List<ISlabMark>());
        public global::Domain.UnitOfWork.Repository.ElementTypes.IPanelRepository PanelRepository { get; private set; } = new PanelRepository(new List<IPanelMark>());
        public global::Domain.UnitOfWork.Repository.ElementTypes.ICoverRepository CoverRepository { get; private set; } = new CoverRepository(new List<ICoverMark>());
        public global::Domain.UnitOfWork.Repository.ElementTypes.IFictitiousShellRepository FictitiousShellRepository { get; private set; } = new FictitiousShellRepository(new List<IFictitiousShellMark>());
        public global::Domain.UnitOfWork.Repository.ElementTypes.IBarRepository BarRepository { get; private set; } = new BarRepository(new List<IBarMark>());
        public global::Domain.UnitOfWork.Repository.ElementTypes.IFictitiousBarRepository FictitiousBarRepository { get; private set; } = new FictitiousBarRepository(new List<IFictitiousBarMark>());
        public global::Domain.UnitOfWork.Repository.IStoreyRepository StoreyRepository { get; private set; } = new StoreyRepository(new List<IStorey>());
        public global::Domain.UnitOfWork.Repository.IFEMResultRepository FEMResultRepository { get; private set; } = new FEMResultRepository(new List<IFEMResult>());
        /// <summary>
        /// The bar results repository is built over IFEMResult items, the same element type the FEM
        /// result repository holds, but as a separate instance with its own export field.
        /// </summary>
        public global::Domain.UnitOfWork.Repository.IBarResultRepository BarResultRepository { get; private set; } = new BarResultRepository(new List<IFEMResult>());
        public global::Domain.UnitOfWork.Repository.IDimensionResultRepository DimensionResultRepository { get; private set; } = new DimensionResultRepository(new List<IDimensionResult>());

        #endregion

        #region Constructor

        /// <summary>
        /// The three injected repositories are not created here. Prefab settings and default
        /// project information are get-only and keep the instance passed in for the life of this
        /// object. The element repository is replaced on every import.
        /// </summary>
        public UnitOfWork(IDefaultProjectInformationRepository defaultProjectInformationRepository, global::Domain.UnitOfWork.Repository.PrefabSettings.IPrefabSettingsRepository prefabSettingsRepository, global::Domain.UnitOfWork.Repository.IElementRepository elementRepository)
        {
            // PrefabSettingsRepository must be assigned before DefaultStartUp, because that method
            // reads every default from it.
            DefaultProjectInformationRepository = defaultProjectInformationRepository;
            PrefabSettingsRepository = prefabSettingsRepository;
            ElementRepository = elementRepository;
            // Runs after the property initializers, so the settings repositories it writes into
            // already exist.
            DefaultStartUp();
        }

        #endregion

        #region Repositories

        /// <summary>
        /// Source of the defaults that DefaultStartUp copies into the project, print and viewer
        /// settings.
        /// </summary>
        public global::Domain.UnitOfWork.Repository.PrefabSettings.IPrefabSettingsRepository PrefabSettingsRepository { get; }
        public IDefaultProjectInformationRepository DefaultProjectInformationRepository { get; }
        /// <summary>
        /// Starts as the injected instance, but ImportData replaces it with a new ElementRepository
        /// built from the merged elements.
        /// </summary>
        public global::Domain.UnitOfWork.Repository.IElementRepository ElementRepository { get; private set; }
        #endregion


        #region Properties

        public long Size { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads a complete model from the context and always returns true. Settings repositories
        /// are updated in place and receive the same-file flag. Every data repository is replaced
        /// by a new instance over the incoming collection, so nothing from the previous load
        /// survives unless a merge helper copies it over explicitly.
        /// </summary>
        public bool ImportData(DimensionContext dimensionContext)
        {

            // Viewer mode is written before the same-file check and before any Reset, straight
            // from the incoming context.
            DefaultProjectInformationRepository.UpdateIsInViewerMode(dimensionContext.DefaultProjectInformation.ViewerMode);
            // Cached in the field because the merge helpers called further down read it rather
            // than taking it as a parameter.
            isSameFile = IsSameFile(dimensionContext);

            // For a different file, clear everything first. The settings repositories are swapped
            // for new instances, and the data repositories are emptied before they are replaced
            // below.
            if (!isSameFile) { Reset(); }

            // The same-file flag is passed into each settings update, so the repository can choose
            // what to keep from the current state.
            DefaultProjectInformationRepository.UpdateAllDefaultProjectInformation(dimensionContext.DefaultProjectInformation, isSameFile);
            OtherProjectInformationRepository.UpdateAllOtherProjectInformation(dimensionContext.OtherProjectInformation, isSameFile);
            PrintSettingsRepository.SetAllPrintSettings(dimensionContext.PrintSettings, isSameFile);
            EyeshotSettingsRepository.SetAllEyeshotSettings(dimensionContext.EyeshotSettings, isSameFile);

            // Materials and their specialised tables are wrapped as given. The context collections
            // are handed straight to the new repositories without being copied.
            MaterialRepository = new MaterialRepository(dimensionContext.Materials);
            ConcreteMaterialRepository = new ConcreteMaterialMaterialRepository(dimensionContext.Concrete);
            SteelMaterialRepositoryRepository = new SteelMaterialMaterialRepository(dimensionContext.Steel);
            TimberMaterialRepository = new TimberMaterialMaterialRepository(dimensionContext.Timber);
            CrossLaminatedTimberRepository = new CrossLaminatedTimberRepository(dimensionContext.CrossLaminatedTimber);
            CrossLaminatedTimberLayerRepository = new CrossLaminatedTimberLayerRepository(dimensionContext.CrossLaminatedTimberLayer);
            CrossLaminatedTimberReductionFactorsRepository = new CrossLaminatedTimberReductionFactorsRepository(dimensionContext.CrossLaminatedTimberReductionFactors);
            CrossLaminatedTimberServiceFactorsRepository = new CrossLaminatedTimberServiceFactorsRepository(dimensionContext.CrossLaminatedTimberServiceFactors);
            OrthotropicShellRepository = new OrthotropicShellRepository(dimensionContext.OrthotropicShells);
            OrthotropicShellStiffnessesRepository = new OrthotropicShellStiffnessesRepository(dimensionContext.OrthotropicShellStiffnesses);
            OrthotropicShellStrengthsRepository = new OrthotropicShellStrengthsRepository(dimensionContext.OrthotropicShellStrengths);
            OrthotropicShellServiceFactorsRepository = new OrthotropicShellServiceFactorsRepository(dimensionContext.OrthotropicShellServiceFactors);

            GridLineRepository = new GridLineRepository(dimensionContext.GridLines);
            StoreyRepository = new StoreyRepository(dimensionContext.Storeys);
            
            LoadCaseRepository = new LoadCaseRepository(dimensionContext.LoadCases);
            // The argument is evaluated before the property is reassigned, so SetLoadCombinations
            // still reads the repository from the previous load. Moving the assignment first would
            // make every lookup miss.
            LoadCombinationRepository = new LoadCombinationRepository(SetLoadCombinations(dimensionContext.LoadCombinations));
            // The null-conditional means a null collection in the context reaches the repository
            // constructor as null rather than as an empty list.
            LoadCombinationLoadCaseRepository = new LoadCombinationLoadCaseRepository(dimensionContext.LoadCombinationLoadCases?.ToList());

            PointLoadRepository = new PointLoadRepository(dimensionContext.PointLoads?.ToList());
            LineLoadRepository = new LineLoadRepository(dimensionContext.LineLoads?.ToList());
            SurfaceLoadRepository = new SurfaceLoadRepository(dimensionContext.SurfaceLoads?.ToList());

            SectionRepository = new SectionRepository(dimensionContext.Sections);
            SectionMaterialRepository = new SectionMaterialRepository(dimensionContext.SectionMaterials);

            // MergeElements reads the element repository still holding the previous load, for the
            // same reason as the load combinations above.
            ElementRepository = new ElementRepository(MergeElements(dimensionContext.Elements));
            SlabRepository = new SlabRepository(dimensionContext.SlabMarks);
            PanelRepository = new PanelRepository(dimensionContext.PanelMarks);
            // MergeCovers likewise reads the old cover repository before it is replaced here.
            CoverRepository = new CoverRepository(MergeCovers(dimensionContext.CoverMarks));
            EdgeConnectionRepository = new EdgeConnectionRepository(dimensionContext.EdgeConnections);
            BarRepository = new BarRepository(dimensionContext.BarMarks);
            FictitiousShellRepository = new FictitiousShellRepository(dimensionContext.FictitiousShellMarks);
            FictitiousBarRepository = new FictitiousBarRepository(dimensionContext.FictitiousBarMarks);

            // Unlike its neighbours, the FEM results are converted with ToList without a
            // null-conditional.
            FEMResultRepository = new FEMResultRepository(dimensionContext.FEMResults.ToList());
            BarResultRepository = new BarResultRepository(dimensionContext.BarResults?.ToList());
            BarShellResultRepository = new BarShellResultRepository(dimensionContext.BarShellResults);
            DimensionResultRepository = new DimensionResultRepository(dimensionContext.DimensionResults?.ToList());

            CoverPointLoadRepository = new PointLoadRepository(dimensionContext.CoverPointLoads?.ToList());
            CoverLineLoadRepository = new LineLoadRepository(dimensionContext.CoverLineLoads?.ToList());
            LineSupportRepository = new LineSupportRepository(dimensionContext.LineSupports);
            PointSupportRepository = new PointSupportRepository(dimensionContext.PointSupports);
            PointSupportResultRepository = new PointSupportResultRepository(dimensionContext.PointSupportResults);
            PointConnectionRepository = new PointConnectionRepository(dimensionContext.PointConnections);
            PointConnectionTypeRepository = new PointConnectionTypeRepository(dimensionContext.PointConnectionTypes);

            // No failure is signalled through the return value; every path that completes reaches
            // this line.
            return true;
        }

        /// <summary>
        /// Builds a fresh DimensionContext from GetAll on every repository, with one field per
        /// repository. The result is converted to a transfer object, so a repository added here
        /// must also get a field in the context.
        /// </summary>
        public DimensionContextDto ExportData()
        {
            DimensionContext dimensionContext = new()
            {
                DefaultProjectInformation = DefaultProjectInformationRepository.GetAllDefaultProjectInformation(),
                OtherProjectInformation = OtherProjectInformationRepository.GetAllOtherProjectInformation(),
                PrintSettings = PrintSettingsRepository.GetAllPrintSettings(),
                EyeshotSettings = EyeshotSettingsRepository.GetAllEyeshotSettings(),

                Materials = MaterialRepository.GetAll(),
                Concrete=ConcreteMaterialRepository.GetAll(),        
                Steel= SteelMaterialRepositoryRepository.GetAll(),
                Timber=TimberMaterialRepository.GetAll(),
                CrossLaminatedTimber=CrossLaminatedTimberRepository.GetAll(),
                CrossLaminatedTimberLayer=CrossLaminatedTimberLayerRepository.GetAll(),
                CrossLaminatedTimberReductionFactors=CrossLaminatedTimberReductionFactorsRepository.GetAll(),
                CrossLaminatedTimberServiceFactors=CrossLaminatedTimberServiceFactorsRepository.GetAll(),
                OrthotropicShells=OrthotropicShellRepository.GetAll(),
                OrthotropicShellStiffnesses=OrthotropicShellStiffnessesRepository.GetAll(),
                OrthotropicShellStrengths=OrthotropicShellStrengthsRepository.GetAll(),
                OrthotropicShellServiceFactors=OrthotropicShellServiceFactorsRepository.GetAll(),
                
                GridLines = GridLineRepository.GetAll(),
                Storeys = StoreyRepository.GetAll(),
                
                LoadCases = LoadCaseRepository.GetAll(),
                LoadCombinationLoadCases = LoadCombinationLoadCaseRepository.GetAll(),
                LoadCombinations = LoadCombinationRepository.GetAll(),
                
                PointLoads = PointLoadRepository.GetAll(),
                LineLoads = LineLoadRepository.GetAll(),
                SurfaceLoads = SurfaceLoadRepository.GetAll(),

                Sections = SectionRepository.GetAll(),
                SectionMaterials = SectionMaterialRepository.GetAll(),
                
                Elements = ElementRepository.GetAll(),
                SlabMarks = SlabRepository.GetAll(),
                PanelMarks = PanelRepository.GetAll(),
                CoverMarks = CoverRepository.GetAll(),
                BarMarks = BarRepository.GetAll(),
                FictitiousBarMarks = FictitiousBarRepository.GetAll(),
                FictitiousShellMarks = FictitiousShellRepository.GetAll(),
                EdgeConnections = EdgeConnectionRepository.GetAll(),
                
                FEMResults = FEMResultRepository.GetAll(),
                BarResults = BarResultRepository.GetAll(),
                DimensionResults = DimensionResultRepository.GetAll(),
                BarShellResults = BarShellResultRepository.GetAll(),
                
                CoverPointLoads = CoverPointLoadRepository.GetAll(),
                CoverLineLoads = CoverLineLoadRepository.GetAll(),

                LineSupports = LineSupportRepository.GetAll(),
                PointSupports = PointSupportRepository.GetAll(),
                PointSupportResults = PointSupportResultRepository.GetAll(),

                PointConnections = PointConnectionRepository.GetAll(),
                PointConnectionTypes = PointConnectionTypeRepository.GetAll()
            };

            // The context is only a temporary holder; callers receive the converted DTO.
            return dimensionContext.ConvertToDto();
        }

        /// <summary>
        /// The three settings repositories are replaced with newly constructed instances. Every
        /// data repository keeps its instance and is emptied with RemoveAll, so references a caller
        /// already holds see the cleared state.
        /// </summary>
        public void Reset()
        {
            // A new project-information repository also drops the stored Guid, so a later
            // IsSameFile compares against whatever a fresh repository reports.
            OtherProjectInformationRepository = new OtherProjectInformationRepository();
            PrintSettingsRepository = new PrintSettingsRepository();
            EyeshotSettingsRepository = new EyeshotSettingsRepository();

            // Clears the element repository in place, including the injected instance if no import
            // has replaced it yet.
            EdgeConnectionRepository.RemoveAll();
            ElementRepository.RemoveAll();
            GridLineRepository.RemoveAll();
            
            LoadCaseRepository.RemoveAll();
            LoadCombinationLoadCaseRepository.RemoveAll();
            LoadCombinationRepository.RemoveAll();
            
            PointLoadRepository.RemoveAll();
            LineLoadRepository.RemoveAll();
            SurfaceLoadRepository.RemoveAll();

            CoverPointLoadRepository.RemoveAll();
            CoverLineLoadRepository.RemoveAll();
            
            LineSupportRepository.RemoveAll();
            PointSupportRepository.RemoveAll();
            
            MaterialRepository.RemoveAll();
            ConcreteMaterialRepository.RemoveAll();
            SteelMaterialRepositoryRepository.RemoveAll();
            TimberMaterialRepository.RemoveAll();
            CrossLaminatedTimberRepository.RemoveAll();
            CrossLaminatedTimberLayerRepository.RemoveAll();
            CrossLaminatedTimberReductionFactorsRepository.RemoveAll();
            CrossLaminatedTimberServiceFactorsRepository.RemoveAll();
            OrthotropicShellRepository.RemoveAll();
            OrthotropicShellStiffnessesRepository.RemoveAll();
            OrthotropicShellStrengthsRepository.RemoveAll();
            OrthotropicShellServiceFactorsRepository.RemoveAll();
            
            SectionRepository.RemoveAll();
            SectionMaterialRepository.RemoveAll();
            
            SlabRepository.RemoveAll();
            PanelRepository.RemoveAll();
            CoverRepository.RemoveAll();
            FictitiousShellRepository.RemoveAll();
            BarRepository.RemoveAll();
            FictitiousBarRepository.RemoveAll();
            
            StoreyRepository.RemoveAll();

            FEMResultRepository.RemoveAll();
            BarResultRepository.RemoveAll();
            DimensionResultRepository.RemoveAll();
            BarShellResultRepository.RemoveAll();
            PointSupportResultRepository.RemoveAll();
            
            PointConnectionRepository.RemoveAll();
            PointConnectionTypeRepository.RemoveAll();
        }

        /// <summary>
        /// Two loads count as the same file only when the incoming project Guid is set and equals
        /// the one held now. For example, an incoming Guid of Guid.Empty gives false even if the
        /// current repository also reports Guid.Empty, so a project without a Guid is always
        /// treated as new.
        /// </summary>
        private bool IsSameFile(DimensionContext dimensionContext)
        {
            // Guards against two unset Guids matching each other and wrongly triggering the merge
            // path.
            if (dimensionContext.OtherProjectInformation.Guid == Guid.Empty) { return false; }
            return OtherProjectInformationRepository.GetGuid() == dimensionContext.OtherProjectInformation.Guid;
        }

        /// <summary>
        /// Carries the user's print choice for load combinations across a reload of the same file.
        /// For a different file the input is returned as it is, without being materialised.
        /// </summary>
        private IEnumerable<ILoadCombination> SetLoadCombinations(IEnumerable<ILoadCombination> loadCombinations)
        {
            if (isSameFile == false) { return loadCombinations; }

            // Materialised once so the flag changes below are made on the same objects that are
            // returned and stored.
            var list = loadCombinations.ToList();
            foreach (var loadCombination in list)
            {
                // Looks up the previous load's combination by Guid. Combinations that are new in
                // this import find nothing and keep their incoming Print value.
                var oldLoadCombination = LoadCombinationRepository.Get(loadCombination.Guid);
                if (oldLoadCombination is null) { continue; }
                // The print choice is kept only for combinations that were active before. For an
                // inactive old combination the incoming Print value wins.
                if (!oldLoadCombination.Active) { continue; }
                // Mutates the incoming object in place, so the context passed to ImportData is
                // changed as well.
                loadCombination.Print = oldLoadCombination.Print;
            }
            return list;
        }
        /// <summary>
        /// Restores two per-element user flags from the previous load of the same file. It then
        /// makes printing consistent per plane: if any element on a plane is not printed, none on
        /// that plane is. For a different file the elements pass through unchanged.
        /// </summary>
        private IEnumerable<IElement> MergeElements(IEnumerable<IElement> elements)
        {
            if (isSameFile == false) { return elements; }

            var list = elements.ToList();
            foreach (var element in list)
            {
                // Matches old and new elements by Guid. Elements without a match keep whatever
                // flags the import supplied.
                var oldElement = ElementRepository.Get(element.Guid);
                if (oldElement is null) { continue; }
                element.IsStabilizingElement = oldElement.IsStabilizingElement;
                element.IsElementPrinted = oldElement.IsElementPrinted;
            }

            // Planes come from the geometry extension methods over the merged list, so they
            // reflect the flags just restored above.
            var planeList = list.GetUniquePlanes();
            foreach (var plane in planeList)
            {
                // Every element that GetOnPlane returns for this plane, whatever its current print
                // flag.
                var visibleElementsInPlane = list.GetOnPlane(plane).ToList();
                // Leaves the plane untouched only when every element on it is printed. For
                // example, with three elements on a plane where one has IsElementPrinted false,
                // all three end up false.
                if (!visibleElementsInPlane.Any(x => x.IsElementPrinted == false)) { continue; }
                foreach (var element in visibleElementsInPlane)
                {
                    // The flag only ever moves from true to false here. A plane is never switched
                    // back on, and an element that GetOnPlane returns for several planes can be
                    // turned off by any of them.
                    element.IsElementPrinted = false;
                }
            }

            return list;
        }
        /// <summary>
        /// Keeps the user's cover alignment and thickness when the same file is reloaded, matching
        /// covers by Guid. For a different file the marks pass through unchanged.
        /// </summary>
        private IEnumerable<ICoverMark> MergeCovers(IEnumerable<ICoverMark> dimensionContextCoverMarks)
        {
            if (isSameFile == false) { return dimensionContextCoverMarks; }

            var list = dimensionContextCoverMarks.ToList();
            foreach (var coverMark in list)
            {
                // Reads the cover repository from the previous load, because ImportData calls this
                // before replacing it. Unmatched covers keep their imported values.
                var oldCover = CoverRepository.Get(coverMark.Guid);
                if (oldCover is null) { continue; }
                coverMark.PhysicalAlignment = oldCover.PhysicalAlignment;
                coverMark.Thickness = oldCover.Thickness;
            }
            return list;
        }

        /// <summary>
        /// Copies the prefab defaults into the project, print and viewer settings repositories. It
        /// is called only from the constructor, so it writes into the instances created by the
        /// property initializers.
        /// </summary>
        private void DefaultStartUp()
        {
            // Project-level calculation and export options: recalculation, which supports and
            // loads go into StruXML, and the method, solution and national annex.
            OtherProjectInformationRepository.SetAutomaticRecalculate(PrefabSettingsRepository.GetAutomaticRecalculate());
            OtherProjectInformationRepository.SetAddPointSupportToStruXML(PrefabSettingsRepository.GetAddPointSupportToStruXML());
            OtherProjectInformationRepository.SetAddLineSupportToStruXML(PrefabSettingsRepository.GetAddLineSupportToStruXML());
            OtherProjectInformationRepository.SetAddSurfaceSupportToStruXML(PrefabSettingsRepository.GetAddSurfaceSupportToStruXML());
            OtherProjectInformationRepository.SetMethodEnum(PrefabSettingsRepository.GetMethod());
            OtherProjectInformationRepository.SetSolutionEnum(PrefabSettingsRepository.GetSolution());
            OtherProjectInformationRepository.SetNationalAnnex(PrefabSettingsRepository.GetNationalAnnex());
            OtherProjectInformationRepository.SetAssignLoadToStruXML(PrefabSettingsRepository.GetAssignLoadsStruXML());
            
            // Every print option is copied one by one from the prefab print settings; an option
            // left out here keeps the print repository's own default.
            PrintSettingsRepository.SetPrintFormat(PrefabSettingsRepository.PrintSettings.GetPrintFormat());
            PrintSettingsRepository.SetPrintCompanyLogo(PrefabSettingsRepository.PrintSettings.GetPrintCompanyLogo());
            PrintSettingsRepository.SetPrintUserInformation(PrefabSettingsRepository.PrintSettings.GetPrintUserInformation());
            PrintSettingsRepository.SetPrintElevations(PrefabSettingsRepository.PrintSettings.GetPrintElevations());
            PrintSettingsRepository.SetPrintMaximumElevations(PrefabSettingsRepository.PrintSettings.GetPrintMaximumElevations());
            PrintSettingsRepository.SetPrintSingleShells(PrefabSettingsRepository.PrintSettings.GetPrintSingleShells());
            PrintSettingsRepository.SetPrintFloorPlan(PrefabSettingsRepository.PrintSettings.GetPrintFloorPlan());
            PrintSettingsRepository.SetPrintSurfaceLoadPlanLoadCases(PrefabSettingsRepository.PrintSettings.GetPrintSurfaceLoadPlanLoadCases());
            PrintSettingsRepository.SetPrintSurfaceLoadPlanLoadCombinations(PrefabSettingsRepository.PrintSettings.GetPrintSurfaceLoadPlanLoadCombinations());
            PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(PrefabSettingsRepository.PrintSettings.GetFloorPlanOneLoadCombinationPerPage());
            PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(PrefabSettingsRepository.PrintSettings.GetFloorPlanAllLoadCombinationsInOne());
            PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(PrefabSettingsRepository
                .PrintSettings.GetFloorPlanMaximumLoadCombinationType());
            PrintSettingsRepository.SetIsAllStoreysPrintedInSinglePage(PrefabSettingsRepository.PrintSettings.GetIsAllStoreysPrintedInSinglePage());
            PrintSettingsRepository.SetPrintTableOfContents(PrefabSettingsRepository.PrintSettings.GetPrintTableOfContents());
            PrintSettingsRepository.SetPrintEquilibriumCheck(PrefabSettingsRepository.PrintSettings.GetPrintEquilibriumCheck());
            PrintSettingsRepository.SetPrintCalculationChecks(PrefabSettingsRepository.PrintSettings.GetPrintCalculationChecks());
            PrintSettingsRepository.SetAddExcel(PrefabSettingsRepository.PrintSettings.GetAddExcel());
            PrintSettingsRepository.SetPrintToolTipsTip(PrefabSettingsRepository.PrintSettings.GetPrintToolTipsTip());
            PrintSettingsRepository.SetPaperOrientationOptimization(PrefabSettingsRepository.PrintSettings.GetPaperOrientationOptimization());
            PrintSettingsRepository.SetDrawingPaperSize(PrefabSettingsRepository.PrintSettings.GetDrawingPaperSize());
            PrintSettingsRepository.SetPrintBeams(PrefabSettingsRepository.PrintSettings.GetPrintBeams());
            PrintSettingsRepository.SetPrintColumns(PrefabSettingsRepository.PrintSettings.GetPrintColumns());
            PrintSettingsRepository.SetPrintFictitiousBars(PrefabSettingsRepository.PrintSettings.GetPrintFictitiousBars());
            PrintSettingsRepository.SetPrintTrusses(PrefabSettingsRepository.PrintSettings.GetPrintTrusses());
            PrintSettingsRepository.SetPrintBarsAllLoadCombinations(PrefabSettingsRepository.PrintSettings.GetPrintBarsAllLoadCombinations());
            PrintSettingsRepository.SetPrintBarsAbsMaxMin(PrefabSettingsRepository.PrintSettings.GetPrintBarsAbsMaxMin());
            
            // The viewer settings are also read from the prefab print settings object, not from a
            // separate viewer-settings source.
            EyeshotSettingsRepository.SetShowFloors(PrefabSettingsRepository.PrintSettings.GetShowFloors());
            EyeshotSettingsRepository.SetShowTags(PrefabSettingsRepository.PrintSettings.GetShowTags());
            EyeshotSettingsRepository.SetShowGridLines(PrefabSettingsRepository.PrintSettings.GetShowGridLines());
            EyeshotSettingsRepository.SetShowCoverThickness(PrefabSettingsRepository.PrintSettings.GetShowCoverThickness());
            EyeshotSettingsRepository.SetOpacity(PrefabSettingsRepository.PrintSettings.GetOpacity());
            EyeshotSettingsRepository.SetAntiAliasing(PrefabSettingsRepository.PrintSettings.GetAntiAliasing());
        }

        #endregion
    }
}
