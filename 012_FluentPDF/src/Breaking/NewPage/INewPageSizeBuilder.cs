using FluentPDF.Common;
using FluentPDF.Common.Size;

namespace FluentPDF.Breaking.NewPage
{
    /// <summary>
    /// The width of a new page, as a whole or as the width inside the page margins.
    /// </summary>
    public interface INewPageWidthBuilder<out TBuilder> : IWidthBuilder<TBuilder>
    {
        TBuilder WidthExcludingMargin(double width);
    }

    /// <summary>
    /// The height of a new page, as a whole or as the height inside the page margins.
    /// </summary>
    public interface INewPageHeightBuilder<out TBuilder> : IHeightBuilder<TBuilder>
    {
        TBuilder HeightExcludingMargin(double height);
    }
}
