/*
 * Supplies the what's-new slides for version 24.0.5: the constructor appends two slides about
 * importing files to its builder, then builds it into the exposed slide show.
 */
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.Builders.SlideShow.Interfaces;
using Common.Builders.Size;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2405;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2405 : INewFeatures
    {
        #region private
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        private readonly NewFeatures2405Language language = new NewFeatures2405Language();
        #endregion
        #region public
        public NewFeatures2405()
        {
            // Slides are appended first because SlideShowViewModel is taken from the builder only
            // once, at the end of the constructor.
            ExportCustomSelection();

            //Last
            SlideShowViewModel = slideShowBuilder.Build();
        }

        /// <summary>
        /// The new-features manager compares this as a System.Version, so it must stay in a form
        /// that type can parse.
        /// </summary>
        public string VersionNumber => "24.0.5";
        public SlideShowViewModel SlideShowViewModel { get; }
        #endregion

        #region 

        private void ExportCustomSelection()
        {
            // In each chain, AddText and AddImage open a nested builder that their own Build
            // closes. The last Build of a slide returns to the slide show builder, so the next
            // AddSlide can follow.
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.ImportOptions)
                .AddText(language.ImportCalculatedFiles)
                .Build()
                .AddImage()
                .Width(600)
                .Height(250)
                .SetPath("\\Resources\\Images\\NewFeatures\\2405\\ImportFiles.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(language.ImportResultFileHeader)
                .AddText(language.ImportResultFileText)
                .Build()
                .AddImage()
                .Width(800)
                .Height(400)
                .SetPath("\\Resources\\Images\\NewFeatures\\2405\\ImportstrFEM.png")
                .Build()
                .Build();
        }
        #endregion
    }
}
