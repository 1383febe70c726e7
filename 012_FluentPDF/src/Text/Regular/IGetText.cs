/*
 * Exposes a builder's text either as a StringBuilder or as a plain string.
 */
using System.Text;
using FluentPDF.Common;

namespace FluentPDF.Text.Regular
{
    public interface IGetText : IFluentInterface
    {
        StringBuilder GetStringBuilder();
        string GetText();
    }
}
