using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.PointLoad
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IPointLoad :
        IGuidBuilder<ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>>,
        ILoadCaseGuidBuilder<ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>>,
        ILocationBuilder<IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>>,
        IDirectionBuilder<IValueBuilder<IPointLoadBuilder>>,
        IValueBuilder<IPointLoadBuilder>,
        IPointLoadBuilder
    {
    }
}
