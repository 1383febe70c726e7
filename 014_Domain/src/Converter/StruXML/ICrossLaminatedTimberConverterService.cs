/*
 * Contract for converting materials that also exposes cross-laminated timber data as four separate
 * sequences: the panels, their layers, reduction factors and service factors. Convert comes from
 * IEnumerableConverter of IMaterial.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;

namespace Domain.Converter.StruXML
{
    public interface ICrossLaminatedTimberConverterService : IEnumerableConverter<IMaterial>
    {
        IEnumerable<ICrossLaminatedTimber> GetCrossLaminatedTimber();

        IEnumerable<ICrossLaminatedTimberLayer> GetCrossLaminatedTimberLayer();

        IEnumerable<ICrossLaminatedTimberReductionFactors> GetCrossLaminatedTimberReductionFactors();

        IEnumerable<ICrossLaminatedTimberServiceFactors> GetCrossLaminatedTimberServiceFactors();
    }
}
