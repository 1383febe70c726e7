/*
 * The top of a slide show builder. AddSlide opens a page builder, and Slides holds each slide's
 * item builders as a list of lists.
 */
using System.Collections.Generic;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.SlideShow.Interfaces;

public interface ISlideShowBuilder<out TBuilder> : IBuilder<TBuilder>, IFluentInterface
{
    ISlideShowPageBuilder<TBuilder> AddSlide();
    List<List<ISlideShowItemBuilder>> Slides { get; set; }
}
