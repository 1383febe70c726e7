/*
 * Produces one slide show item through Create, and Slides stores these builders per slide.
 */
namespace Common.Builders.SlideShow.Interfaces;

public interface ISlideShowItemBuilder
{
    ISlideShowItem Create();
}
