using Fluent.StruXML.Common;

namespace Fluent.StruXML.Bars.FictitiousBar
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IFictitiousBar :
        IStartLocationBuilder<IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>>>>,
        IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>>>,
        INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>>,
        ILocalYBuilder<IFictitiousBarBuilder>,
        IFictitiousBarBuilder
    {
    }
}
