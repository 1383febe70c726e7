/*
 * Chooses concrete or steel. Both begin with mass density and then enter that material's own
 * required chain of property steps.
 */
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete.Builders;
using Fluent.StruXML.Materials.Steel;

namespace Fluent.StruXML.Materials
{
    public interface IMaterialBuilder
    {
        IMassDensityBuilder<IConcreteCharacteristicCompression> Concrete();

        IMassDensityBuilder<ICharacteristicElasticityModulus> Steel();
    }
}
