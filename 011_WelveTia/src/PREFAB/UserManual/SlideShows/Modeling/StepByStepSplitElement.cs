/*
 * Builds a six-slide user manual walkthrough for splitting an element as a SlideShowViewModel.
 * Every heading comes from a SplitBeamSubtitleLanguage field, and each slide gets one image, from
 * SplitElement1.png to SplitElement6.png. CreateViewModel runs a single fluent SlideShowBuilder
 * chain in which each slide has its titles, then an image closed by one Build, then the slide
 * closed by the next Build.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.SplitBeamSubtitle;

namespace PREFAB.UserManual.SlideShows.Modeling
{
    public class StepByStepSplitElement
    {
        internal SlideShowViewModel CreateViewModel()
        {
            var slideShowBuilder = new SlideShowBuilder();

            // Only the third slide has two headings. Its second heading joins the PickPoint1 and
            // Shift strings with a single space, so the two strings form one heading rather than
            // two.
            slideShowBuilder
                .AddSlide()
                .AddTitle3(splitBeamSubtitleLanguage.ModifyRegion)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitElement/SplitElement1.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(splitBeamSubtitleLanguage.SplitRegionPolyline)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitElement/SplitElement2.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(splitBeamSubtitleLanguage.RightClickElement)
                .AddTitle3(splitBeamSubtitleLanguage.PickPoint1 + " " + splitBeamSubtitleLanguage.Shift)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitElement/SplitElement3.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(splitBeamSubtitleLanguage.PickPoint2)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitElement/SplitElement4.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(splitBeamSubtitleLanguage.FinishRegion)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitElement/SplitElement5.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(splitBeamSubtitleLanguage.ContinueSplit)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/SplitElement/SplitElement6.png")
                .Build()
                .Build()
                .Build();

            // Returns from the builder variable; the result of the chain's closing Build above is
            // unused.
            return slideShowBuilder.Build();
        }

        /// <summary>
        /// Initialized with the instance, so the strings are available on the first CreateViewModel
        /// call.
        /// </summary>
        private readonly SplitBeamSubtitleLanguage splitBeamSubtitleLanguage = new SplitBeamSubtitleLanguage();
    }
}
