using Fluent.StruXML.Common;

namespace Fluent.StruXML.Bars.FictitiousBar
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IFictitiousTruss :
        IStartLocationBuilder<IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>>>>,
        IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>>>,
        INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>>,
        ILocalYBuilder<IFictitiousTrussBuilder>,
        IFictitiousTrussBuilder
    {
    }
}
