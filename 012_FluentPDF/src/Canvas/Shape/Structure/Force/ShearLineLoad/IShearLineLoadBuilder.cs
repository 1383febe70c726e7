using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;

namespace FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad
{
    /// <summary>
    /// A shear line load: start and end point, then colour and value label.
    /// </summary>
    public interface IShearLineLoadBuilder : IStartPointBuilder<IEndPointBuilder<IShearLineLoadBuilder>>,
        IEndPointBuilder<IShearLineLoadBuilder>, IColorBuilder<IShearLineLoadBuilder>,
        IReactionActionBuilder<IShearLineLoadBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<IShearLineLoadBuilder>>,
        IDefaultBuildCanvas<IShearLineLoadBuilder>
    {
    }
}
