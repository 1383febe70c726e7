/*
 * Final stage of a multi-leader. Text, style, layer, group, references, actions and no-overlap
 * group membership all chain on this builder, and Build returns to the canvas facade. Its own two
 * settings add an opacity box behind the text and forbid a vertical leader.
 */
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    public interface IMultiLeaderBuilder : IDefaultCanvas<IMultiLeaderBuilder>, IActionBuilder<IMultiLeaderBuilder>, IFluentInterface, IGroupName<IMultiLeaderBuilder>, IZindex<IMultiLeaderBuilder>, ISetObjectReference<IMultiLeaderBuilder>, IReferenceThisObject<IMultiLeaderBuilder>, ILayer<IMultiLeaderBuilder>, ITextStyleBuilderFacade<IMultiLeaderBuilder>, IAppendText<IMultiLeaderBuilder>, ITextAlignmentBuilder<IMultiLeaderBuilder>, IBuilder<ICanvasBuilderFacade>, INoOverlapGroupObject<IMultiLeaderBuilder>
    {
        IMultiLeaderBuilder AddOpacityBoxBehindText(double opacity);
        IMultiLeaderBuilder LeaderCannotBeVertical();
    }
}
