using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineMoment
{
    /// <summary>
    /// A line moment: start and end point, start and end value, then colour and value label.
    /// </summary>
    public interface IMomentLineLoadBuilder
        : IStartPointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>>,
        IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>,
        IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>, IEndValueBuilder<IMomentLineLoadBuilder>,
        IColorBuilder<IMomentLineLoadBuilder>, IReactionActionBuilder<IMomentLineLoadBuilder>,
        IAddMultiLeader<IForceMultiLeaderBuilder<IMomentLineLoadBuilder>>, IDefaultBuildCanvas<IMomentLineLoadBuilder>
    {
    }
}
