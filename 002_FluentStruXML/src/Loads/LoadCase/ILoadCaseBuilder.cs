using Fluent.StruXML.Common;

namespace Fluent.StruXML.Loads.LoadCase
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ILoadCaseBuilder :
        IGuidBuilder<INameBuilder<ILoadCaseTypeBuilder>>,
        INameBuilder<ILoadCaseTypeBuilder>,
        ILoadCaseTypeBuilder,
        IDurationClassBuilder,
        IBuilder<IFluentStruXML>
    {
    }
}
