using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;

namespace FluentPDF.Canvas.Shape.Structure.Force.Moment
{
    /// <summary>
    /// A point moment: its point, direction of rotation and value, then colour and value label.
    /// </summary>
    public interface IPointMomentBuilder : IInsertionPointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>>,
        IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>, IValueBuilder<IPointMomentBuilder>,
        IColorBuilder<IPointMomentBuilder>, IAddMultiLeader<IForceMultiLeaderBuilder<IPointMomentBuilder>>,
        IDefaultBuildCanvas<IPointMomentBuilder>
    {
    }
}
