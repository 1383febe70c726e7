using Fluent.StruXML.Common;
using Fluent.StruXML.Materials.Common;
using Fluent.StruXML.Materials.Concrete;
using Fluent.StruXML.Materials.Concrete.Builders;
using Fluent.StruXML.Materials.Steel;

namespace Fluent.StruXML.Materials
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IMaterial :
        INameBuilder<IGuidBuilder<IMaterialBuilder>>,
        IGuidBuilder<IMaterialBuilder>,
        IMaterialBuilder
    {
    }
}
