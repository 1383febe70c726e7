/*
 * Builds the tooltip for the tension check of an edge connection from one tension capacity and an
 * optional opposite-side one. Text appears only when the load is at least 0.01 and the tension has
 * a plastic limit. The heading verdict needs both sides to have capacity, while the body compares
 * load and limit for the side with the smaller plastic limit.
 */
using System;
using System.Text;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Rotation2D.Reactions.Capacity;
using FluentPDF.File;

namespace WelveTia.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfTensionZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfTensionZoneToolTip(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string DesignTensionStressToolTip(TensionCapacity tension, TensionCapacity otherTension)
        {
            // A null tension, or a load below 0.01 kN/m, gives an empty string.
            if (tension == null || tension.GetLoad() < Math.Pow(10, -2))
            {
                return "";
            }

            // Without a plastic limit, nothing is shown, even for a real load.
            if (tension.HasPlasticLimit())
            {
                return new StringBuilder()
                    .AppendLine($"{mechanicsLanguage.Tension.UppercaseFirst()} - {Capacity(tension.HasCapacity() && (otherTension?.HasCapacity() ?? true))}")
                    .AppendLine(TensionToolTip(tension, otherTension))
                    .AppendLine()
                    .ToString();
            }

            return "";
        }

        private string TensionToolTip(TensionCapacity tension, TensionCapacity otherTension)
        {
            // Picks the side with the smaller plastic limit; with no other side, or a tie, tension
            // is kept. Example: limits 90 and 70 pick otherTension.
            var load = otherTension == null
                ? tension
                : otherTension.GetPlasticLimit() < tension.GetPlasticLimit()
                ? otherTension
                : tension;

            // The sign is the verdict of the printed side, so it matches the load and limit shown.
            var signCapacity = load.HasCapacity() ? " < " : " > ";

            return pdfBuilder.Add.Text()
                .Append(load.GetLoad())
                .Append(" kN/m")
                .Append(signCapacity)
                .Append(load.GetPlasticLimit()).Append(" kN/m")
                .GetText();
        }

        private string Capacity(bool hasCapacity)
        {
            if (!hasCapacity)
            {
                return mechanicsLanguage.Break;
            }

            return mechanicsLanguage.NoBreak;
        }
    }
}
