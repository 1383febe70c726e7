/*
 * Gathers slides, each a list of item builders, and turns them into a SlideShowViewModel. AddSlide
 * gives a page builder whose own Build appends that page's list to Slides and returns here.
 */
using System.Collections.Generic;
using Common.Builders.Common;
using Common.Builders.SlideShow.Interfaces;
using Common.InversionOfControl.FluentAPI;
using Common.ViewModels.Pages;

namespace Common.Builders.SlideShow
{
    public class SlideShowBuilder : ISlideShowBuilder<SlideShowViewModel>
    {
        public List<List<ISlideShowItemBuilder>> Slides { get; set; } = new List<List<ISlideShowItemBuilder>>();

        public SlideShowViewModel Build()
        {
            return new SlideShowViewModel(Slides);
        }

        public ISlideShowPageBuilder<SlideShowViewModel> AddSlide()
        {
            return new SlideShowPageBuilder<SlideShowViewModel>(this);
        }
    }
}
