using FluentPDF.Common;
using FluentPDF.Common.Size;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    /// <summary>
    /// A button that hides and shows layers: its point, then its icon size and settings.
    /// </summary>
    public interface IButtonToggleLayerBuilder : IInsertionPointBuilder<IButtonBuilder>, IButtonBuilder,
        IWidthBuilder<IHeightBuilder<IButtonBuilder>>, IHeightBuilder<IButtonBuilder>
    {
    }
}
