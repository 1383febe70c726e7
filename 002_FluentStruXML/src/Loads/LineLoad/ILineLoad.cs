using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.LineLoad
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ILineLoad :
        IGuidBuilder<ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>>>,
        ILoadCaseGuidBuilder<IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>>,
        IStartLocationBuilder<IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>>,
        IStartValue<IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>>,
        IEndLocationBuilder<IEndValue<IDirectionBuilder<ILineLoadBuilder>>>,
        IEndValue<IDirectionBuilder<ILineLoadBuilder>>,
        IDirectionBuilder<ILineLoadBuilder>,
        ILineLoadBuilder
    {
    }
}
