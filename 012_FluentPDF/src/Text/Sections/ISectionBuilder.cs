/*
 * Adds two switches to styling and appending that hide a section's number, with or without its
 * bookmark.
 */
using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Text.Sections
{
    public interface ISectionBuilder<out T> : ITextStyleBuilderFacade<T>, IAppendText<T>, IFluentInterface
    {
        /// <summary>
        /// Both switches default hide to true.
        /// </summary>
        T RemoveSectionNumberAndBookmark(bool hide = true);
        T RemoveSectionNumber(bool hide = true);
    }
}
