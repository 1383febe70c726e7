/*
 * ToolTip() opens a content builder. The string overloads, optionally with a PdfFont, return the
 * action builder directly.
 */
using System.Text;
using FluentPDF.Common;
using iText.Kernel.Font;

namespace FluentPDF.Action
{
    public interface IToolTip<out TBuilder, out TBuilderAction> : IFluentInterface
    {
        TBuilder ToolTip();
        TBuilderAction ToolTip(string toolTip);
        TBuilderAction ToolTip(string toolTip, PdfFont font);
        TBuilderAction ToolTip(StringBuilder toolTip, PdfFont font);
    }
}
