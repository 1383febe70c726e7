/*
 * Declares text-appending steps for a fluent builder. Every method returns TBuilder, so calls
 * chain, and the out parameter lets a derived builder's appender serve as its base's.
 */
using System.Text;
using FluentPDF.Common;

namespace FluentPDF.Text.Regular
{
    public interface IAppendText<out TBuilder> : IFluentInterface
    {
        TBuilder Append(string text);
        TBuilder AppendSubScript(string text);
        TBuilder AppendSuperScript(string text);
        TBuilder Append(double value);
        TBuilder Append(StringBuilder stringBuilder);
        /// <summary>
        /// AppendLine comes in three forms: with no argument, with text, or with a number.
        /// </summary>
        TBuilder AppendLine();
        TBuilder AppendLine(string text);
        TBuilder AppendLine(double value);
        TBuilder AppendEqual();
        /// <summary>
        /// The math variants are declared separately from the plain AppendSubScript and
        /// AppendSuperScript.
        /// </summary>
        TBuilder AppendMath(string text);
        TBuilder AppendMathSubscript(string text);
        TBuilder AppendMathSuperscript(string text);
        TBuilder AppendPointInParentheses(double x, double y);
        /// <summary>
        /// This overload takes an extra unit string that the two-argument form does not.
        /// </summary>
        TBuilder AppendPointInParentheses(double x, double y, string unit);
    }
}
