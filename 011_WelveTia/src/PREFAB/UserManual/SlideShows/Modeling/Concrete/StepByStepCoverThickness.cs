/*
 * Describes, as a slide show of seven slides, how to use concrete cover thickness. Every slide
 * opens with a third-level title from the language object and mixes text blocks with one
 * screenshot. Each text block is made with AddText().Append(...).Build(), and each image is given
 * its width, height and path before its own Build returns to the slide. Screenshots are numbered 1
 * to 7 in slide order.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.UserManualCoverThickness;

namespace PREFAB.UserManual.SlideShows.Modeling.Concrete
{
    public class StepByStepCoverThickness
    {
        /// <summary>
        /// Initialized with the field, so the text is ready before CreateViewModel runs.
        /// </summary>
        private readonly UserManualCoverThicknessLanguage userManualCoverThicknessLanguage = new UserManualCoverThicknessLanguage();

        internal SlideShowViewModel CreateViewModel()
        {
            // A new builder on each call, so repeated calls don't share slides.
            var slideShowBuilder = new SlideShowBuilder();

            // Item order differs from slide to slide. Slide 1 has title, text, image, then two
            // texts. Slide 2 has title, two texts, image, then one text. Slides 3 to 7 each have
            // title, text, image. Slides 5 and 6 share the ProjectedAndTrimmedLoads title but take
            // their text from Text1 and Text2, so they read as two parts of one topic. Moving a
            // Build call in this chain would tie the next item to the wrong level.
            slideShowBuilder
                .AddSlide()
                    .AddTitle3(userManualCoverThicknessLanguage.AddCoverThickness)
                    .AddText().Append(userManualCoverThicknessLanguage.CoverThicknessOption).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep1.png")
                .Build()
                .AddText().Append(userManualCoverThicknessLanguage.CoverThicknessExport).Build()
                .AddText().Append(userManualCoverThicknessLanguage.CoverPlacement).Build()
                .Build()
                .AddSlide()
                    .AddTitle3(userManualCoverThicknessLanguage.CoverThicknessSettings)
                    .AddText().Append(userManualCoverThicknessLanguage.EnableCoverThickness).Build()
                    .AddText().Append(userManualCoverThicknessLanguage.SettingsInProperties).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep2.png")
                .Build()
                .AddText().Append(userManualCoverThicknessLanguage.GeometrySettings).Build()
                .Build()
                .AddSlide()
                    .AddTitle3(userManualCoverThicknessLanguage.VariableCoverThickness)
                    .AddText().Append(userManualCoverThicknessLanguage.VariableCoverThicknessText).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep3.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(userManualCoverThicknessLanguage.DeadloadFromCovers)
                    .AddText().Append(userManualCoverThicknessLanguage.DeadLoadsText).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep4.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(userManualCoverThicknessLanguage.ProjectedAndTrimmedLoads)
                    .AddText().Append(userManualCoverThicknessLanguage.ProjectedAndTrimmedLoadsText1).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep5.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(userManualCoverThicknessLanguage.ProjectedAndTrimmedLoads)
                    .AddText().Append(userManualCoverThicknessLanguage.ProjectedAndTrimmedLoadsText2).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep6.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(userManualCoverThicknessLanguage.MomentFromMovedLoads)
                    .AddText().Append(userManualCoverThicknessLanguage.MomentFromMovedLoadsText).Build()
                .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/CoverThickness/CoverThicknessStepByStep7.png")
                .Build()
                .Build()
                .Build();

            // As in the other slide shows, the returned view model comes from this second Build
            // call on the same builder, and the chain's own final value is not used.
            return slideShowBuilder.Build();
        }
    }
}
