/*
 * Builds a slide show reported under version 23.0.3. The constructor calls five private methods,
 * and each one appends slides to the same SlideShowBuilder. Slides appear in the order of those
 * calls. The constructor then builds the result once into SlideShowViewModel. Text comes from two
 * language objects, and every image is a 500 by 500 resource path.
 */
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.Builders.SlideShow.Interfaces;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2303;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2303 : INewFeatures
    {
        /// <summary>
        /// Every slide method appends to this one builder. The constructor builds it last, so the
        /// build runs only after all five methods have added their slides.
        /// </summary>
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        /// <summary>
        /// Holds the feature texts. defaultLanguage below supplies only the shared Example heading
        /// used on the second Excel slide.
        /// </summary>
        private readonly NewFeatures2303Language newFeatures2303Language = new NewFeatures2303Language();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        /// <summary>
        /// Each slide method runs once, in this order. SlideShowViewModel is get-only, so the Build
        /// call that sets it has to come after them.
        /// </summary>
        public NewFeatures2303()
        {
            UtilizationSlide();
            MergePdfSlide();
            NewPlasticEngine();
            LanguageSlide();
            SurfaceLoadSlide();
            SlideShowViewModel = slideShowBuilder.Build();
        }

        public string VersionNumber => "23.0.3";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// Adds three slides: one Title1 slide and then two Title2 slides, each with one text block
        /// and one image. An element starts with AddText or AddImage and ends with Build. The
        /// second Build in a row ends the slide itself, and that is what lets the next AddSlide
        /// continue on the same builder.
        /// </summary>
        private void UtilizationSlide()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2303Language.ExcelExportTitle)
                .AddText()
                .Append(newFeatures2303Language.ExportExcelIcon)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\ExcelIcon.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(defaultLanguage.Example)
                .AddText()
                .Append(newFeatures2303Language.ExampleExcel)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\ExcelExport.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(newFeatures2303Language.DeselectExcelTitle)
                .AddText()
                .Append(newFeatures2303Language.DeselectExcel)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\ExportExcelSetting.png")
                .Build()
                .Build();
        }

        /// <summary>
        /// One slide laid out as text, image, text, text. Each AddText is closed by Build before
        /// the next one starts, so each description becomes its own text element.
        /// </summary>
        private void MergePdfSlide()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2303Language.MergePdfTitle)
                .AddText()
                .Append(newFeatures2303Language.MergePdfDescription1)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\MergePdf.png")
                .Build()
                .AddText()
                .Append(newFeatures2303Language.MergePdfDescription2)
                .Build()
                .AddText()
                .Append(newFeatures2303Language.MergePdfDescription3)
                .Build()
                .Build();
        }

        /// <summary>
        /// One slide with two text blocks, then the image, then a third text block. The image
        /// therefore sits between the second and third descriptions.
        /// </summary>
        private void NewPlasticEngine()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2303Language.PlasticEngineTitle)
                .AddText()
                .Append(newFeatures2303Language.PlasticEngineDescription1)
                .Build()
                .AddText()
                .Append(newFeatures2303Language.PlasticEngineDescription2)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\PlasticEngine.png")
                .Build()
                .AddText()
                .Append(newFeatures2303Language.PlasticEngineDescription3)
                .Build()
                .Build();
        }

        /// <summary>
        /// Same text, image, text layout as the merge slide. Writing AddText().Append on one line
        /// builds the same way as the split form used elsewhere.
        /// </summary>
        private void LanguageSlide()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2303Language.LanguageTitle)
                .AddText().Append(newFeatures2303Language.LanguageDescription1)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\Language.png")
                .Build()
                .AddText().Append(newFeatures2303Language.LanguageDescription2)
                .Build()
                .Build();
        }

        /// <summary>
        /// One slide with a text block and an image. The constructor calls this method last, so
        /// this slide ends the show.
        /// </summary>
        private void SurfaceLoadSlide()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2303Language.SurfaceLoadTitle)
                .AddText()
                .Append(newFeatures2303Language.SurfaceLoadDescription)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2303\SurfaceLoad.png")
                .Build()
                .Build();
        }
    }
}
