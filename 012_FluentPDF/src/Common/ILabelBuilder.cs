/*
 * Labels from a string or through IAppendText; both continue into ITextStringBuilder settings.
 */
using FluentPDF.Text.Regular;

namespace FluentPDF.Common
{
    public interface ILabelBuilder<out TBuilder> : IFluentInterface
    {
        ITextStringBuilder<TBuilder> Label(string text);

        IAppendText<ITextStringBuilder<TBuilder>> Label();
    }
}
