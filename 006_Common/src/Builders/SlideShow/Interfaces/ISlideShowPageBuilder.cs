/*
 * Builds one slide page. Titles and bullets return this page builder for more content, while text,
 * LaTeX and image calls open sub-builders whose generic result leads back to the page. The page's
 * own IBuilder side returns to the slide show builder, and from there a new slide can be added.
 */
using Common.Builders.Common;
using Common.Builders.Size;
using Common.Interfaces.Document;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.SlideShow.Interfaces;

public interface ISlideShowPageBuilder<out TBuilder> : IBuilder<ISlideShowBuilder<TBuilder>>, IFluentInterface
{
    /// <summary>
    /// The image chain runs size, then path, then an IBuilder whose result is this page again.
    /// </summary>
    ISizeBuilder<IPathBuilder<IBuilder<ISlideShowPageBuilder<TBuilder>>>> AddImage();
    ISlideShowStringBuilder<ISlideShowPageBuilder<TBuilder>> AddText();
    ISlideShowStringBuilder<ISlideShowPageBuilder<TBuilder>> AddText(string text);
    ISlideShowLatexFunctionBuilder<ISlideShowPageBuilder<TBuilder>> AddLatexFunction();
    ISlideShowPageBuilder<TBuilder> AddTitle1(string title);
    ISlideShowPageBuilder<TBuilder> AddTitle2(string title);
    ISlideShowPageBuilder<TBuilder> AddTitle3(string title);
    ISlideShowPageBuilder<TBuilder> AddBullet(string text);
}
