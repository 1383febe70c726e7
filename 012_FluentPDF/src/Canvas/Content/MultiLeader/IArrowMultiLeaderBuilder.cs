/*
 * After the arrow head is placed, an optional arrow-head size step can come before the text
 * landing position.
 */
using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    public interface IArrowMultiLeaderBuilder : ITextLandingPosition
    {
        IArrowHeadSizeBuilder<ITextLandingPosition> AddArrowHead();
    }
}
