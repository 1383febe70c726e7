using Fluent.StruXML.Common;

namespace Fluent.StruXML.Loads.LoadCombination
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ILoadCombinationBuilder :
        IGuidBuilder<INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>>,
        INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>,
        ITypeBuilder<IAddLoadCaseGamma>,
        IAddLoadCaseGamma
    {
    }
}
