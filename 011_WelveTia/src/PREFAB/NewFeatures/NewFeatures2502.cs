/*
 * Supplies the what's-new slides for version 25.0.2: one on viewer performance and anti-aliasing
 * with a screenshot, and a text-only one on consistent naming on export. Both are built once into
 * SlideShowViewModel.
 */
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2502;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2502 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        private readonly NewFeatures2502Language language = new NewFeatures2502Language();
        public NewFeatures2502()
        {
            // These are called in display order, and both must run before the builder is built
            // below.
            AntiAliasing();
            NamePreserving();

            //Last
            SlideShowViewModel = slideShowBuilder.Build();
        }

        public string VersionNumber => "25.0.2";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// The slide holds a text block, bullets, then a second text block. Each text block is
        /// closed with Build, while the bullets are not.
        /// </summary>
        private void AntiAliasing()
        {
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.ViewerPerformanceTitle)
                .AddText(language.ViewerPerformanceText1)
                .Build()
                .AddBullet(language.BulletPointViewerPerformance1)
                .AddBullet(language.BulletPointViewerPerformance2)
                .AddText(language.ViewerPerformanceText2)
                .Build()
                .AddImage()
                .Width(800)
                .Height(450)
                .SetPath("\\Resources\\Images\\NewFeatures\\2502\\AntiAliasing.png")
                .Build()
                .Build();
        }

        /// <summary>
        /// This is a text-only slide: the first Build closes the text block and the second closes
        /// the slide.
        /// </summary>
        private void NamePreserving()
        {
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.ConsistentNamingExport)
                .AddText(language.ConsistentNamingExportText)
                .Build()
                .Build();
        }
    }
}
