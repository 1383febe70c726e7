using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.PointSupport.Rigidity;
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.PointSupport
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IPointSupportConnectionType :
        IGuidBuilder<INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>>>>,
        INameBuilder<ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>>>,
        ILocationBuilder<IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>>,
        IXDirectionBuilder<IYDirectionBuilder<IPointSupportConnectionTypeBuilder>>,
        IYDirectionBuilder<IPointSupportConnectionTypeBuilder>,
        IPointSupportConnectionTypeBuilder
    {
    }
}
