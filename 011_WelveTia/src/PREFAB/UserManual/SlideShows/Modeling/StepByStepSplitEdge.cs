/*
 * Builds a six-slide user manual walkthrough for breaking an edge connection, returned as a
 * SlideShowViewModel from one fluent SlideShowBuilder chain. Headings come from a
 * BreakEdgeConnectionSubtitleLanguage field, and the images run from SplitEdge1.png to
 * SplitEdge6.png, numbered in slide order. Within each slide the titles are added before the
 * image. The Build after SetPath closes the image, and the next Build closes the slide.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.BreakEdgeConnectionSubtitle;

namespace PREFAB.UserManual.SlideShows.Modeling
{
    public class StepByStepSplitEdge
    {
        internal SlideShowViewModel CreateViewModel()
        {
            var slideShowBuilder = new SlideShowBuilder();

            // Slides four to six each carry two headings ahead of the image. The sixth slide adds
            // a third heading, Limit, after its image's Build, so it is placed after the picture.
            // The Build that ends the chain has its result discarded.
            slideShowBuilder
                .AddSlide()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.Break)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitEdge/SplitEdge1.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.RightClickEdgeConnection)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitEdge/SplitEdge2.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.Shift)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitEdge/SplitEdge3.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.Twice)
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.Repeat)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitEdge/SplitEdge4.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.Properties)
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.RightClick)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitEdge/SplitEdge5.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.ChangeEdgeConnection)
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.PlasticLimit)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitEdge/SplitEdge6.png")
                .Build()
                .AddTitle3(breakEdgeConnectionSubtitleLanguage.Limit)
                .Build()
                .Build();

            // The view model returned is taken from the builder variable, not from the last call
            // in the chain.
            return slideShowBuilder.Build();
        }

        /// <summary>
        /// Created along with the instance, before any CreateViewModel call reads it.
        /// </summary>
        private readonly BreakEdgeConnectionSubtitleLanguage breakEdgeConnectionSubtitleLanguage = new BreakEdgeConnectionSubtitleLanguage();
    }
}
