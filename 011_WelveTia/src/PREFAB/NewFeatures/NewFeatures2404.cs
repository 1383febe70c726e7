/*
 * Builds a slide show reported under version 24.0.4. A single method appends two slides to a
 * shared SlideShowBuilder, and the constructor then builds it once into SlideShowViewModel.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2403;
using Domain.Language.NewFeatures2404;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2404 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        /// <summary>
        /// The how-to paragraph and the example slide's title and text come from the 2403 language
        /// object, so they match the 2403 elevation-export slides word for word. Only the first
        /// slide's title and opening text come from the 2404 object.
        /// </summary>
        private readonly NewFeatures2403Language language2403 = new NewFeatures2403Language();
        private readonly NewFeatures2404Language language = new NewFeatures2404Language();

        public NewFeatures2404()
        {
            ExportCustomSelection();
            SlideShowViewModel = slideShowBuilder.Build();
        }


        public string VersionNumber => "24.0.4";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// Follows the same two-slide layout as the 2403 elevation export, with the images at 800
        /// by 400.
        /// </summary>
        private void ExportCustomSelection()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(language.CustomExportTitle)
                .AddText(language.CustomExport)
                .Build()
                .AddText(language2403.ElevationExportHowTo)
                .Build()
                .AddImage()
                .Width(800)
                .Height(400)
                .SetPath(@"\Resources\Images\NewFeatures\2404\CustomSelection.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(language2403.ElevationExportExampleTitle)
                .AddText(language2403.ElevationExportExampleText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(400)
                .SetPath(@"\Resources\Images\NewFeatures\2404\CustomSelectionFD.png")
                .Build()
                .Build();
        }
    }
}
