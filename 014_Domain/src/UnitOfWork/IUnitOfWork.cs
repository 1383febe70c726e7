/*
 * Gathers the repositories of the dimension model behind one interface, alongside a Size value,
 * import from a DimensionContext, export to a DimensionContextDto, and Reset. The repositories
 * cover settings, project information, edge connections, elements, grid lines, loads, materials
 * and their sub-parts, sections, shells, bars, storeys, results, supports and point connections.
 * Each repository is a read-only property; only Size has a setter.
 */
using Common.Services.ProjectInformation;
using Domain.DataTransferObject;
using Domain.Models.Dimension;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.ElementTypes;
using Domain.UnitOfWork.Repository.Eyeshot;
using Domain.UnitOfWork.Repository.Loads;
using Domain.UnitOfWork.Repository.Material;
using Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber;
using Domain.UnitOfWork.Repository.Material.OrthotropicShell;
using Domain.UnitOfWork.Repository.PointConnections;
using Domain.UnitOfWork.Repository.Supports;
using Domain.UnitOfWork.Repository.PrefabSettings;

namespace Domain.UnitOfWork
{
    public interface IUnitOfWork
    {
        /// <summary>
        /// Settings and project information come first: prefab, default and other project
        /// information, print settings and Eyeshot settings.
        /// </summary>
        IPrefabSettingsRepository PrefabSettingsRepository { get; }
        IDefaultProjectInformationRepository DefaultProjectInformationRepository { get; }
        IOtherProjectInformationRepository OtherProjectInformationRepository { get; }
        IPrintSettingsRepository PrintSettingsRepository { get; }
        IEyeshotSettingsRepository EyeshotSettingsRepository { get; }
        IEdgeConnectionRepository EdgeConnectionRepository { get; }
        IElementRepository ElementRepository { get; }
        IGridLineRepository GridLineRepository { get; }
        ILoadCaseRepository LoadCaseRepository { get; }
        ILoadCombinationLoadCaseRepository LoadCombinationLoadCaseRepository { get; }
        ILoadCombinationRepository LoadCombinationRepository { get; }
        IPointLoadRepository PointLoadRepository { get; }
        ILineLoadRepository LineLoadRepository { get; }
        ISurfaceLoadRepository SurfaceLoadRepository { get; }
        IMaterialRepository MaterialRepository { get; }
        IConcreteMaterialRepository ConcreteMaterialRepository { get; }
        ISteelMaterialRepository SteelMaterialRepositoryRepository { get; }
        ITimberMaterialRepository TimberMaterialRepository { get; }
        /// <summary>
        /// Cross-laminated timber data is spread over four repositories: the material, its layers,
        /// its reduction factors and its service factors.
        /// </summary>
        ICrossLaminatedTimberRepository CrossLaminatedTimberRepository { get; }
        ICrossLaminatedTimberLayerRepository CrossLaminatedTimberLayerRepository { get; }
        ICrossLaminatedTimberReductionFactorsRepository CrossLaminatedTimberReductionFactorsRepository { get; }
        ICrossLaminatedTimberServiceFactorsRepository CrossLaminatedTimberServiceFactorsRepository { get; }
        /// <summary>
        /// Orthotropic shell data is likewise split into the material, stiffnesses, strengths and
        /// service factors.
        /// </summary>
        IOrthotropicShellRepository OrthotropicShellRepository { get; }
        IOrthotropicShellStiffnessesRepository OrthotropicShellStiffnessesRepository { get; }
        IOrthotropicShellStrengthsRepository OrthotropicShellStrengthsRepository { get; }
        IOrthotropicShellServiceFactorsRepository OrthotropicShellServiceFactorsRepository { get; }
        ISectionRepository SectionRepository { get; }
        ISectionMaterialRepository SectionMaterialRepository { get; }
        ISlabRepository SlabRepository { get;}
        IPanelRepository PanelRepository { get; }
        ICoverRepository CoverRepository { get; }
        IFictitiousShellRepository FictitiousShellRepository { get; }
        IBarRepository BarRepository { get; }
        IFictitiousBarRepository FictitiousBarRepository { get; }
        IStoreyRepository StoreyRepository { get; }
        /// <summary>
        /// Results are split across FEM, bar, dimension and bar-shell result repositories; point
        /// support results have their own repository further down.
        /// </summary>
        IFEMResultRepository FEMResultRepository { get; }
        IBarResultRepository BarResultRepository { get; }
        IDimensionResultRepository DimensionResultRepository { get; }
        IBarShellResultRepository BarShellResultRepository { get; }
        /// <summary>
        /// CoverPointLoadRepository and CoverLineLoadRepository have the same types as
        /// PointLoadRepository and LineLoadRepository, so code that accepts those repository types
        /// takes either of each pair.
        /// </summary>
        IPointLoadRepository CoverPointLoadRepository { get; }
        ILineLoadRepository CoverLineLoadRepository { get; }
        ILineSupportRepository LineSupportRepository { get; }
        IPointSupportRepository PointSupportRepository { get; }
        IPointSupportResultRepository PointSupportResultRepository { get; }
        IPointConnectionRepository PointConnectionRepository { get; }
        IPointConnectionTypeRepository PointConnectionTypeRepository { get; }

        /// <summary>
        /// Size is a long with a public setter, unlike the repositories, so callers outside the
        /// unit of work can write it.
        /// </summary>
        long Size { get; set; }

        /// <summary>
        /// Import reports its outcome as a bool and takes a DimensionContext, while ExportData
        /// returns the DTO form, DimensionContextDto, so the two directions use different types.
        /// </summary>
        bool ImportData(DimensionContext dimensionContext);

        DimensionContextDto ExportData();

        void Reset();
    }
}
