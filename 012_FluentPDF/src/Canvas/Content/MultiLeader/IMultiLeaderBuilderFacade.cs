using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    /// <summary>
    /// Every step of a multileader: arrowhead point, optional arrowhead and its size, text landing
    /// point, then the text and its settings.
    /// </summary>
    public interface IMultiLeaderBuilderFacade : IArrowHeadLocation, IArrowMultiLeaderBuilder,
        IArrowHeadSizeBuilder<ITextLandingPosition>, IMultiLeaderBuilder
    {
    }
}
