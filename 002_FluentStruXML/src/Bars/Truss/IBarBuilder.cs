using Fluent.StruXML.Common;
using Fluent.StruXML.Shells;

namespace Fluent.StruXML.Bars.Truss
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IBarBuilder :
        IStartLocationBuilder<IEndLocationBuilder<ILocalYBuilder<IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>>>>,
        IEndLocationBuilder<ILocalYBuilder<IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>>>,
        ILocalYBuilder<IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>>,
        IMaterialGuidBuilder<ISectionGuidBuilder<ITrussBuilder>>,
        ISectionGuidBuilder<ITrussBuilder>
    {
    }
}
