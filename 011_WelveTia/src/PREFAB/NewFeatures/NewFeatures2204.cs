/*
 * Builds the in-app slide show for version 22.0.4. The constructor runs a fixed sequence of
 * private methods, and each one adds one or two slides of titles, localized text, images and LaTeX
 * formulas to a single shared SlideShowBuilder. It then calls Build once and stores the result in
 * SlideShowViewModel. Text comes from three language objects held as fields, so this class only
 * arranges content. The call order in the constructor, not the order in which the methods are
 * declared, sets the order in which slides are added, and every slide method must run before
 * Build.
 */
using Common.Builders.SlideShow;
using Common.ExtensionMethods;
using Common.Language.MaterialProperties;
using Domain.Language.NewFeature2204;
using Domain.Language.NewFeatures;

namespace PREFAB.NewFeatures
{
    /// <summary>
    /// Implements INewFeatures by exposing a version string and a ready-built slide show, and all
    /// of the building happens in the constructor.
    /// </summary>
    public class NewFeatures2204 : INewFeatures
    {
        /// <summary>
        /// Every slide method shares this builder. A slide's final Build hands this builder back,
        /// which is why a chain can call AddSlide again right after it, as NewFeaturesSlide does.
        /// </summary>
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        /// <summary>
        /// Holds the texts for the 22.0.4 slides, while the other two language fields supply only
        /// the yield strength title and the generic introduction texts.
        /// </summary>
        private readonly NewFeature2204Language language = new NewFeature2204Language();
        private readonly MaterialPropertiesLanguage materialPropertiesLanguage = new MaterialPropertiesLanguage();
        private readonly NewFeaturesLanguage newFeaturesLanguage = new NewFeaturesLanguage();
    
        public NewFeatures2204()
        {
            // Anchorages runs before SingleShells, and OpenNewCalculationDialog before
            // AutoCalculate, although the methods are declared in another order, so reordering
            // these calls reorders the slides added.
            NewFeaturesSlide();
            Anchorages();
            SingleShells();
            ProfiledPlates();
            CrossLaminatedTimber();
            ViewerFormat();
            OpenNewCalculationDialog();
            AutoCalculate();
            
            // Runs last so that the view model is built after every slide above has been added,
            // and the get-only property can be assigned only here in the constructor.
            SlideShowViewModel = slideShowBuilder.Build();
        }

        public string VersionNumber => "22.0.4";

        public Common.ViewModels.Pages.SlideShowViewModel SlideShowViewModel { get; }

        private void NewFeaturesSlide()
        {
            // Adds two introduction slides: a large image with a styled call-to-action line, then
            // a titled slide with two texts. The TextStyle chain sets colour, size and bold on
            // that text before Return goes back to the text chain, and ?? "" turns a null language
            // value into empty text.
            slideShowBuilder
                .AddSlide()
                    .AddImage().Width(600).Height(600).SetPath("\\Resources\\Images\\NewFeatures\\2204\\NewFeatures.png")
                    .Build()
                    .AddText()
                        .Append(newFeaturesLanguage.HitTheButtonbelowToLearnMore??"")
                        .TextStyle.Color("#2396f3").Size(30).Bold().Return()
                        .Build()
                    .Build()
                .AddSlide()
                    .AddTitle2(newFeaturesLanguage.NewFeatures)
                    .AddText()
                        .Append(newFeaturesLanguage.IntroductingNewFeaturesDialog??"")
                        .Build()
                    .AddText()
                        .AppendLine(newFeaturesLanguage.ClickNextToLearnMore??"")
                        .Build()
                    .Build();
        }
        /// <summary>
        /// Title1 opens a feature and Title2 marks its follow-up slide, a pattern that most methods
        /// here keep.
        /// </summary>
        private void SingleShells()
        {
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.SingleShellsInReportTitle)
                            .AddText().Append(language.SingleShellsInReport).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\PrintSingleShells.png").Build()
                            .Build();

            slideShowBuilder.AddSlide()
                            .AddTitle2(language.SingleShellsViewerTitle)
                            .AddText().AppendLine(language.SingleShellsViewer).Build()
                            .AddText().Append(language.SingleShellsViewerHowTo).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\PrintSingleShellsViewer.png").Build()
                            .Build();
        }
        private void Anchorages()
        {
            // The Append(" ") between the two texts keeps the previous-behaviour and reason
            // sentences from running together, and the closing LaTeX shows the bare symbol that
            // the next slide reuses.
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.AnchoragePartialSafetyFactor) 
                            .AddText().Append(language.AnchoragePartialSafetyFactorPreviosuly).Append(" ").Append(language.AnchoragePartialSafetyFactorReason).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\PartialCoefficient.png").Build()
                            .AddText().Append(language.AnchoragePartialSafetyFactorNow).Build()
                            .AddLatexFunction().AddFunction(@"\gamma_{M0}").Build()
                            .Build();
            // UppercaseFirst comes from Common.ExtensionMethods and capitalises the shared yield
            // strength label for use as a title. The final formula divides f_yk by γM0, so for
            // example f_yk = 500 and γM0 = 1.15 give f_yd ≈ 434.8.
            slideShowBuilder.AddSlide()
                            .AddTitle2(materialPropertiesLanguage.YieldStrength.UppercaseFirst())
                            .AddText().Append(language.NewYieldSteelMaterialStrength).Build()
                            .AddLatexFunction().AddFunction(@"f_{yk}").Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\Yield steel material.png").Build()
                            .AddText().Append(language.AnchoragePartialSafetyFactorDesign).Build()
                            .AddLatexFunction().AddFunction(@"f_{yd} = \frac{f_{yk}}{\gamma_{M0}}").Build()
                            .Build();
        }
        private void ProfiledPlates()
        {
            // This image is 300 wide, half the 600 width that the other images in this class use.
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.ProfiledPlatesTitle)
                            .AddText().Append(language.ProfiledPlatesText).Build()
                            .AddImage().Width(300).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\ProfiledPlates.png").Build()
                            .Build();

            // The follow-up slide carries two texts and no image.
            slideShowBuilder.AddSlide()
                            .AddTitle2(language.ForcesBetweenInternalPanels)
                            .AddText().Append(language.ProfiledPlatesElevation).Build()
                            .AddText().Append(language.ProfiledPlatesSingleShells).Build()
                            .Build();
        }
        private void CrossLaminatedTimber()
        {
            // Cross-laminated timber gets a single slide with no follow-up.
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.CLTTitle)
                            .AddText().Append(language.CLT).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\CLT - Material.png").Build()
                            .Build();
        }
        private void ViewerFormat()
        {
            // The description and the how-to are separate text blocks, followed by the export
            // image.
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.ViewerTitle)
                            .AddText().AppendLine(language.Viewer).Build()
                            .AddText().Append(language.HowToViewerFormat).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\ExportLockedFormat.png").Build()
                            .Build();
            slideShowBuilder.AddSlide()
                            .AddTitle2(language.OpenViewerFileTitle)
                            .AddText().Append(language.OpenViewerFile).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\Viewer.png").Build()
                            .Build();
        }
        private void AutoCalculate()
        {
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.CalculateAutomatically)
                            .AddText().Append(language.CalculateAutomaticallyOn).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\AutoCalculateOn.png").Build()
                            .Build();

            // This slide has no title and pairs the CalculateAutomaticallyOff text with its image
            // after the titled "on" slide above.
            slideShowBuilder.AddSlide()
                            .AddText().Append(language.CalculateAutomaticallyOff).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\AutoCalculateOff.png").Build()
                            .Build();
        }
        private void OpenNewCalculationDialog()
        {
            slideShowBuilder.AddSlide()
                            .AddTitle1(language.DialogOpenNewCaltionTitle)
                            .AddText().Append(language.DialogOpenNewCaltion).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\Dialog open.png").Build()
                            .Build();

            // The image paths here contain spaces and are passed to SetPath as written.
            slideShowBuilder.AddSlide()
                            .AddTitle2(language.ReadFileManuallyTitle)
                            .AddText().Append(language.ReadFileManually).Build()
                            .AddImage().Width(600).Height(500).SetPath("\\Resources\\Images\\NewFeatures\\2204\\New calculation no dialog.png").Build()
                            .Build();
        }
    }
}
