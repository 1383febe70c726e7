using System.Globalization;
using System.Text;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Math
{
    /// <summary>
    /// Accumulates plain text for formulas. The Append*Script and AppendUnit* methods imitate
    /// formatting by shifting each character into another Unicode range.
    /// </summary>
    public sealed class MathTextBuilder : IBuild<string>
    {
        private readonly StringBuilder stringBuilder = new StringBuilder();

        public MathTextBuilder Append(string text)
        {
            stringBuilder.Append(text);

            return this;
        }

        public MathTextBuilder Append(double value)
        {
            // StringBuilder formats the double with the current culture, so 1.5 becomes "1,5"
            // where the decimal separator is a comma.
            stringBuilder.Append(value);

            return this;
        }

        public MathTextBuilder Append(StringBuilder inputStringBuilder)
        {
            stringBuilder.Append(inputStringBuilder);

            return this;
        }

        /// <summary>
        /// Визуальная имитация нижнего индекса.
        /// </summary>
        /// <param name="text">Текст, к которому необходимо применить нижний индекс.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendSubScript(string text)
        {
            // Encoding.Unicode is little-endian UTF-16, so the odd indexes hold the high byte of
            // each code unit.
            byte[] data = Encoding.Unicode.GetBytes(text);

            for (int i = 1; i < data.Length; i += 2)
            {
                // Adding 48 to the high byte adds 0x3000 to the code unit, so U+0031 becomes
                // U+3031. Byte addition wraps modulo 256, and an empty string appends nothing.
                data[i] += 48;
            }

            stringBuilder.Append(Encoding.Unicode.GetString(data));

            return this;
        }

        /// <summary>
        /// Визуальная имитация верхнего индекса.
        /// </summary>
        /// <param name="text">Текст, к которому необходимо применить верхний индекс.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendSuperScript(string text)
        {
            byte[] data = Encoding.Unicode.GetBytes(text);

            for (int i = 1; i < data.Length; i += 2)
            {
                // Same conversion with a shift of 0x4000, so U+0031 becomes U+4031. Each format
                // needs its own offset to stay distinguishable.
                data[i] += 64;
            }

            stringBuilder.Append(Encoding.Unicode.GetString(data));

            return this;
        }

        /// <summary>
        /// Визуальная имитация формата единиц измерения.
        /// </summary>
        /// <param name="text">Текст, к которому необходимо применить формат единиц измерения.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendUnit(string text)
        {
            byte[] data = Encoding.Unicode.GetBytes(text);

            for (int i = 1; i < data.Length; i += 2)
            {
                // Same conversion with a shift of 0x5000.
                data[i] += 80;
            }

            stringBuilder.Append(Encoding.Unicode.GetString(data));

            return this;
        }

        /// <summary>
        /// Визуальная имитация формата единиц измерения в нижнем индексе.
        /// </summary>
        /// <param name="text">Текст, к которому необходимо применить формат единиц измерения.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendUnitSubscript(string text)
        {
            byte[] data = Encoding.Unicode.GetBytes(text);

            for (int i = 1; i < data.Length; i += 2)
            {
                // Same conversion with a shift of 0x6000.
                data[i] += 96;
            }

            stringBuilder.Append(Encoding.Unicode.GetString(data));

            return this;
        }

        /// <summary>
        /// Визуальная имитация формата единиц измерения в верхнем индексе.
        /// </summary>
        /// <param name="text">Текст, к которому необходимо применить формат единиц измерения.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendUnitSuperscript(string text)
        {
            byte[] data = Encoding.Unicode.GetBytes(text);

            for (int i = 1; i < data.Length; i += 2)
            {
                // Same conversion with a shift of 0x7000.
                data[i] += 112;
            }

            stringBuilder.Append(Encoding.Unicode.GetString(data));

            return this;
        }

        public MathTextBuilder AppendLine()
        {
            stringBuilder.AppendLine();

            return this;
        }

        public MathTextBuilder AppendLine(string text)
        {
            stringBuilder.AppendLine(text);

            return this;
        }

        public MathTextBuilder AppendLine(double value)
        {
            stringBuilder.AppendLine(value.ToString(CultureInfo.CurrentCulture));

            return this;
        }

        /// <summary>
        /// Визуальная имитация знака равно.
        /// </summary>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendEqual()
        {
            stringBuilder.Append(" = ");

            return this;
        }

        /// <summary>
        /// Визуальная имитация точки в круглых скобках.
        /// </summary>
        /// <param name="x">Абсциса точки.</param>
        /// <param name="y">Ордината точки.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendPointInParentheses(double x, double y)
        {
            // The interpolation uses the current culture. The " ; " separator keeps the
            // coordinates apart even when the decimal mark is a comma, as in "(1,5 ; 2)".
            Append($"({x} ; {y})");

            return this;
        }

        /// <summary>
        /// Визуальная имитация точки в круглых скобках.
        /// </summary>
        /// <param name="x">Абсциса точки.</param>
        /// <param name="y">Ордината точки.</param>
        /// <param name="unit">Единица измерения.</param>
        /// <returns><see cref="MathTextBuilder"/></returns>
        public MathTextBuilder AppendPointInParentheses(double x, double y, string unit)
        {
            Append($"({x} {unit} ; {y} {unit})");

            return this;
        }

        public string Build()
        {
            return stringBuilder.ToString();
        }
    }
}
