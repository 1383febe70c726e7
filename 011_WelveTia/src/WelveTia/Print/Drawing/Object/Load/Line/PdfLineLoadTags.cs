/*
 * Builds tag text for line loads: a line with the effective length, then either a per-length value
 * or a resultant. Callers chain the setters, each returning this, and then read a string;
 * SetLineLoadValue and SetResultantValue each clear the other, so at most one value is set. The
 * length stays set until the next SetLength.
 */
using Common.Builders.Forces;
using Common.Builders.Size;
using Common.InversionOfControl.FluentAPI;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace WelveTia.Print.Drawing.Object.Load.Line
{
    public class PdfLineLoadTags : ILengthBuilder<PdfLineLoadTags>,IResultantValueBuilder<PdfLineLoadTags>,ILineLoadValueBuilder<PdfLineLoadTags>
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Not nullable, so it reads 0 until SetLength is called.
        /// </summary>
        private double lineLoadLength;
        private double? resultantValue;
        private double? lineLoadValue;

        public PdfLineLoadTags(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Uses q for a per-length value and Q for a resultant; GetShearString follows the same
        /// layout with v and V.
        /// </summary>
        public string GetLineLoadString()
        {
            if (lineLoadValue.HasValue)
            {
                // E.g. SetLength(2.5).SetLineLoadValue(4) gives L with subscript eff = 2.5 m, then
                // on a new line q = 4 kN/m.
                return pdfBuilder.Add.Text("").AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineLoadLength)
                    .AppendLine(" m").AppendMath("q").AppendEqual().Append(lineLoadValue.Value).Append(" kN/m").GetText();
            }

            if (resultantValue.HasValue)
            {
                return pdfBuilder.Add.Text("").AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineLoadLength)
                    .AppendLine(" m").AppendMath("Q").AppendEqual().Append(resultantValue.Value).Append(" kN").GetText();
            }

            // Neither value has been set yet, so no tag text is produced.
            return "";
        }

        public string GetShearString()
        {
            if (lineLoadValue.HasValue)
            {
                return pdfBuilder.Add.Text("").AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineLoadLength)
                    .AppendLine(" m").AppendMath("v").AppendEqual().Append(lineLoadValue.Value).Append(" kN/m").GetText();
            }

            if (resultantValue.HasValue)
            {
                return pdfBuilder.Add.Text("").AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineLoadLength)
                    .AppendLine(" m").AppendMath("V").AppendEqual().Append(resultantValue.Value).Append(" kN").GetText();
            }

            return "";
        }

        public PdfLineLoadTags SetLength(double length)
        {
            this.lineLoadLength = length;
            return this;
        }

        public PdfLineLoadTags SetResultantValue(double value)
        {
            // Clearing the per-length value makes the resultant branch the one taken by both
            // getters.
            this.lineLoadValue = null;
            this.resultantValue = value;
            return this;
        }

        public PdfLineLoadTags SetLineLoadValue(double value)
        {
            // Clearing the resultant keeps the last setter called as the only value shown.
            this.resultantValue = null;
            this.lineLoadValue = value;
            return this;
        }
    }
}
