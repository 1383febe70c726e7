using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.FictitiousShell
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IFictitiousShell :
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IFictitiousShellBuilder>>>>,
        IFictitiousShellBuilder
    {
    }
}
