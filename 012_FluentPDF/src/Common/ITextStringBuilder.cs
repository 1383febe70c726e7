using FluentPDF.Text.Regular;

namespace FluentPDF.Common
{
    /// <summary>
    /// A label's text, then back to the builder it labels.
    /// </summary>
    public interface ITextStringBuilder<out TBuilder> : IAppendText<ITextStringBuilder<TBuilder>>, IBuilder<TBuilder>
    {
    }
}
