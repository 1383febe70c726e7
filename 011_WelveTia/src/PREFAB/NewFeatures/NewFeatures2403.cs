/*
 * Builds a slide show reported under version 24.0.3. Two private methods append slides to one
 * SlideShowBuilder, and the constructor builds it once into SlideShowViewModel. All text comes
 * from a single language object.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2403;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2403 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        private readonly NewFeatures2403Language language = new NewFeatures2403Language();

        /// <summary>
        /// SelectMultipleFiles runs first, so its calculation slides come before the
        /// elevation-export slides even though it is declared second.
        /// </summary>
        public NewFeatures2403()
        {
            SelectMultipleFiles();
            ExportElevationModel();
            SlideShowViewModel = slideShowBuilder.Build();
        }

        public string VersionNumber => "24.0.3";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// Two slides. The first has two separate text blocks, each closed by its own Build, ahead
        /// of the plane-selection image. The second has a Title2 heading over an example text and
        /// image.
        /// </summary>
        private void ExportElevationModel()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(language.ElevationExportTitle)
                .AddText(language.ElevationExport)
                .Build()
                .AddText(language.ElevationExportHowTo)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2403\PlaneSelection.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(language.ElevationExportExampleTitle)
                .AddText(language.ElevationExportExampleText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2403\ElevationExportExample.png")
                .Build()
                .Build();
        }

        /// <summary>
        /// Three slides. The first carries both a Title1 and a Title2 heading, each followed by its
        /// own text, with no image. The third alternates text and image twice, and both of its
        /// images are 800 by 300 rather than the 800 by 500 used on the other slides.
        /// </summary>
        private void SelectMultipleFiles()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(language.CalculationTitle)
                .AddText(language.CalculationDescription)
                .Build()
                .AddTitle2(language.Restart)
                .AddText()
                .Append(language.RestartDescription)
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(language.CalculationSelectionSubtitle)
                .AddText(language.CalculationSelectionDescription)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2403\MultipleFilesCalculated.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(language.SaveStruXML)
                .AddText(language.SaveStruXMLDescription)
                .Build()
                .AddImage()
                .Width(800)
                .Height(300)
                .SetPath(@"\Resources\Images\NewFeatures\2403\SaveAsStruXML.png")
                .Build()
                .AddText(language.StruXMLGuid)
                .Build()
                .AddImage()
                .Width(800)
                .Height(300)
                .SetPath(@"\Resources\Images\NewFeatures\2403\StruXMLGuid.png")
                .Build()
                .Build();
        }
    }
}
