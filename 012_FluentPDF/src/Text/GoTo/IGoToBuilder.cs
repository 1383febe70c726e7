using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.GoTo
{
    /// <summary>
    /// An arrow icon that jumps to a named destination when clicked.
    /// </summary>
    public interface IGoToBuilder : IFluentInterface
    {
        IGoToBuilder Size(FontSize size);

        IGoToBuilder Size(double size);

        BlockElementAction Build();

        IPdfBuilder AddToDocumentHere();
    }
}
