/*
 * Builds the in-app slide show for version 23.0.1. The constructor calls six private methods in
 * order, and each adds slides with titles, localized text and images to one shared
 * SlideShowBuilder. It then calls Build once and keeps the result in the get-only
 * SlideShowViewModel. A single language object supplies all text. ExportSingleShells adds three
 * slides in one chain, which relies on each slide's Build returning the shared builder so that the
 * next AddSlide can follow.
 */
using Common.Builders.SlideShow;
using Domain.Language.NewFeatures;
using Domain.Language.NewFeatures2301;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2301 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        /// <summary>
        /// This is the only source of text in this class, which is used for both titles and body
        /// texts.
        /// </summary>
        private readonly NewFeatures2301Language newFeatures2301Language = new NewFeatures2301Language();

        public NewFeatures2301()
        {
            // These calls set the order in which slides are added, from utilization first to the
            // header slide last.
            UtilizationSlide();
            CoverThicknessSlide();
            ExportSingleShells();
            ExportToStruXML();
            NoOverlapTextSlide();
            HeaderSlide();

            // Must follow every slide method, because the property has no setter and is assigned
            // only here.
            SlideShowViewModel = slideShowBuilder.Build();
        }

        public string VersionNumber => "23.0.1";

        public Common.ViewModels.Pages.SlideShowViewModel SlideShowViewModel { get; }

        private void UtilizationSlide()
        {
            // Text parts that use ?? "" fall back to an empty string when the language value is
            // null, and the combobox and slider texts follow the image as separate blocks.
            slideShowBuilder.AddSlide()
                                .AddTitle1(this.newFeatures2301Language.ShowUtilizationIn3D)
                                .AddText().Append(this.newFeatures2301Language.Utilization ?? "").Build()
                                .AddImage().Width(600).Height(600).SetPath("\\Resources\\Images\\NewFeatures\\2301\\NewFeatures2301.png").Build()
                                .AddText().Append(this.newFeatures2301Language.UtilizationCombobox ?? "").Build()
                                .AddText().Append(this.newFeatures2301Language.UtilizationSlider ?? "").Build()
                            .Build();
        }
        private void CoverThicknessSlide()
        {
            // The image path points into the UserManual folder rather than NewFeatures\2301, so
            // this slide reuses an image kept with that resource set.
            slideShowBuilder.AddSlide()
                                .AddTitle1(this.newFeatures2301Language.CoverThicknessIn3D)
                                .AddText().Append(this.newFeatures2301Language.CoverThickness ?? "").Build()
                                .AddImage().Width(600).Height(600).SetPath("\\Resources\\Images\\UserManual\\CoverThickness\\CoverThicknessStepByStep1.png").Build()
                                .AddText().Append(this.newFeatures2301Language.CoverThicknessSettings1 ?? "").Build()
                                .AddText().Append(this.newFeatures2301Language.CoverThicknessSettings2 ?? "").Build()
                            .Build();
        }
        private void ExportSingleShells()
        {
            // Adds three slides in one chain: the export overview with two reason texts, a Title2
            // slide with only limitation text, and a Title2 mesh slide with an image. The overview
            // image is 400 square, smaller than the 600 images around it.
            slideShowBuilder.AddSlide()
                                .AddTitle1(this.newFeatures2301Language.ExportStruXMLEyeshotTitle)
                                .AddText().Append(this.newFeatures2301Language.ExportStruXMLEyeshotDescription ?? "").Build()
                                .AddImage().Width(400).Height(400).SetPath("\\Resources\\Images\\NewFeatures\\2301\\ExportStruXMLEyeshot.png").Build()
                                .AddText().Append(this.newFeatures2301Language.WhyToUseExportToStruXML).Build()
                                .AddText().Append(this.newFeatures2301Language.WhyToUseExportToStruXML2).Build()
                            .Build()
                            .AddSlide()
                                .AddTitle2(this.newFeatures2301Language.StruXMLLimitationTitle)
                                .AddText().Append(this.newFeatures2301Language.StruXMLLimitationDescripton).Build()
                            .Build()
                            .AddSlide()
                                .AddTitle2(this.newFeatures2301Language.Mesh)
                                .AddText().Append(this.newFeatures2301Language.MeshDescription).Build()
                                .AddImage().Width(600).Height(600).SetPath("\\Resources\\Images\\NewFeatures\\2301\\Mesh.png").Build()
                            .Build();
        }
        private void ExportToStruXML()
        {
            // This image is 800 wide, the widest in this class, and its slide holds the
            // description and the example as two text blocks.
            slideShowBuilder.AddSlide()
                                .AddTitle1(this.newFeatures2301Language.ExportStruXMLTitle)
                                .AddText().Append(this.newFeatures2301Language.ExportStruXMLDescription ?? "").Build()
                                .AddText().Append(this.newFeatures2301Language.ExportStruXMLExample ?? "").Build()
                                .AddImage().Width(800).Height(600).SetPath("\\Resources\\Images\\NewFeatures\\2301\\ExportStruXML.png").Build()
                            .Build();
        }
        private void NoOverlapTextSlide()
        {
            // The description goes through AppendLine and the example through Append, each in its
            // own text block above the image.
            slideShowBuilder.AddSlide()
                                .AddTitle1(this.newFeatures2301Language.TextOverlapTitle)
                                .AddText().AppendLine(this.newFeatures2301Language.TextOverlapDescription).Build()
                                .AddText().Append(this.newFeatures2301Language.TextOverlapExampleText).Build()
                                .AddImage().Width(600).Height(600).SetPath("\\Resources\\Images\\NewFeatures\\2301\\NoOverlap.png").Build()
                            .Build();
        }
        private void HeaderSlide()
        {
            // HeaderSlide is called last in the constructor, so its slide is the last one added
            // before Build.
            slideShowBuilder.AddSlide()
                                .AddTitle1(this.newFeatures2301Language.HeaderTitle)
                                .AddText().Append(this.newFeatures2301Language.HeaderDescription ?? "").Build()
                                .AddImage().Width(600).Height(600).SetPath("\\Resources\\Images\\NewFeatures\\2301\\Header.png").Build()
                            .Build();
        }
    }
}
