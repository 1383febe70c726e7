using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Sections;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.Section
{
    /// <summary>
    /// A section heading drawn on a canvas: its text, style, alignment and rotation, and whether
    /// it is numbered and bookmarked.
    /// </summary>
    public interface ISectionBuilderCanvas : IAppendText<ISectionBuilderCanvas>, ITextStyleBuilderFacade<ISectionBuilderCanvas>,
        ITextAlignmentBuilder<ISectionBuilderCanvas>, IVerticalAlignmentBuilder<ISectionBuilderCanvas>,
        IRotationBuilder<ISectionBuilderCanvas>, ISectionBuilder<ISectionBuilderCanvas>,
        IDefaultBuildCanvas<ISectionBuilderCanvas>
    {
    }
}
