/*
 * Builds a five-slide user manual walkthrough of concrete material settings as a
 * SlideShowViewModel, pairing localized headings from a UserManualDesignConcreteGuideLanguage
 * instance with images under /Resources/Images/UserManual/Concrete. CreateViewModel drives one
 * fluent SlideShowBuilder chain: each AddSlide opens a slide, and title, image, formula and text
 * calls add parts to it. Build calls close each nested image, formula or text part and then the
 * slide. The language field is set when the object is constructed, so it is ready before
 * CreateViewModel reads it.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.UserManualDesignConcreteGuide;

namespace PREFAB.UserManual.SlideShows.Modeling.Concrete
{
    public class StepByStepConcrete
    {
        /// <summary>
        /// Each call creates a new builder, so repeated calls return separate view models built
        /// from the same strings and image paths.
        /// </summary>
        internal SlideShowViewModel CreateViewModel()
        {
            var slideShowBuilder = new SlideShowBuilder();

            // The third slide adds a second heading after its image, and the fifth follows its
            // image with two formula-and-text pairs, so the order of calls here sets the order in
            // which those parts are added. The chain's own result is discarded; the returned model
            // comes from Build on slideShowBuilder below.
            slideShowBuilder
                .AddSlide()
                    .AddTitle3(userManualDesignConcreteGuideLanguage.OpenBarShell)
                    .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/Concrete/Concrete1.png")
                .Build()
                .Build()
                .AddSlide()
                    .AddTitle3(userManualDesignConcreteGuideLanguage.DefaultSettings)
                    .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/Concrete/Concrete2.png")
                .Build()
                .Build()
                .AddSlide()
                    .AddTitle3(userManualDesignConcreteGuideLanguage.OpenMaterial)
                    .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/Concrete/Concrete3.png")
                    .Build()
                    .AddTitle3(userManualDesignConcreteGuideLanguage.DefaultConcreteTypes)
                .Build()
                .AddSlide()
                    .AddTitle3(userManualDesignConcreteGuideLanguage.NewMaterial)
                    .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/Concrete/Concrete4.png")
                .Build()
                .Build()
                .AddSlide()
                    .AddTitle3(userManualDesignConcreteGuideLanguage.DataUsed)
                    .AddImage()
                    .Width(-1)
                    .Height(-1)
                    .SetPath("/Resources/Images/UserManual/Concrete/Concrete5.png")
                    .Build()
                    .AddLatexFunction()
                        .AddFunction("\\gamma_c")
                    .Build()
                    .AddText()
                        .Append("Gamma c, " + userManualDesignConcreteGuideLanguage.LeftRight)
                    .Build()
                    .AddLatexFunction()
                        .AddFunction("\\alpha_{cc}")
                    .Build()
                    .AddText()
                        .Append(userManualDesignConcreteGuideLanguage.Alphacc)
                    .Build()
                .Build()
                .Build();

            return slideShowBuilder.Build();
        }

        private readonly UserManualDesignConcreteGuideLanguage userManualDesignConcreteGuideLanguage = new UserManualDesignConcreteGuideLanguage();
    }
}
