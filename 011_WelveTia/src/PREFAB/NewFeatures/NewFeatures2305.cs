/*
 * Builds a slide show reported under version 23.0.5. Three private methods append slides to a
 * shared SlideShowBuilder, and the constructor builds the result once into SlideShowViewModel.
 * Text comes from four language objects; the architecture and printing ones each supply one
 * heading. Most text uses the AddText(string) overload, which still needs its own Build. Bullets
 * are added straight onto the slide.
 */
using Common.Builders.SlideShow;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2305;
using Domain.Language.Printing;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2305 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        /// <summary>
        /// Used for a single heading each: the elevation title (architecture) and the
        /// dimension-lines title (printing), both in DimensionLine.
        /// </summary>
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly NewFeatures2305Language newFeatures2305Language = new NewFeatures2305Language();

        /// <summary>
        /// The order of these calls sets the slide order, not the order in which the methods are
        /// declared. The beam/column slide comes first even though ComboBoxColumn is declared after
        /// PointConnectionStruXml.
        /// </summary>
        public NewFeatures2305()
        {
            ComboBoxColumn();
            PointConnectionStruXml();
            DimensionLine();
            SlideShowViewModel = slideShowBuilder.Build();
        }


        public string VersionNumber => "23.0.5";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// Adds five slides: a text-only Title1 slide, a Title2 slide with text and an image, two
        /// Title3 slides that hold only an image, and a final Title3 slide with text and an image.
        /// A text-only slide still needs the text's Build followed by the slide's Build before the
        /// next AddSlide.
        /// </summary>
        private void PointConnectionStruXml()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2305Language.PointConnectionStruXML)
                .AddText(newFeatures2305Language.PointConnectionText)
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(newFeatures2305Language.ExportCorbelTitle)
                .AddText(newFeatures2305Language.PointConnectionCorbelExample)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2305\CorbelExample.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(newFeatures2305Language.SelectionToStruXML)
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2305\CorbelExport.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(newFeatures2305Language.BackFEMTitle)
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath($"\\Resources\\Images\\NewFeatures\\2305\\CorbelOutput.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle3(newFeatures2305Language.RegularBeamTitle)
                .AddText(newFeatures2305Language.BarText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2305\BeamExample.png")
                .Build()
                .Build();
        }

        /// <summary>
        /// One slide that mixes text and bullets. AddBullet takes its string directly and needs no
        /// Build, while each AddText still does. The chain therefore runs text, two bullets, text,
        /// one bullet, then the 800 by 500 image.
        /// </summary>
        private void ComboBoxColumn()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2305Language.BeamColumnHeader)
                .AddText(newFeatures2305Language.BeamColumnText1)
                .Build()
                .AddBullet(newFeatures2305Language.BeamColumnBullet11)
                .AddBullet(newFeatures2305Language.BeamColumnBullet12)
                .AddText(newFeatures2305Language.BeamColumnText2)
                .Build()
                .AddBullet(newFeatures2305Language.BeamColumnBullet2)
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2305\BeamColumnCombobox.png")
                .Build()
                .Build();
        }

        /// <summary>
        /// Three slides: a text-only Title1 slide, a Title2 floor-plan slide with an 800 by 500
        /// image, and a Title2 elevation slide with a 500 by 500 image. The elevation heading is
        /// not its own string; it is the architecture Elevation text passed through the
        /// UppercaseFirst extension.
        /// </summary>
        private void DimensionLine()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(printingLanguage.DimensionLines)
                .AddText(newFeatures2305Language.DimensionLineText)
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(newFeatures2305Language.FloorPlan)
                .AddText()
                .Append(newFeatures2305Language.FloorPlanText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2305\DimensionLineFloorPlan.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(architectureLanguage.Elevation.UppercaseFirst())
                .AddText(newFeatures2305Language.ElevationText)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2305\DimensionLinesElevation.png")
                .Build()
                .Build();
        }
    }
}
