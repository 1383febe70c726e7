/*
 * Supplies the what's-new slides for version 24.0.8, covering the truss table, edge connections
 * and a sudoku view. The constructor calls one helper per topic, and each helper appends slides to
 * the same builder. The builder is then built once into SlideShowViewModel, so slide order follows
 * the call order.
 */
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures2408;

namespace PREFAB.NewFeatures
{
    public class NewFeatures2408 : INewFeatures
    {
        /// <summary>
        /// Each instance has its own builder, which the helpers fill in turn; it is built only
        /// once, at the end of the constructor.
        /// </summary>
        private readonly SlideShowBuilder slideShowBuilder = new SlideShowBuilder();
        /// <summary>
        /// Source of the text for every title, paragraph and bullet below.
        /// </summary>
        private readonly NewFeatures2408Language language = new NewFeatures2408Language();

        public NewFeatures2408()
        {
            // The call order here is the order in which the slides appear in the dialog and in the
            // exported PDF.
            TrussTable();
            EdgeConnections();
            Sudoku();

            //Last
            SlideShowViewModel = slideShowBuilder.Build();
        }

        /// <summary>
        /// This must be a string System.Version can parse, because the manager compares it with the
        /// last opened version to decide whether these slides are shown.
        /// </summary>
        public string VersionNumber => "24.0.8";
        public SlideShowViewModel SlideShowViewModel { get; }

        /// <summary>
        /// Adds three slides: an overview with two text blocks and a screenshot, then governing
        /// member forces, then member forces, each with text and an image.
        /// </summary>
        private void TrussTable()
        {
            // Bullets attach straight onto the slide and need no Build. Text blocks and images
            // each close their own nested builder.
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.TrussTable)
                .AddText(language.TrussTableText)
                .Build()
                .AddText(language.TrussTableHowTo)
                .Build()
                .AddImage()
                .Width(800)
                .Height(450)
                .SetPath("\\Resources\\Images\\NewFeatures\\2408\\TrussOption.png")
                .Build()
                .Build()
                
                .AddSlide()
                .AddTitle2(language.GoverningMemberForcesHeader)
                .AddText(language.GoverningMemberForcesText)
                .Build()
                .AddBullet(language.LocationInformation)
                .AddBullet(language.ElementInformation)
                .AddBullet(language.PeakInternalForces)
                .AddImage()
                .Width(800)
                .Height(400)
                .SetPath("\\Resources\\Images\\NewFeatures\\2408\\GoveringMemberForces.png")
                .Build()
                .Build()
                
                .AddSlide()
                .AddTitle2(language.MemberForceHeader)
                .AddText(language.MemberForceText1)
                .Build()
                .AddText(language.MemberForceText2)
                .Build()
                .AddImage()
                .Width(800)
                .Height(400)
                .SetPath("\\Resources\\Images\\NewFeatures\\2408\\MemberForces.png")
                .Build()
                .Build();
        }

        /// <summary>
        /// Adds three slides. The last has no image, so its single Build after the bullets closes
        /// the slide itself, and its two AddTitle3 headings split a text block from a bullet list.
        /// </summary>
        private void EdgeConnections()
        {
            slideShowBuilder
                .AddSlide()
                .AddTitle1(language.EdgeConnectionHeader)
                .AddText(language.EdgeConnectionText)
                .Build()
                .AddBullet(language.EdgeConnectionGeneral)
                .AddBullet(language.EdgeConnectionStiffness)
                .AddBullet(language.EdgeConnectionPlasticLimits)
                .AddImage()
                .Width(800)
                .Height(450)
                .SetPath("\\Resources\\Images\\NewFeatures\\2408\\EdgeConnectionDetailed.png")
                .Build()
                .Build()
                
                .AddSlide()
                .AddTitle2(language.EdgeConnectionElevationHeader)
                .AddText(language.EdgeConnectionElevationText)
                .Build()
                .AddBullet(language.EdgeConnectionElevationLines)
                .AddBullet(language.EdgeConnectionsColors)
                .AddBullet(language.EdgeConnectionTableElevation)
                .AddBullet(language.EdgeConnectionColorView)
                .AddImage()
                .Width(800)
                .Height(400)
                .SetPath("\\Resources\\Images\\NewFeatures\\2408\\EdgeConnectionElevation.png")
                .Build()
                .Build()
                
                .AddSlide()
                .AddTitle3(language.Purpose)
                .AddText(language.PurposeText)
                .Build()
                .AddTitle3(language.Benefits)
                .AddBullet(language.Identification)
                .AddBullet(language.QualityControl)
                .AddBullet(language.Consistency)
                .AddBullet(language.Transparent)
                .Build();
        }

        /// <summary>
        /// One slide with three text blocks, each closed by its own Build, followed by an 800 by
        /// 450 image.
        /// </summary>
        private void Sudoku()
        {
            slideShowBuilder
                .AddSlide()
                .AddTitle2(language.SudokuHeader)
                .AddText(language.SudokuText1)
                .Build()
                .AddText(language.SudokuText2)
                .Build()
                .AddText(language.SudokuText3)
                .Build()
                .AddImage()
                .Width(800)
                .Height(450)
                .SetPath("\\Resources\\Images\\NewFeatures\\2408\\Sudoku.png")
                .Build()
                .Build();
        }
    }
}
