/*
 * Combined material converter: one Convert of IMaterial through three interfaces, plus
 * cross-laminated timber, orthotropic shell, concrete, steel and timber getters.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;

namespace Domain.Converter.StruXML
{
    public interface IMaterialConverterService : IEnumerableConverter<IMaterial>, ICrossLaminatedTimberConverterService, IOrthotropicShellConverterService
    {
        IEnumerable<IConcrete> GetConcreteMaterials();

        IEnumerable<ISteel> GetSteelMaterials();

        IEnumerable<ITimber> GetTimberMaterials();
    }
}
