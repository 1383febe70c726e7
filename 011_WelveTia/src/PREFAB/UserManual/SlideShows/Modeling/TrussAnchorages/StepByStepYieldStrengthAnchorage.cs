/*
 * Builds a four-slide user manual walkthrough on anchorage yield strength as a SlideShowViewModel.
 * It mixes localized headings from a UserManualYieldStrengthLanguage field, a connecting word from
 * a DefaultLanguage field, literal MPa values and a LaTeX formula. One fluent SlideShowBuilder
 * chain adds each slide's parts in call order, closing the nested formula and image parts with
 * Build before the slide's own Build.
 */
using Common.Builders.SlideShow;
using Common.Language.Default;
using Common.ViewModels.Pages;
using Domain.Language.UserManualYieldStrength;

namespace PREFAB.UserManual.SlideShows.Modeling.TrussAnchorages
{
    public class StepByStepYieldStrengthAnchorage
    {
        public SlideShowViewModel CreateViewModel()
        {
            var slideShowBuilder = new SlideShowBuilder();

            // On the third slide the formula is added between the headings and the image, and two
            // more headings follow the image; the fourth slide likewise adds NoticeLimit after its
            // image. The 215, 500 and 550 MPa values are literals in the code, so they read the
            // same whichever text the language objects supply.
            slideShowBuilder
                .AddSlide()
                .AddTitle3(userManualYieldStrengthLanguage.OpenTruss)
                .AddTitle3(userManualYieldStrengthLanguage.TrussDefaultSettings)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/AnchorageYieldStrength/AnchorageYieldStrength1.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(userManualYieldStrengthLanguage.NewSteelMaterial)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/AnchorageYieldStrength/AnchorageYieldStrength2.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(userManualYieldStrengthLanguage.NewYieldSteelMaterial)
                .AddTitle3(userManualYieldStrengthLanguage.NewYieldSteelMaterialStrength + " " + userManualYieldStrengthLanguage.Example)
                .AddLatexFunction()
                    .AddFunction("f_{yk} = 215 MPa")
                .Build()
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/AnchorageYieldStrength/AnchorageYieldStrength3.png")
                .Build()
                .AddTitle3(userManualYieldStrengthLanguage.RegularReinforcement + " 500 MPa " + defaultLanguage.Or +  " 550 MPa. " + userManualYieldStrengthLanguage.Density)
                .AddTitle3(userManualYieldStrengthLanguage.Finish)
                .Build()
                .AddSlide()
                .AddTitle3(userManualYieldStrengthLanguage.PlasticLimitsGeneral + " " + userManualYieldStrengthLanguage.PlasticLimit)
                .AddImage()
                .Width(-1)
                .Height(-1)
                .SetPath("/Resources/Images/UserManual/AnchorageYieldStrength/AnchorageYieldStrength4.png")
                .Build()
                .AddTitle3(userManualYieldStrengthLanguage.NoticeLimit)
                .Build()
                .Build();
            
            // Returned from the builder variable; the closing Build of the chain above is unused.
            return slideShowBuilder.Build();
        }

        private readonly UserManualYieldStrengthLanguage userManualYieldStrengthLanguage = new UserManualYieldStrengthLanguage();
        /// <summary>
        /// Supplies only the Or word placed between the two MPa values.
        /// </summary>
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
    }
}
