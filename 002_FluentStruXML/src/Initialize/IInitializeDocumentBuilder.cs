using Fluent.StruXML.Common;


namespace Fluent.StruXML.Initialize
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IInitializeDocumentBuilder :
        IGuidBuilder<ISourceSoftWareBuilder>,
        ISourceSoftWareBuilder,
        ICountryBuilder
    {
    }
}
