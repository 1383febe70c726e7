/*
 * Formats separate lines for the sliding, friction-based check of a shear reaction; each public
 * method returns one independent string, and the only state kept is the builder. Load prints the
 * acting shear as a per-length value times length. Design prints the friction resistance.
 * AdditionalAnchorageToolTip prints the force left over beyond friction, divided by the friction
 * coefficient. PlasticLimitObject labels a given shear limit as V_Rd.
 */
using System;
using Common.ExtensionMethods.Geometry;
using Domain.Rotation2D.Reactions;
using FluentPDF.File;

namespace WelveTia.Print.Tables.EdgeConnections.ToolTip
{
    public class PdfSlidingZoneToolTip
    {
        private readonly IPdfBuilder pdfBuilder;

        public PdfSlidingZoneToolTip(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public string Load(ReactionShearLoad2D load)
        {
            // The left side is |v| · L and the right side is the segment resultant, which is read
            // directly rather than multiplied out.
            return pdfBuilder.Add.Text()
                .Append(Math.Abs(load.GetShearForcePerUnitLength())).Append(" kN/m · ")
                .Append(load.GetLength()).Append(" m")
                .AppendEqual()
                .Append(load.LoadSegment.GetResultantAbsolute()).Append(" kN")
                .GetStringBuilder().ToString();
        }

        public string Design(ReactionShearLoad2D load)
        {
            // The resistance is the minimum design value per length times length, set equal to the
            // normal-force resultant times the friction coefficient; both sides come from separate
            // getters.
            return pdfBuilder.Add.Text()
                .Append(load.GetMinimumDesignValue() * load.GetLength()).Append(" kN")
                .AppendEqual()
                .Append(load.NormalLoad.GetResultantAbsolute()).Append(" kN")
                .Append(" · ").Append(load.GetFrictionCoefficient())
                .GetStringBuilder().ToString();
        }

        public string AdditionalAnchorageToolTip(ReactionShearLoad2D load)
        {
            var totalLoad = load.LoadSegment.GetResultantAbsolute();
            // remainder = (resultant − |minimum design · L|) / μ. Example: (100 − 60) / 0.5 = 80
            // kN. A zero μ gives an infinite or NaN result.
            var remainder = (totalLoad - Math.Abs(load.GetMinimumDesignValue() * load.GetLength()))
                            / load.GetFrictionCoefficient();

            // The cutoff is 10^−d, with d taken from the builder's decimal rounding (d = 2 gives
            // 0.01), so a remainder that would print as zero yields an empty string; negative
            // remainders above the cutoff are still printed.
            if (Math.Abs(remainder) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                return "";
            }

            return pdfBuilder.Add.Text()
                .AppendMath("T").AppendMathSubscript("Rd")
                .AppendEqual()
                .AppendMath("(").Append(totalLoad).Append(" kN")
                .Append(" - ").Append(load.GetMinimumDesignValue() * load.GetLength()).Append(" kN").Append(")")
                .Append(" / ").Append(load.GetFrictionCoefficient())
                .AppendEqual()
                .Append(remainder).Append(" kN")
                .GetStringBuilder().ToString();
        }

        public string PlasticLimitObject(double shearLimitValue)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("V").AppendMathSubscript("Rd")
                .AppendEqual().Append(shearLimitValue).Append(" kN/m")
                .GetText();
        }
    }
}
