using Fluent.StruXML.Geometry;
using Fluent.StruXML.Bars.FictitiousBar;
using Fluent.StruXML.Bars.Truss;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells;

namespace Fluent.StruXML.Bars
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IBar :
        INameBuilder<IGuidBuilder<IBarBuilderFacade>>,
        IGuidBuilder<IBarBuilderFacade>,
        IBarBuilderFacade
    {
    }
}
