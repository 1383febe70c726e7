using System;
using FluentPDF;
using FluentPDF.File;

namespace PREFAB.Print.Tables
{
    /// <summary>
    /// A number for a table cell in scientific form, mantissa times a power of ten with the
    /// exponent raised (2.5·10⁶), as the stiffness and plastic-limit cells of the edge connection
    /// tables print them. Numbers from 0.001 up to 1000 stay plain.
    /// </summary>
    public static class ScientificStringPdfElement
    {
        public static BlockElementAction ToScientificString(IPdfBuilder pdfBuilder, double value)
        {
            var exponent = value == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(value)));
            if (Math.Abs(exponent) < 3)
            {
                return pdfBuilder.Add.Text(pdfBuilder.Settings.Decimal.ConvertValue(value)).Build();
            }

            var mantissa = value / Math.Pow(10, exponent);
            return pdfBuilder.Add.Text(pdfBuilder.Settings.Decimal.ConvertValue(mantissa) + "·10")
                .AppendSuperScript(exponent.ToString()).Build();
        }
    }
}
