using FluentPDF.Common;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas.Shape.Structure.Force.MultiLeader
{
    /// <summary>
    /// The value label of a force: its text and layer, then back to the force.
    /// </summary>
    public interface IForceMultiLeaderBuilder<out TBuilder> : IAppendText<IForceMultiLeaderBuilder<TBuilder>>,
        ILayer<IForceMultiLeaderBuilder<TBuilder>>, IBuilder<TBuilder>
    {
    }
}
