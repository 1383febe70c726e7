/*
 * Looks up material records and their densities through the unit of work's repositories. Concrete,
 * steel and timber are read directly from repositories. Cross-laminated timber and orthotropic
 * shell data go through the two injected services. Each IMaterial overload forwards the material's
 * MaterialPropertyGuid to the matching Guid overload. The two GetDensity overloads choose the
 * material kind differently: the Guid form probes each kind in turn, while the IMaterial form
 * switches on MaterialType.
 */
namespace WelveTia.Services.Material;

using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Bars;
using global::Domain.Models.Dimension.Material;
using global::Domain.Models.Dimension.Material.Types;
using global::Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using global::Domain.Models.Dimension.Material.Types.OrthotropicShell;
using global::Domain.Services.Material;
using global::Domain.UnitOfWork;
using WelveTia.Services.Shell;

public class MaterialService : IMaterialService
{
    private readonly IUnitOfWork unitOfWork;

    /// <summary>
    /// Used both to look up cross-laminated timber by property Guid and to compute its density.
    /// </summary>
    private readonly global::Domain.Services.Material.CrossLaminatedTimber.ICrossLaminatedTimberService
        crossLaminatedTimberService;

    /// <summary>
    /// Used both to look up orthotropic shells by property Guid and to compute their density.
    /// </summary>
    private readonly global::Domain.Services.Material.OrthotropicShell.IOrthotropicShellService
        orthotropicShellService;

    public MaterialService(
        IUnitOfWork unitOfWork,
        global::Domain.Services.Material.CrossLaminatedTimber.ICrossLaminatedTimberService crossLaminatedTimberService,
        global::Domain.Services.Material.OrthotropicShell.IOrthotropicShellService orthotropicShellService)
    {
        this.unitOfWork = unitOfWork;
        this.crossLaminatedTimberService = crossLaminatedTimberService;
        this.orthotropicShellService = orthotropicShellService;
    }

    public IEnumerable<IMaterial> GetMaterials([NotNull] IBarMark bar)
    {
        // Only the bar's StartSection is read. Each material Guid in that section is resolved
        // through MaterialRepository, and the sequence is evaluated lazily.
        return unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection)
            .Select(x => unitOfWork.MaterialRepository.Get(x));
    }

    public IConcrete GetConcrete(Guid materialPropertyGuid)
    {
        return unitOfWork.ConcreteMaterialRepository.Get(materialPropertyGuid);
    }

    public IConcrete GetConcrete(IMaterial material)
    {
        return GetConcrete(material.MaterialPropertyGuid);
    }

    public ISteel GetSteel(Guid materialPropertyGuid)
    {
        return unitOfWork.SteelMaterialRepositoryRepository.Get(materialPropertyGuid);
    }

    public ISteel GetSteel(IMaterial material)
    {
        return GetSteel(material.MaterialPropertyGuid);
    }

    public ITimber GetTimber(Guid materialPropertyGuid)
    {
        return unitOfWork.TimberMaterialRepository.Get(materialPropertyGuid);
    }

    public ICrossLaminatedTimber GetCrossLaminatedTimber(Guid materialPropertyGuid)
    {
        return crossLaminatedTimberService.GetCrossLaminatedTimber(materialPropertyGuid);
    }

    public IOrthotropicShell GetOrthotropicShell(Guid materialPropertyGuid)
    {
        return orthotropicShellService.GetOrthotropicShell(materialPropertyGuid);
    }

    public ITimber GetTimber(IMaterial material)
    {
        return GetTimber(material.MaterialPropertyGuid);
    }

    public double GetDensity(Guid materialPropertyGuid)
    {
        // Probes in a fixed order: concrete, steel, timber, cross-laminated timber, then
        // orthotropic shell. The first non-null result decides the density. For example, a Guid
        // found only in the timber repository makes three lookups and returns timber.Density.
        var concrete = GetConcrete(materialPropertyGuid);

        if (concrete is not null)
        {
            return concrete.Density;
        }

        var steel = GetSteel(materialPropertyGuid);

        if (steel is not null)
        {
            return steel.Density;
        }

        var timber = GetTimber(materialPropertyGuid);

        if (timber is not null)
        {
            return timber.Density;
        }

        var crossLaminatedTimber = GetCrossLaminatedTimber(materialPropertyGuid);
        if (crossLaminatedTimber is not null)
        {
            // For this kind and the next, the record is only checked for existence. The density
            // itself comes from the service, keyed by the same property Guid.
            return crossLaminatedTimberService.GetDensity(materialPropertyGuid);
        }

        var orthotropicShell = GetOrthotropicShell(materialPropertyGuid);
        if (orthotropicShell is not null)
        {
            return orthotropicShellService.GetDensity(materialPropertyGuid);
        }

        // A Guid found in none of the five sources yields 0 instead of an exception.
        return 0d;
    }

    public double GetDensity([NotNull] IMaterial material)
    {
        // Although the parameter is marked NotNull, a null material returns 0.
        if (material is null)
        {
            return 0d;
        }

        switch (material.MaterialType)
        {
            case Domain.DataTransferObject.Enums.MaterialType.Steel:
            case Domain.DataTransferObject.Enums.MaterialType.SteelColdWorked:
            case Domain.DataTransferObject.Enums.MaterialType.SteelRolled:
            case Domain.DataTransferObject.Enums.MaterialType.SteelWelded:
                // All four steel variants read the steel repository. If that lookup returns null,
                // reading Density throws NullReferenceException, and the same holds for the
                // concrete and timber cases.
                return GetSteel(material).Density;
            case Domain.DataTransferObject.Enums.MaterialType.Concrete:
                return GetConcrete(material).Density;
            case Domain.DataTransferObject.Enums.MaterialType.Timber:
                return GetTimber(material).Density;
            case Domain.DataTransferObject.Enums.MaterialType.CrossLaminatedTimber:
                // These two cases pass material.Guid, not MaterialPropertyGuid, to the services.
                return crossLaminatedTimberService.GetDensity(material.Guid);
            case Domain.DataTransferObject.Enums.MaterialType.OrthotropicShell:
                return orthotropicShellService.GetDensity(material.Guid);
            default:
                // Any MaterialType not listed above throws instead of returning 0.
                throw new ArgumentOutOfRangeException();
        }
    }
}
