using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.PointSupport;
using Fluent.StruXML.Supports.LineSupport.Rigidity;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.LineSupport
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ILineSupportBuilder :
        IGuidBuilder<INameBuilder<ILineSupportStartPointBuilder<ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>>>>>,
        INameBuilder<ILineSupportStartPointBuilder<ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>>>>,
        ILineSupportStartPointBuilder<ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>>>,
        ILineSupportEndPointBuilder<IYDirectionBuilder<ILineSupportConnectionTypeBuilder>>,
        IYDirectionBuilder<ILineSupportConnectionTypeBuilder>,
        ILineSupportConnectionTypeBuilder
    {
    }
}
