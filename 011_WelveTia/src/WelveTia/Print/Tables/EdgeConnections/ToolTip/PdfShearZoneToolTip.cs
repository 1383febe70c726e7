/*
 * Builds the tooltip for the shear check of an edge connection from a single ReactionShearLoad2D.
 * DesignShearToolTip drops missing or negligible loads and then stacks three parts. The first is a
 * heading with the PlasticHasCapacity verdict. The second is the equation for the upper shear
 * limit, optionally preceded by the edge connection plastic limit. The third is a check line
 * comparing the resultant shear with the plastic limit times the segment length.
 */
using System;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Rotation2D.Reactions;
using FluentPDF.File;

namespace WelveTia.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfShearZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        public PdfShearZoneToolTip(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string DesignShearToolTip(ReactionShearLoad2D load)
        {
            var result = new StringBuilder();

            // The absolute value lets shear of either sign count; below 0.01 kN/m, or with a null
            // load, the result is an empty string.
            if (load == null || Math.Abs(load.GetShearForcePerUnitLength()) < Math.Pow(10, -2))
            {
                return "";
            }

            result.AppendLine($"{mechanicsLanguage.Shear.UppercaseFirst()} - {Capacity(load.PlasticHasCapacity())}");
            result.AppendLine(EquationToolTip(load));
            result.AppendLine(DesignCheckToolTip(load));
            return result.AppendLine().ToString();
        }

        private string EquationToolTip(ReactionShearLoad2D load)
        {
            // The thickness is taken from the element's slab mark, multiplied by 1000 and printed
            // as mm.
            var thicknessSlab = load.GetElement().CastMark<Domain.Models.Dimension.Mark.Slabs.ISlabMark>().Thickness * 1000;
            var effectivenessFactor = load.GetEffectivenessFactor();
            // The cylinder stress is worked back from the upper shear limit as V / (0.5 · ν · t).
            // Example: 300 / (0.5 · 0.6 · 200) = 5, printed as MPa.
            var cylindricalStress = load.UpperShearLimit() / (0.5 * effectivenessFactor * thicknessSlab);

            var result = "";

            var maximumEdgeConnectionLimit = load.GetEdgeConnectionLimits().Max();

            // The plastic-limit line is printed only when the largest edge connection limit
            // differs from 10^6 by more than 1e-6.
            if (Math.Abs(maximumEdgeConnectionLimit - Math.Pow(10, 6)) > Math.Pow(10, -6))
            {
                result = pdfBuilder.Add.Text()
                    .Append($"{defaultLanguage.EdgeConnection.UppercaseFirst()} {mechanicsLanguage.PlasticLimit}: ")
                    .AppendLine($"{maximumEdgeConnectionLimit} kN/m").GetText();
            }

            // The symbolic form 0.5 · ν · σcyl · t is followed by the same terms with numbers and
            // then the upper shear limit itself.
            result += pdfBuilder.Add.Text()
                .AppendMath("0.5").AppendMath(" · ")
                .AppendMath("ν").AppendMath(" · ")
                .AppendMath("σ").AppendMathSubscript("cyl").AppendMath(" · ")
                .AppendMath("t")
                .AppendEqual()
                .Append("0.5").AppendMath(" · ").Append(effectivenessFactor).AppendMath(" · ")
                .Append(cylindricalStress).Append(" MPa")
                .AppendMath(" · ").Append(thicknessSlab).Append(" mm")
                .AppendEqual()
                .Append(load.UpperShearLimit()).Append(" kN/m").GetText();

            return result;
        }

        private string DesignCheckToolTip(ReactionShearLoad2D load)
        {
            var plasticLimit = load.GetPlasticLimit();
            // The per-length limit is scaled to the segment. Example: 50 kN/m · 2 m = 100 kN.
            var totalPlasticLimit = plasticLimit * load.GetLength();

            // The resultant on the right comes from LoadSegment and is printed as given, not
            // recomputed from the two factors on the left.
            var calculationString = pdfBuilder.Add.Text()
                .Append(Math.Abs(load.GetShearForcePerUnitLength())).Append(" kN/m · ").Append(load.GetLength()).Append(" m")
                .AppendEqual()
                .Append(load.LoadSegment.GetResultantAbsolute()).Append(" kN").GetText();

            string result = pdfBuilder.Add.Text()
                .Append(totalPlasticLimit).Append(" kN")
                .AppendEqual()
                .Append(plasticLimit).Append(" kN/m")
                .Append(" · ").Append(load.GetLength()).Append(" m")
                .GetStringBuilder().ToString();

            // " < " is used when PlasticHasCapacity holds and " > " otherwise, matching the
            // heading verdict.
            var sign = " > ";
            if (load.PlasticHasCapacity())
            {
                sign = " < ";
            }

            return $"{calculationString} {sign} {result}";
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
