/*
 * Builds a slide show reported under version 23.0.4. A single method appends its slides to a
 * shared SlideShowBuilder, and the constructor then builds it once into SlideShowViewModel.
 */
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2304;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2304 : INewFeatures
    {
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        private readonly NewFeatures2304Language newFeatures2304Language = new NewFeatures2304Language();

        public NewFeatures2304()
        {
            TableOfContentBars();
            SlideShowViewModel = slideShowBuilder.Build();
        }

        public string VersionNumber => "23.0.4";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// The first slide pairs a Title1 heading with text and a wider 800 by 500 image. The
        /// second slide, under a Title2 heading, holds text, a 500 by 500 image and a closing text
        /// taken from InternalForces. Each element is closed by its own Build, and the second Build
        /// in a row closes the slide.
        /// </summary>
        private void TableOfContentBars()
        {
            slideShowBuilder.AddSlide()
                .AddTitle1(newFeatures2304Language.TableOfContentTittle)
                .AddText()
                .Append(newFeatures2304Language.TableOfContentBarElements)
                .Build()
                .AddImage()
                .Width(800)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2304\Table.png")
                .Build()
                .Build()
                .AddSlide()
                .AddTitle2(newFeatures2304Language.DynamicTableTitle)
                .AddText()
                .Append(newFeatures2304Language.GridToolTip)
                .Build()
                .AddImage()
                .Width(500)
                .Height(500)
                .SetPath(@"\Resources\Images\NewFeatures\2304\ToolTipGrid.png")
                .Build()
                .AddText()
                .Append(newFeatures2304Language.InternalForces)
                .Build()
                .Build()
                .AddSlide();
        }
    }
}
