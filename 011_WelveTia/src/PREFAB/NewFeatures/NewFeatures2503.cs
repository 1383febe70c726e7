/*
 * Supplies the what's-new slides for version 25.0.3. The constructor appends slides about StruXML
 * export enhancements and then the new calculation method to the builder. It then builds the
 * builder into SlideShowViewModel.
 */
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2503;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2503 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        private readonly NewFeatures2503Language language = new NewFeatures2503Language();
        public NewFeatures2503()
        {
            StruXML();
            ResultMethod();
            
            //Last
            SlideShowViewModel = slideShowBuilder.Build();
        }

        /// <summary>
        /// The manager parses this with System.Version and includes these slides only when this
        /// version is not older than the last opened one.
        /// </summary>
        public string VersionNumber => "25.0.3";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// Adds two slides without images. Each is organised by AddTitle1 and AddTitle2 headings
        /// over bullet lists and ended by one Build after its last bullet.
        /// </summary>
        private void StruXML()
        {
            // On the second slide only the OptionalSetting text block needs its own Build; titles
            // and bullets attach directly to the slide.
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.StruXMLExportEnhancements)
                .AddTitle2(language.ElementTypeSupport)
                .AddBullet(language.ProfiledPlates)
                .AddBullet(language.TimberToStruxml)
                .AddBullet(language.nonVertical)
                .AddTitle2(language.SupportExport)
                .AddBullet(language.PointSupports)
                .AddBullet(language.LineSupports)
                .AddBullet(language.SurfaceSupports)
                .Build()
                .AddSlide()
                .AddTitle1(language.MaterialLoadTitle)
                .AddTitle2(language.SimplifiedConcrete)
                .AddText(language.OptionalSetting)
                .Build()
                .AddBullet(language.Creep)
                .AddBullet(language.PoissionsRatio)
                .AddTitle2(language.ImprovedLoadTraceability)
                .AddBullet(language.CoverLoads)
                .Build();
        }

        /// <summary>
        /// One slide with a text block and an 800 by 450 image whose file name contains a space.
        /// </summary>
        private void ResultMethod()
        {
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.NewCalculationMethodTitle)
                .AddText(language.NewCalculationMethodText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(450)
                .SetPath("\\Resources\\Images\\NewFeatures\\2503\\Direct method.png")
                .Build()
                .Build();
        }

        private void NewLicenseSystem()
        {
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.Licenseheader)
                .AddText(language.LicenseText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(450)
                .SetPath("\\Resources\\Images\\NewFeatures\\2503\\Web license.png")
                .Build()
                .Build();
        }
    }
}
