/*
 * Builds the plain-text tooltip for the compression check of an edge connection from one
 * compression capacity and an optional opposite-side capacity. DesignCompressionStressToolTip is
 * the entry point. It drops missing or negligible loads, then writes a heading with the break or
 * no-break verdict, followed by a line comparing the load with the governing design value. The
 * verdict needs both sides to have capacity, and the design value shown is the smaller of the two
 * sides. When the element has a physical shell mark, that design value is also shown as a stress
 * over the shell thickness.
 */
using System;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Rotation2D.Reactions.Capacity;
using Domain.Services.Element;
using FluentPDF.File;

namespace WelveTia.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfCompressionZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfCompressionZoneToolTip(IPdfBuilder pdfBuilder, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.pdfBuilder = pdfBuilder;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public string DesignCompressionStressToolTip(CompressionCapacity compression, CompressionCapacity otherCompression)
        {
            // A null capacity, or a load below 0.01 (kN/m as printed), gives an empty string, so
            // near-zero compression adds nothing to the tooltip.
            if (compression == null || compression.GetLoad() < Math.Pow(10, -2))
            {
                return "";
            }

            return new StringBuilder()
                .AppendLine($"{mechanicsLanguage.Compression.UppercaseFirst()} - {Capacity(HasCapacity(compression, otherCompression))}")
                .AppendLine(CalculationStressToolTip(compression, otherCompression))
                .AppendLine()
                .ToString();
        }

        private string CalculationStressToolTip(CompressionCapacity compression, CompressionCapacity otherCompression)
        {
            // The sign follows the two-sided verdict from HasCapacity: " < " only when both sides
            // hold, " > " otherwise.
            string signCapacity = " > ";
            if (HasCapacity(compression, otherCompression))
            {
                signCapacity = " < ";
            }

            return pdfBuilder.Add.Text()
                .Append(compression.GetLoad()).Append(" kN/m")
                .Append($" {signCapacity} ")
                .Append(DesignCompressionStressCalculationTextObject(compression, otherCompression))
                .GetStringBuilder().ToString();
        }

        private string DesignCompressionStressCalculationTextObject(CompressionCapacity compression, CompressionCapacity otherCompression)
        {
            // The shell mark is found by matching element Guids; when none matches, only the
            // design value is printed, without the stress conversion.
            var shellMark = elementJoinedMarkService.GetPhysicalShellMarks().FirstOrDefault(x => x.Element.Guid == compression.GetElementGuid());
            // Takes the side with the smaller design value; with no other side, or a tie,
            // compression is kept. Example: 120 vs 80 kN/m picks otherCompression.
            var load = otherCompression == null
                ? compression
                : otherCompression.GetDesignValue() < compression.GetDesignValue()
                ? otherCompression
                : compression;

            if (shellMark == null)
            {
                return pdfBuilder.Add.Text()
                    .Append(load.GetDesignValue()).Append(" kN/m")
                    .GetStringBuilder().ToString();
            }

            var result = pdfBuilder.Add.Text()
                .Append(load.GetDesignValue()).Append(" kN/m");

            // The stress form appears only when the design value is below the plastic limit.
            // Example: 200 kN/m with thickness 0.2 gives 200 / 0.2 / 1000 = 1 MPa · 200 mm.
            if (load.GetDesignValue() < load.GetPlasticLimit())
            {
                result.AppendEqual().Append(load.GetDesignValue() / shellMark.Mark.Thickness / 1000)
                    .Append(" MPa").Append(" · ")
                    .Append(shellMark.Mark.Thickness * 1000)
                    .Append(" mm");
            }

            return result.GetStringBuilder().ToString();
        }

        private string Capacity(bool hasCapacity)
        {
            if (!hasCapacity)
            {
                return mechanicsLanguage.Break;
            }

            return mechanicsLanguage.NoBreak;
        }

        /// <summary>
        /// A null other side counts as having capacity, so one-sided connections depend only on
        /// compression.
        /// </summary>
        private bool HasCapacity(IEdgeCapacity compression, IEdgeCapacity otherCompression)
        {
            return compression.HasCapacity() && (otherCompression == null || otherCompression.HasCapacity());
        }
    }
}
