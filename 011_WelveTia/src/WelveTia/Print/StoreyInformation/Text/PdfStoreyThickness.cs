/*
 * Writes slab thickness text into the PDF. Each mark's thickness is multiplied by 1000 and printed
 * as mm. If all marks share one thickness, a single "Thickness = X mm" line is written. Otherwise
 * a heading is written, followed by a comma-separated list of every mark's thickness.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using FluentPDF.File;

namespace WelveTia.Print.StoreyInformation.Text
{
    public class PdfStoreyThickness
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Set on each call to CreateThicknessInformation and read by the private helpers, so that
        /// method must run first.
        /// </summary>
        private IList<IElementDefinition<ISlabMark>> shells;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();

        public PdfStoreyThickness(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateThicknessInformation(IList<IElementDefinition<ISlabMark>> inputShells)
        {
            shells = inputShells;
            HashSet<double> thickness = GetThickness();
            // An empty list produces no text at all.
            if (thickness.Count < 1)
            {
                return;
            }
            if (thickness.Count < 2)
            {
                SingleThickness(thickness.First());
                return;
            }
            // Two or more distinct values: the list below walks every shell, so repeated
            // thicknesses appear once per shell rather than once per value.
            MultipleThickness();
        }

        private void SingleThickness(double thickness)
        {
            pdfBuilder.Add.Text(geometryLanguage.Thickness.UppercaseFirst())
                .AppendEqual().Append(thickness).Append(" mm")
                .AddToDocumentHere();
        }

        private void MultipleThickness()
        {
            pdfBuilder.Add.Text(geometryLanguage.Thickness.UppercaseFirst() + ":")
                .AddToDocumentHere();

            var thicknessList = pdfBuilder.Add.Text();
            int numberOfElements = shells.Count();

            for (int i = 0; i < numberOfElements; i++)
            {
                thicknessList.Append(shells[i].Mark.Thickness * 1000)
                    .Append(" mm");
                // A line break replaces the comma after indices 6, 12, 18 and so on. With 14
                // shells, the first line holds 7 values (indices 0–6), the next holds 6 (7–12),
                // and the last holds 1.
                if (i % 6 == 0 && 0 < i)
                {
                    thicknessList.AppendLine();
                }
                else if (numberOfElements - 1 != i)
                {
                    thicknessList.Append(", ");
                }
            }

            thicknessList.AddToDocumentHere();
        }

        private HashSet<double> GetThickness()
        {
            // The set compares exact doubles, so 200 and 200.0000001 count as two thicknesses.
            HashSet<double> thicknessSet = new HashSet<double>();
            foreach (var shell in shells)
            {
                thicknessSet.Add(shell.Mark.Thickness * 1000);
            }

            return thicknessSet;
        }
    }
}
