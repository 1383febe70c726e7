/*
 * Writes a caption and then the x-direction center of gravity of each shell, in metres, measured
 * from the minimum X of the first shell in the list. The caller passes the shells sorted by
 * minimum X, so that origin is the left edge of the leftmost shell.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Models;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services;
using Domain.Services.Element;
using FluentPDF.File;

namespace WelveTia.Print.StoreyInformation.Text
{
    public class PdfStoreyCenterOfGravity
    {
        private readonly IPdfBuilder pdfBuilder;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

        public PdfStoreyCenterOfGravity(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateCenterOfGravityInformation(List<IElementDefinition<ISlabMark>> elementDefinitions)
        {
            // With no shells nothing is written, not even the caption, and First() in
            // CenterOfGravityFromLeft is never reached on an empty list.
            if (elementDefinitions.Any() == false)
            {
                return;
            }

            pdfBuilder.Add.Text(
                    $"{mechanicsLanguage.CenterOfGravity.UppercaseFirst()} x-{geometryLanguage.Direction}:")
                .AddToDocumentHere();

            var yPosisions = CenterOfGravityFromLeft(elementDefinitions);
            var textBuilder = pdfBuilder.Add.Text();
            var shells = elementDefinitions.Count;
            for (var index = 0; index < shells; index++)
            {
                textBuilder.Append(yPosisions[index]).Append(" m");
                // A line break takes the place of the comma after index 6, 12, 18 and so on, so
                // the first line holds seven values and each later line six.
                if (index % 6 == 0 && 0 < index)
                {
                    textBuilder.AppendLine();
                    continue;
                }

                // No comma follows the last value.
                if ((shells - 1) != index)
                {
                    textBuilder.Append(", ");
                }
            }

            textBuilder.AddToDocumentHere();
        }

        /// <summary>
        /// X of the shell geometry's own center of gravity; CenterOfGravityFromLeft adds it to the
        /// shell's offset from the origin.
        /// </summary>
        public static double GetCenterOfGravityShellElement(IElementDefinition<ICoverMark> shell) =>
            shell.Mark.Geometry.CenterOfGravity().X;

        /// <summary>
        /// Each value is this shell's minimum X minus the first shell's minimum X, plus the shell's
        /// own center-of-gravity X. Example: first min X 2.0, this min X 5.0 and a local center of
        /// 1.5 give 3.0 + 1.5 = 4.5.
        /// </summary>
        private static List<double> CenterOfGravityFromLeft(IReadOnlyCollection<IElementDefinition<ICoverMark>> shells)
        {
            var minX = shells.First().GetMinimumPoint2D().X;
            return shells.Select(elementDefinition =>
                    elementDefinition.GetMinimumPoint2D().X - minX + GetCenterOfGravityShellElement(elementDefinition))
                .ToList();
        }
    }
}
