/*
 * Builds a five-slide user manual walkthrough for connecting anchorages, returned as a
 * SlideShowViewModel. One fluent SlideShowBuilder chain adds, per slide, localized headings from a
 * StepByStepConnectingAnchoragesLanguage field and one image from ConnectAnchorage1.png to
 * ConnectAnchorage5.png. Each image is closed with Build and each slide with a further Build.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.StepByStepConnectingAnchorages;

namespace PREFAB.UserManual.SlideShows.Modeling.TrussAnchorages
{
    public class StepByStepConnectAnchorage
    {
        
        /// <summary>
        /// Unlike CreateViewModel in the Modeling-folder slide shows shown above, this method is
        /// public, so it can be called from outside the assembly. Each call starts a new builder
        /// and produces a new view model.
        /// </summary>
        public SlideShowViewModel CreateViewModel()
        {
            var slideShowBuilder = new SlideShowBuilder();

            // Only the fifth slide carries two headings, both placed before its image. The image
            // file number matches each slide's position in the chain.
            slideShowBuilder
                .AddSlide()
                .AddTitle3(stepByStepConnectingAnchoragesLanguage.ConnectingShellToFoundation)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/ConnectAnchorage/ConnectAnchorage1.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(stepByStepConnectingAnchoragesLanguage.ConnectingTwoShellsWithAnchorage)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/ConnectAnchorage/ConnectAnchorage2.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(stepByStepConnectingAnchoragesLanguage.HowToPlaceTruss)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/ConnectAnchorage/ConnectAnchorage3.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(stepByStepConnectingAnchoragesLanguage.Settings)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/ConnectAnchorage/ConnectAnchorage4.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(stepByStepConnectingAnchoragesLanguage.PartialCoefficientShells)
                .AddTitle3(stepByStepConnectingAnchoragesLanguage.PartialCoeffient)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/ConnectAnchorage/ConnectAnchorage5.png")
                .Build()
                .Build()
                .Build();
            
            // The model comes from the builder variable; the chain's final Build result is unused.
            return slideShowBuilder.Build();
        }

        private readonly StepByStepConnectingAnchoragesLanguage stepByStepConnectingAnchoragesLanguage = new StepByStepConnectingAnchoragesLanguage();
    }
}
