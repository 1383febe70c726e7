/*
 * Registers the program's services in the one kernel IoC holds. A binding without a scope is
 * transient, giving a new object on each resolve; InSingletonScope gives one object per binding
 * for the kernel's life; ToMethod runs its lambda on each resolve; ToConstant hands back the very
 * object given. Bind sets up everything that needs no WPF, BindViews adds two more singletons, and
 * BindLicenseSystem uses Rebind so it may run again whenever the licence type changes.
 * INationalAnnex and INewFeatures receive several bindings each and can only be resolved as a
 * collection.
 */
using Common.File.IO.Settings;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.Implementations;
using Common.Implementations.License;
using Common.Interfaces.License;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language;
using Common.Services;
using Common.Services.ProjectInformation;
using Common.Services.Settings;
using Common.ViewModels;
using Common.ViewModels.Pages;
using Domain.Converter;
using Domain.Converter.StruXML.Loads;
using Fluent.StruXML;
using FluentPDF.Settings;
using Domain.File.IO;
using Domain.Language;
using Domain.License;
using Domain.Settings;
using FlexLicenseHandler;
using Ninject;
using PribeDex.Eyeshot.Command;
using PribeDex.Eyeshot.Interfaces;
using WelveTia;
using WelveTia.Implementations.Common.FileManagement;
using WelveTia.Implementations.Common.InversionOfControl;
using WelveTia.Implementations.Converter.StruXML.Loads;
using WelveTia.Implementations.FluentPDF.Settings;
using WelveTia.Implementations.Domain.Settings;
using WebLicenseHandler.Services;

namespace PREFAB
{
    /// <summary>
    /// Every binding of the main program, in one plain class: App calls Bind once at the start,
    /// and the tests build the program's classes through the same wiring.
    /// </summary>
    public static class CompositionRoot
    {
        /// <summary>
        /// Calling this twice adds each binding again, and a single resolve of any doubled service
        /// then fails in Ninject with more than one matching binding.
        /// </summary>
        public static void Bind()
        {
            // File locations come first: the logger and the settings read them.
            IoC.Kernel.Bind<IDefaultFileLocations>().To<DefaultFileLocations>().InSingletonScope();
            // Singletons here and below are shared by every consumer, so a change one consumer
            // makes to them is seen by all.
            IoC.Kernel.Bind<IFileLocations>().To<FileLocations>().InSingletonScope();
            // Ninject builds a singleton on its first resolve, not at this line.
            IoC.Kernel.Bind<ILogger>().To<Log>().InSingletonScope();
            // One file manager for the program, shared like the locations and the logger above.
            IoC.Kernel.Bind<IFileManager>().To<FileManager>().InSingletonScope();
            // No scope: each resolve gets a new supported-file-types object.
            IoC.Kernel.Bind<ISupportedFileTypes>().To<Implementations.Common.FileManagement.SupportedFile.SupportedFileTypes>();
            // From here on, bindings without InSingletonScope are transient: every resolve,
            // including each constructor that asks for one, gets a new object.
            IoC.Kernel.Bind<ISaveFileService>().To<SaveFileService>();
            IoC.Kernel.Bind<IDataTransferObjectConverter>().To<Implementations.Converter.DataTransferObjectConverter>();
            IoC.Kernel.Bind<ICoverSubtractionService>().To<CoverSubtractionService>();
            // The error reporter is transient, so each adjustment service that asks for one gets
            // its own.
            IoC.Kernel.Bind<ILoadAdjustmentErrorReporter>().To<LoadAdjustmentErrorReporter>();
            IoC.Kernel.Bind<ILineLoadAdjustmentService>().To<Implementations.Converter.StruXML.Loads.LineLoadAdjustmentService>();
            IoC.Kernel.Bind<IPointLoadAdjustmentService>().To<PointLoadAdjustmentService>();
            IoC.Kernel.Bind<IOpenAfterPrintSettings>().To<OpenAfterPrintSettings>();
            // One PDF builder for the whole report: every section writes into the document it opened.
            IoC.Kernel.Bind<FluentPDF.File.IPdfBuilder>().To<FluentPDF.File.iTextBuilder>().InSingletonScope();

            // The project held in memory: every import fills the unit of work, every save reads it.
            IoC.Kernel.Bind<global::Domain.File.IO.IDatabasePrefabSettings>().To<WelveTia.Implementations.Domain.File.IO.Dimension.DatabasePrefabSettings>().InSingletonScope();
            // The settings repository is one object, shared by every consumer for the program's
            // life.
            IoC.Kernel.Bind<global::Domain.UnitOfWork.Repository.PrefabSettings.IPrefabSettingsRepository>().To<Implementations.Domain.UnitOfWork.Repositories.PrefabSettingsRepository>().InSingletonScope();
            // ToMethod without a scope builds a new repository over a new empty list on every
            // resolve; two resolves give two unrelated repositories, while a singleton that takes
            // one when first built keeps that one.
            IoC.Kernel.Bind<global::Domain.UnitOfWork.Repository.IElementRepository>().ToMethod(ctx => new WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementRepository(new System.Collections.Generic.List<global::Domain.Models.Dimension.ElementDefinition.IElement>()));
            // Resolved once; every later request for the unit of work returns this same object.
            IoC.Kernel.Bind<global::Domain.UnitOfWork.IUnitOfWork>().To<WelveTia.Implementations.Domain.UnitOfWork.UnitOfWork>().InSingletonScope();
            // Save, save as and the locked viewer copy.
            IoC.Kernel.Bind<IExport>().To<Export>();
            // Transient, unlike the settings above: each resolve builds a new database-dimension
            // object.
            IoC.Kernel.Bind<IDatabaseDimension>().To<WelveTia.Implementations.Domain.File.IO.Dimension.DatabaseDimension>();

            // The analysis model read from a .struxml file and the converters that turn it into the project.
            IoC.Kernel.Bind<global::Domain.File.IO.IDatabaseStruXML>().To<Implementations.Domain.File.IO.StruXML.DatabaseStruXML>().InSingletonScope();
            // The StruXML converters are transient, apart from the edge-type converter, so each
            // resolve gets new converter objects.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.ILoadCaseConverterService>().To<WelveTia.Implementations.Converter.StruXML.LoadCaseConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.ILoadCombinationConverterService>().To<WelveTia.Implementations.Converter.StruXML.LoadCombinationConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.ILoadCombinationLoadCaseConverterService>().To<WelveTia.Implementations.Converter.StruXML.LoadCombinationLoadCaseConverterService>();
            // Axes and storeys are converted by separate transient services.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IAxisConverterService>().To<WelveTia.Implementations.Converter.StruXML.AxisConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IStoreyConverterService>().To<WelveTia.Implementations.Converter.StruXML.StoreyConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IPrintSettingsConverterService>().To<WelveTia.Implementations.Converter.StruXML.PrintSettingsConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.ISectionConverterService>().To<WelveTia.Implementations.Converter.StruXML.SectionConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.ISectionMaterialConverterService>().To<WelveTia.Implementations.Converter.StruXML.SectionMaterialConverterService>();
            // Cross-laminated timber and orthotropic shells, which also have their own material
            // services further down, each get a transient converter.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.ICrossLaminatedTimberConverterService>().To<Implementations.Converter.StruXML.CrossLaminatedTimberConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IOrthotropicShellConverterService>().To<Implementations.Converter.StruXML.OrthotropicShellConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IMaterialConverterService>().To<WelveTia.Implementations.Converter.StruXML.MaterialConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IProjectInformationConverterService>().To<Implementations.Converter.StruXML.ProjectInformationConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IEyeshotSettingsConverterService>().To<Implementations.Converter.StruXML.EyeshotSettingsConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Elements.IElementConverterService>().To<Implementations.Converter.StruXML.Elements.ElementConverterService>();
            // The edge converters keep the custom edge connections met during one import, which
            // ConvertStruXML reads back after the elements and supports are converted.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IEdgeTypeConverter>().To<WelveTia.Implementations.Converter.StruXML.EdgeConnection.EdgeTypeConverter>().InSingletonScope();
            // Unlike the edge-type converter above, the library converter is transient.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IEdgeTypeLibraryConverter>().To<WelveTia.Implementations.Converter.StruXML.EdgeConnection.EdgeTypeLibraryConverter>();
            // The point, line and surface load converters are bound side by side in the Loads
            // namespace; all three are transient.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Loads.IPointLoadConverterService>().To<WelveTia.Implementations.Converter.StruXML.Loads.PointLoadConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Loads.ILineLoadConverterService>().To<WelveTia.Implementations.Converter.StruXML.Loads.LineLoadConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Loads.ISurfaceLoadConverterService>().To<WelveTia.Implementations.Converter.StruXML.Loads.SurfaceLoadConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.IPointConnectionTypeLibraryConverter>().To<WelveTia.Implementations.Converter.StruXML.PointConnection.PointConnectionTypeLibraryConverter>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Elements.IPointConnectionConverterService>().To<WelveTia.Implementations.Converter.StruXML.PointConnection.PointConnectionConverterService>();
            // The line and point support converters are transient as well.
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Supports.ILineSupportConverterService>().To<WelveTia.Implementations.Converter.StruXML.Supports.LineSupportConverterService>();
            IoC.Kernel.Bind<global::Domain.Converter.StruXML.Supports.IPointSupportConverterService>().To<WelveTia.Implementations.Converter.StruXML.Supports.PointSupportConverterService>();
            // The validator is transient; each resolve builds a new one.
            IoC.Kernel.Bind<global::Domain.Validation.IStruXMLValidator>().To<WelveTia.Implementations.Validator.StruXMLValidator>();
            // Each resolve gives a new converter, while any edge-type converter injected into it
            // is the shared singleton.
            IoC.Kernel.Bind<global::Domain.Converter.IConvertStruXML>().To<WelveTia.Implementations.Converter.StruXML.ConvertStruXML>();

            // The analysis results, Calculate and the plastic optimisation.
            IoC.Kernel.Bind<IImport>().To<Implementations.Common.FileManagement.Import>();
            IoC.Kernel.Bind<global::Domain.Converter.Results.IFEMResults>().To<WelveTia.Converters.FEMDesignResults.ConvertToFEMResults.FEMResults>();
            IoC.Kernel.Bind<global::Domain.Converter.Results.IDimensionResults>().To<WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults.DimensionResults>();
            // The bar service is transient; a new one comes with every resolve.
            IoC.Kernel.Bind<global::Domain.Services.Bar.IBarService>().To<WelveTia.Services.Bars.BarService>();
            // The optimisation engine is transient; every resolve makes a new engine.
            IoC.Kernel.Bind<PlasticOptimization.IOptimizationEngine>().To<PlasticOptimization.OptimizationEngine>();
            // Choosing a plastic solution rebinds these two (OtherProjectInformationRepository.SetSolutionEnum);
            // storey by storey, the settings' fallback, is bound until then.
            IoC.Kernel.Bind<PlasticOptimization.OptimizationModes.IOptimizeModel>().To<PlasticOptimization.OptimizationModes.OptimizeByStoreyMode>();
            // Both are transient, so a later rebind changes only the objects resolved after it;
            // ones already built keep the storey mode.
            IoC.Kernel.Bind<PlasticOptimization.Dialog.IPlasticDialogOptimizationProgress>().To<PlasticOptimization.Dialog.PlasticDialogStoreyMode>();

            // Export of the project as StruXML.
            IoC.Kernel.Bind<global::Domain.Services.Paths.IPathService>().To<Implementations.Domain.Services.Paths.PathService>();
            // StruXMLExport rebinds the export strategy at run time; the plane export is the default.
            IoC.Kernel.Bind<global::Domain.Services.StruXML.IStruXMLExport>().To<StruXML.StruXMLExport>();
            // From here to the fictitious-bar export, the PlaneExport classes form the default
            // set, with the plane-selection equilibrium control among them.
            IoC.Kernel.Bind<StruXML.ExportFormat.IElementStruXMLExport>().To<StruXML.ExportFormat.PlaneExport.ElementStruXMLExport>();
            IoC.Kernel.Bind<StruXML.ExportFormat.ITrussExport>().To<StruXML.ExportFormat.PlaneExport.TrussExport>();
            // The load export belongs to the plane set and, like the rest of it, is transient.
            IoC.Kernel.Bind<StruXML.ExportFormat.ILoadExport>().To<StruXML.ExportFormat.PlaneExport.LoadExport>();
            IoC.Kernel.Bind<global::Domain.Services.Equilibrium.IElementEquilibriumControl>().To<Services.Equilibrium.PlaneSelectionEquilibriumControl>();
            IoC.Kernel.Bind<StruXML.ExportFormat.IStoreyExport>().To<StruXML.ExportFormat.PlaneExport.StoreyExport>();
            IoC.Kernel.Bind<StruXML.ExportFormat.IGridLineExport>().To<StruXML.ExportFormat.PlaneExport.GridLineExport>();
            // In the plane set, ISupportGuidStruXMLExport resolves to the line-support export.
            IoC.Kernel.Bind<StruXML.ExportFormat.ISupportGuidStruXMLExport>().To<StruXML.ExportFormat.PlaneExport.LineSupportExport>();
            IoC.Kernel.Bind<StruXML.ExportFormat.IAddEdgeConnectionsStruXMLExport>().To<StruXML.ExportFormat.PlaneExport.AddEdgeConnectionsStruXMLExport>();
            IoC.Kernel.Bind<StruXML.ExportFormat.IFictitiousBarFixCoverMomentExport>().To<StruXML.ExportFormat.PlaneExport.FictitiousBarFixCoverMomentExport>();
            IoC.Kernel.Bind<StruXML.Supports.ICoverIntersectionLineSupportExport>().To<StruXML.Supports.CoverIntersectionLineSupportExport>();
            // The single-element StruXML converter is bound alongside the plane set and is
            // transient like it.
            IoC.Kernel.Bind<global::Domain.Services.StruXML.IStruXMLConverter>().To<WelveTia.StruXML.ExportFormat.SingleElement.StruXMLConverter>();
            // Result selection, reactions and shell edge results are transient.
            IoC.Kernel.Bind<global::Domain.Services.StruXML.IStruXMLResultSelection>().To<WelveTia.Implementations.Domain.Services.StruXML.StruXMLResultSelection>();
            IoC.Kernel.Bind<global::Domain.Services.StruXML.Builders.IStruXMLReactionConverter>().To<WelveTia.Implementations.Domain.Services.StruXML.Builders.StruXMLReactionConverter>();
            IoC.Kernel.Bind<global::Domain.Services.StruXML.Builders.IStruXMLShellEdgeConnectionsResult>().To<Implementations.Domain.Services.StruXML.Builders.StruXMLShellEdgeConnectionsResult>();
            IoC.Kernel.Bind<ISlabGeometryConverterService>().To<SlabGeometryConverterService>();
            IoC.Kernel.Bind<ISurfaceLoadAdjustmentService>().To<SurfaceLoadAdjustmentService>();
            IoC.Kernel.Bind<global::Domain.Services.StruXML.IStruXMLBuilder>().To<StruXML.StruXMLBuilder>();
            IoC.Kernel.Bind<global::Domain.Services.Element.IElementJoinedMarkService>().To<WelveTia.Services.Element.ElementJoinedMarkService>();
            // IBuildingService is bound to a class in the Domain assembly, BuildingServiceService,
            // not to one of this program's implementations.
            IoC.Kernel.Bind<global::Domain.Services.Building.IBuildingService>().To<global::Domain.Services.Building.BuildingServiceService>();
            // The builder and its sub-builders write into one document, which SetPath starts anew.
            IoC.Kernel.Bind<IFluentStruXML>().To<FluentStruXML>().InSingletonScope();

            // Export to Excel.
            IoC.Kernel.Bind<global::Domain.Services.Excel.IExcelBuilder>().To<WelveTia.Excel.ExcelBuilder>();
            IoC.Kernel.Bind<global::Domain.Services.Bar.Truss.ITrussForce>().To<WelveTia.Services.Bars.TrussForce>();
            // IPlaneManager is bound to a class in Common.Geometry rather than in this program's
            // own assemblies.
            IoC.Kernel.Bind<global::Common.Geometry.Common.IPlaneManager>().To<global::Common.Geometry.PlaneManager>();
            IoC.Kernel.Bind<global::Domain.Services.Element.IElementService>().To<Services.Element.ElementService>();
            // The material services for general, cross-laminated timber and orthotropic shell
            // materials are separate transient bindings.
            IoC.Kernel.Bind<global::Domain.Services.Material.IMaterialService>().To<WelveTia.Services.Material.MaterialService>();
            IoC.Kernel.Bind<global::Domain.Services.Material.CrossLaminatedTimber.ICrossLaminatedTimberService>().To<Services.Material.CrossLaminatedTimber.CrossLaminatedTimberService>();
            IoC.Kernel.Bind<global::Domain.Services.Material.OrthotropicShell.IOrthotropicShellService>().To<Services.Material.OrthotropicShell.OrthotropicShellService>();
            // Concrete partial coefficients and design values are bound separately, so each can be
            // replaced on its own.
            IoC.Kernel.Bind<global::Domain.Services.Material.Concrete.IConcretePartialCoefficient>().To<Services.Material.ConcretePartialCoefficient>();
            IoC.Kernel.Bind<global::Domain.Services.Material.Concrete.IConcreteDesignValues>().To<WelveTia.Services.Material.ConcreteDesignValues>();
            IoC.Kernel.Bind<global::Domain.Services.LoadCombinations.ILoadCombinationService>().To<WelveTia.Implementations.Domain.Services.LoadCombinations.LoadCombinationService>();
            IoC.Kernel.Bind<global::Domain.Services.EdgeConnectionReactions.IDesignEdgeConnectionManager>().To<WelveTia.Services.EdgeConnectionReactions.DesignEdgeConnectionManager>();

            // The PDF report.
            IoC.Kernel.Bind<global::Domain.Print.IPrinter>().To<WelveTia.Print.Printer>();
            // Print time estimation is transient.
            IoC.Kernel.Bind<WelveTia.Print.Dialog.IPrintTimeEstimation>().To<WelveTia.Print.Dialog.PrintTimeEstimation>();
            // The shell drawings and the project view on a 2D plane are transient too.
            IoC.Kernel.Bind<global::Domain.Services.Print.Shells.IPrintShells>().To<WelveTia.Print.Drawing.Shell.PrintShells>();
            IoC.Kernel.Bind<global::Domain.Services.Print.ProjectViewOn2DPlane.IProjectViewOn2DPlane>().To<Print.Drawing.ProjectViewOn2DPlane.ProjectViewOn2DPlane>();
            // The page kinds follow the project's print format until the print page's format switch rebinds them.
            System.Func<bool> fullSize = () => IoC.Get<global::Domain.UnitOfWork.IUnitOfWork>().PrintSettingsRepository.GetPrintFormat() == global::Domain.DataTransferObject.Enums.PrintFormat.FullSizeFormat;
            // FullSizeFormat gives the scale summary page and any other format the A4 page;
            // Ninject builds either concrete class without a binding of its own, as it does for
            // unbound concrete types.
            IoC.Kernel.Bind<WelveTia.Print.Summary.IPdfSummary>().ToMethod(ctx => fullSize() ? ctx.Kernel.Get<WelveTia.Print.Summary.PdfSummaryPageScale>() : ctx.Kernel.Get<WelveTia.Print.Summary.PdfSummaryPageA4>());
            // Floor plans, loads and elevation reactions follow the same rule, each deciding
            // afresh on every resolve.
            IoC.Kernel.Bind<WelveTia.Print.StoreyFloorPlan.IPdfFloorPlans>().ToMethod(ctx => fullSize() ? ctx.Kernel.Get<WelveTia.Print.StoreyFloorPlan.PdfFloorPlanPageScale>() : ctx.Kernel.Get<WelveTia.Print.StoreyFloorPlan.PdfFloorPlanPageA4>());
            IoC.Kernel.Bind<WelveTia.Print.LoadInformation.IPdfStoreyPlaneLoads>().ToMethod(ctx => fullSize() ? ctx.Kernel.Get<WelveTia.Print.LoadInformation.PdfStoreyPlaneLoadsPageScale>() : ctx.Kernel.Get<WelveTia.Print.LoadInformation.PdfStoreyPlaneLoadsPageA4>());
            IoC.Kernel.Bind<WelveTia.Print.StoreyReactionInformation.IPdfElevationReactions>().ToMethod(ctx => fullSize() ? ctx.Kernel.Get<WelveTia.Print.StoreyReactionInformation.PdfElevationReactionPageScale>() : ctx.Kernel.Get<WelveTia.Print.StoreyReactionInformation.PdfElevationReactionPageA4>());

            // The loads, their combinations, the equilibrium check and the design of bars and anchorages.
            IoC.Kernel.Bind<global::Domain.Services.Loads.IAssignLoads>().To<WelveTia.Services.Loads.Assign.AssignLoads>();
            IoC.Kernel.Bind<global::Domain.Services.Loads.IJoinLoads>().To<WelveTia.Services.Loads.Join.JoinLoads>();
            IoC.Kernel.Bind<global::Domain.Services.Loads.ILoadsInLoadCombinations>().To<WelveTia.Services.Loads.LoadCombination.LoadsInLoadCombinations>();
            // The load-combination manager is bound apart from the load-combination service bound
            // earlier; both are transient.
            IoC.Kernel.Bind<global::Domain.Services.LoadCombinations.ILoadCombinationManager>().To<WelveTia.Services.LoadCombinations.LoadCombinationManager>();
            // Each check starts its own run with CheckShells, on the equilibrium control of the export strategy bound now.
            IoC.Kernel.Bind<global::Domain.Services.Equilibrium.IEquilibrium>().To<Services.Equilibrium.Equilibrium>();
            IoC.Kernel.Bind<global::Domain.Services.Bar.IBarSectionService>().To<WelveTia.Services.Bars.BarSectionService>();
            IoC.Kernel.Bind<global::Domain.Services.Bar.Anchorage.IAnchorage>().To<WelveTia.Services.Bars.Anchorage.Anchorage>();
            IoC.Kernel.Bind<global::Domain.Services.Bar.Anchorage.IAnchorageDesignValues>().To<WelveTia.Services.Bars.Anchorage.AnchorageDesignValues>();
            // The plastic elements builder is transient like the optimisation engine.
            IoC.Kernel.Bind<PlasticOptimization.Services.Builder.IPlasticElementsBuilder>().To<PlasticOptimization.Services.Builder.PlasticElementsBuilder>();

            // The default project page: one national annex for each the program knows.
            // The language texts name none of them, so each shows its own name.
            foreach (var annex in System.Enum.GetValues<global::Common.Enum.NationalAnnexEnum>())
                IoC.Kernel.Bind<INationalAnnex>().ToConstant(new NationalAnnexOption { NationalAnnex = annex, Name = annex.ToString() });

            // Settings of the user and of the program.
            IoC.Kernel.Bind<IDatabaseSettings>().To<DatabaseSettings>().InSingletonScope();
            // The recent files are a singleton: one object, shared by every consumer that reads or
            // writes them.
            IoC.Kernel.Bind<IDatabaseRecentFiles>().To<DatabaseRecentFiles>().InSingletonScope();
            // Data service and decimal settings are singletons, so any change to them is seen by
            // every holder.
            IoC.Kernel.Bind<IDataServiceSettings>().To<DataServiceSettings>().InSingletonScope();
            IoC.Kernel.Bind<IDecimalSettings>().To<DecimalSettings>().InSingletonScope();
            // Languages, saving file types and the language setter are transient.
            IoC.Kernel.Bind<ISupportedLanguages>().To<SupportedLanguages>();
            IoC.Kernel.Bind<ISupportSavingFileTypes>().To<SupportSavingFileTypes>();
            IoC.Kernel.Bind<ISetLanguage>().To<SetLanguage>();
            IoC.Kernel.Bind<IMultipleInstanceCheckerService>().To<MultipleInstanceCheckerService>();
            // The default project information lives in one shared repository.
            IoC.Kernel.Bind<IDefaultProjectInformationRepository>().To<DefaultProjectInformationRepository>().InSingletonScope();
            // Application information is built once and shared.
            IoC.Kernel.Bind<IApplicationInformation>().To<ApplicationInformation>().InSingletonScope();

            // The window frame and the settings page, which applies the saved theme and language
            // as it loads them. The dialogs (IUIManager) are WPF views: App binds them.
            IoC.Kernel.Bind<ApplicationViewModel>().ToSelf().InSingletonScope();
            // The settings page's view model is one object, so every consumer sees the same
            // settings page.
            IoC.Kernel.Bind<SettingsViewModel>().ToSelf().InSingletonScope();
            IoC.Kernel.Bind<IGoToPage>().To<WelveTia.Implementations.Common.Services.GoToPage>();
            // Before-page-change and before-close hooks are transient: each resolve makes a new
            // one.
            IoC.Kernel.Bind<IBeforePageChange>().To<WelveTia.Implementations.Common.Services.BeforePageChange>();
            IoC.Kernel.Bind<IBeforeClose>().To<WelveTia.Implementations.Common.Services.BeforeClose>();

            // Licence: the licence system itself is bound by BindLicenseSystem.
            IoC.Kernel.Bind<ILicenseSystemAccessor>().To<LicenseSystemAccessor>().InSingletonScope();
            // The no-licence, viewer-mode, signed-out dialog and licence-lost save services are
            // transient, while the activation and user notifiers are singletons shared by all.
            IoC.Kernel.Bind<INoLicenseService>().To<NoLicenseService>();
            IoC.Kernel.Bind<IViewerModeResolver>().To<ViewerModeResolver>();
            IoC.Kernel.Bind<ILicenseActivationNotifier>().To<LicenseActivationNotifier>().InSingletonScope();
            // The user notifier is a singleton, which the profile panel below relies on to follow
            // it for the whole run.
            IoC.Kernel.Bind<IUserNotifier>().To<UserNotifier>().InSingletonScope();
            IoC.Kernel.Bind<ISignedOutDialogService>().To<SignedOutDialogService>();
            IoC.Kernel.Bind<ILicenseLostSaveService>().To<LicenseLostSaveService>();
            // The pipe options and the pipe client are singletons, so every consumer works through
            // one pipe client with one set of options.
            IoC.Kernel.Bind<PipeClientOptions>().ToSelf().InSingletonScope();
            IoC.Kernel.Bind<IWebLicensePipeClient>().To<WebLicensePipeClient>().InSingletonScope();
            // WebLicenseSystem is bound to itself as a singleton; IUserLicenseSystem below and, in
            // BindLicenseSystem, a web ILicenseSystem both resolve to this same object.
            IoC.Kernel.Bind<WebLicenseSystem>().ToSelf().InSingletonScope();
            // No scope is needed on this ToMethod: it returns the singleton above on each resolve.
            IoC.Kernel.Bind<IUserLicenseSystem>().ToMethod(ctx => ctx.Kernel.Get<WebLicenseSystem>());
            // The profile panel follows the user notifier for as long as the program runs.
            IoC.Kernel.Bind<WelveTia.Controls.IProfileSettingsViewModel>().To<WelveTia.Controls.ProfileSettingsViewModel>().InSingletonScope();

            // The 3D view.
            IoC.Kernel.Bind<IProjectManagerCommandHandler>().To<ProjectManagerCommandHandler>().InSingletonScope();
            // Selections made through the selector are read by the report sections and the 3D view.
            IoC.Kernel.Bind<global::Domain.Services.Selector.IBuildingSelector>().To<WelveTia.Services.Shell.BuildingSelector>().InSingletonScope();
            // The capacity and force managers and the grid-line service are transient.
            IoC.Kernel.Bind<global::Domain.Services.EdgeConnectionReactions.IDesignEdgeConnectionCapacityUtilizationManager>().To<WelveTia.Services.EdgeConnectionReactions.DesignEdgeConnectionCapacityUtilizationManager>();
            IoC.Kernel.Bind<global::Domain.Services.EdgeConnectionReactions.IForceEdgeConnectionManager>().To<WelveTia.Services.EdgeConnectionReactions.ForceEdgeConnectionManager>();
            IoC.Kernel.Bind<global::Domain.Services.Bar.Anchorage.IAnchorageCapacityUtilizationManager>().To<WelveTia.Services.Bars.Anchorage.AnchorageCapacityUtilizationManager>();
            IoC.Kernel.Bind<global::Domain.Services.GridLine.IGridLineService>().To<Services.GridLine.GridLineService>();

            // The new-features slide shows, shown at the start from the newest the user has not seen.
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2204>();
            // Each new-features class is its own binding of INewFeatures, so a plain Get of
            // INewFeatures throws for having several matches; only a collection resolve, such as
            // GetAll, returns them, and a further release needs one more line here.
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2301>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2303>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2304>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2305>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2403>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2404>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2405>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2408>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2502>();
            IoC.Kernel.Bind<NewFeatures.INewFeatures>().To<NewFeatures.NewFeatures2503>();

            // Common's language setup runs before the domain's, and both run after every binding
            // above.
            new CommonLanguage().SetupLanguageIoC();
            new DomainLanguage().SetupLanguageIoC();
        }

        /// <summary>
        /// The bindings whose classes hold WPF types: App calls this after Bind; the tests, which
        /// run without WPF, resolve what these classes ask for through Bind alone.
        /// </summary>
        public static void BindViews()
        {
            // The pages are built once and kept until a refresh clears them.
            IoC.Kernel.Bind<IApplicationPageHelpers>().To<WelveTia.ValueConverters.ApplicationPageHelpers>().InSingletonScope();
            // The page's view model is the one the report's images are taken from.
            IoC.Kernel.Bind<PribeDex.Eyeshot.ViewModels.IEyeshotViewModel>().To<PribeDex.Eyeshot.ViewModels.EyeshotViewModel>().InSingletonScope();
        }

        /// <summary>
        /// Binds the licence system the settings choose; the accessor resolves it anew on each use,
        /// so a switch in the settings takes effect at once.
        /// </summary>
        public static void BindLicenseSystem(LicenseSystemType licenseSystemType)
        {
            // Rebind drops any earlier ILicenseSystem binding first, so this can run again; for
            // example Flex, then Web, then Flex again makes a new FlexLicenseSystem binding whose
            // singleton is a new object, while Web always maps to the one WebLicenseSystem
            // singleton.
            if (licenseSystemType == LicenseSystemType.Web)
                IoC.Kernel.Rebind<ILicenseSystem>().ToMethod(ctx => ctx.Kernel.Get<WebLicenseSystem>());
            else
                IoC.Kernel.Rebind<ILicenseSystem>().To<FlexLicenseSystem>().InSingletonScope();
        }
    }
}
