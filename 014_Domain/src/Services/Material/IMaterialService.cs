/*
 * Resolves materials and their typed models: the materials of a bar mark, concrete, steel, timber,
 * cross-laminated timber or orthotropic shell objects, and density. Concrete, steel, timber and
 * density each accept either a material property Guid or an IMaterial. Cross-laminated timber and
 * orthotropic shell are reachable only by Guid.
 */
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.Models.Dimension.Mark.Bars;
using System;
using System.Collections.Generic;

namespace Domain.Services.Material
{
    public interface IMaterialService
    {
        IEnumerable<IMaterial> GetMaterials(IBarMark bar);
        IConcrete GetConcrete(Guid materialPropertyGuid);
        IConcrete GetConcrete(IMaterial material);
        ISteel GetSteel(Guid materialPropertyGuid);
        ISteel GetSteel(IMaterial material);

        ITimber GetTimber(Guid materialPropertyGuid);
        ICrossLaminatedTimber GetCrossLaminatedTimber(Guid materialPropertyGuid);
        IOrthotropicShell GetOrthotropicShell(Guid materialPropertyGuid);
        ITimber GetTimber(IMaterial material);

        double GetDensity(Guid materialPropertyGuid);
        double GetDensity(IMaterial material);
    }
}
