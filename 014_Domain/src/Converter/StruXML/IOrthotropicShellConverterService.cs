/*
 * Contract for converting materials that also exposes orthotropic shell data as four separate
 * sequences: the shells, their stiffness, strength and service-factor records. Convert comes from
 * IEnumerableConverter of IMaterial.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;

namespace Domain.Converter.StruXML
{
    public interface IOrthotropicShellConverterService : IEnumerableConverter<IMaterial>
    {
        IEnumerable<IOrthotropicShell> GetOrthotropicShell();

        IEnumerable<IOrthotropicShellStiffness> GetOrthotropicShellStiffness();

        IEnumerable<IOrthotropicShellStrength> GetOrthotropicShellStrength();

        IEnumerable<IOrthotropicShellServiceFactors> GetOrthotropicShellServiceFactors();
    }
}
