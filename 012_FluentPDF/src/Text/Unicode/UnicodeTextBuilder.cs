/*
 * Accumulates text in a private StringBuilder for the fluent text builders. Every append returns
 * Builder, which a subclass must set first, usually through SetBuilder. Numbers are formatted
 * through the PDF builder's decimal settings, so PdfBuilder must be set before numeric appends.
 * The script and math appends encode the text as UTF-16 little-endian and add a fixed offset to
 * each high byte, which moves every character to another code range.
 */
using System;
using System.Text;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Regular;
 
namespace FluentPDF.Text.Unicode
{
    internal class UnicodeTextBuilder<TBuilder> : IGetText, IAppendText<TBuilder>, IClear
    {
        protected IPdfBuilder PdfBuilder;
        /// <summary>
        /// Value returned by every append to keep the chain going; stays at its default until a
        /// subclass assigns it.
        /// </summary>
        protected TBuilder Builder;
        
        protected void SetBuilder(TBuilder inputBuilder)
        {
            Builder = inputBuilder;
        }

        public TBuilder Append(string text)
        {
            stringBuilder.Append(text);
            return Builder;
        }

        public TBuilder Append(double value)
        {
            stringBuilder.Append(PdfBuilder.Settings.Decimal.ConvertValue(value));
            return Builder;
        }

        public TBuilder Append(StringBuilder inputStringBuilder)
        {
            stringBuilder.Append(inputStringBuilder);
            return Builder;
        }

        public TBuilder AppendSubScript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // In UTF-16 little-endian every odd index holds a code unit's high byte, so adding 48
            // moves the character up by 48 times 256. A plain ASCII character, with high byte 0,
            // ends up with high byte 48. Byte arithmetic wraps on overflow.
            for (var i = 1; i < bytes.Length; i += 2)
                bytes[i] += 48;

            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return Builder;
        }

        public TBuilder AppendSuperScript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // Same high-byte shift as AppendSubScript, with an offset of 64.
            for (var i = 1; i < bytes.Length; i += 2)
                bytes[i] += 64;

            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return Builder;
        }

        public TBuilder AppendLine()
        {
            // Appends the platform's newline sequence.
            stringBuilder.AppendLine();
            return Builder;
        }

        public TBuilder AppendLine(string text)
        {
            stringBuilder.AppendLine(text);
            return Builder;
        }

        public TBuilder AppendLine(double value)
        {
            stringBuilder.AppendLine(PdfBuilder.Settings.Decimal.ConvertValue(value));
            return Builder;
        }

        public TBuilder AppendEqual()
        {
            stringBuilder.Append(" = ");
            return Builder;
        }

        public TBuilder AppendMath(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // Same high-byte shift as AppendSubScript, with an offset of 80.
            for (var i = 1; i < bytes.Length; i += 2)
                bytes[i] += 80;

            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return Builder;
        }

        public TBuilder AppendMathSubscript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // Same high-byte shift as AppendSubScript, with an offset of 96.
            for (var i = 1; i < bytes.Length; i += 2)
                bytes[i] += 96;

            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return Builder;
        }

        public TBuilder AppendMathSuperscript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // Same high-byte shift as AppendSubScript, with an offset of 112.
            for (var i = 1; i < bytes.Length; i += 2)
                bytes[i] += 112;

            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return Builder;
        }
        
        public TBuilder AppendPointInParentheses(double x, double y)
        {
            // If the converted values are a and b, this appends "(a ; b)".
            Append("(" + PdfBuilder.Settings.Decimal.ConvertValue(x) + " ; " + PdfBuilder.Settings.Decimal.ConvertValue(y) + ")");
            return Builder;
        }

        public TBuilder AppendPointInParentheses(double x, double y, string unit)
        {
            // With unit "mm", this appends "(a mm ; b mm)".
            Append("(" + PdfBuilder.Settings.Decimal.ConvertValue(x) + " " + unit  +" ; " + 
                   PdfBuilder.Settings.Decimal.ConvertValue(y) + " " + unit +")");
            return Builder;
        }

        public StringBuilder GetStringBuilder()
        {
            // Returns the live buffer, so changes made through it change the text this builder
            // produces.
            return stringBuilder;
        }

        public string GetText()
        {
            return stringBuilder.ToString();
        }

        public void Clear()
        {
            stringBuilder.Clear();
        }

        /// <summary>
        ///     Gives you the width and height of a string of text at a particular font size.
        /// </summary>
        /// <param name="fontSize">The size of the font in points.</param>
        /// <returns>
        ///     An instance of a pdf-point with a width and height variable.
        /// </returns>
        public PdfPoint GetTextSize(float fontSize)
        {
            // Measures the current full text, not just the last append.
            return Conversion.GetTextSize(GetText(), fontSize);
        }

        private readonly StringBuilder stringBuilder = new StringBuilder();

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
