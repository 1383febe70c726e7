using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Info
{
    /// <summary>
    /// An information icon (check, warning, …) chosen by its InfoType, sized and built as a block
    /// element.
    /// </summary>
    public interface IInfoImageBuilder : IFluentInterface
    {
        IAction<IInfoImageBuilder> Action { get; }

        IInfoImageBuilder Size(FontSize size);

        IInfoImageBuilder Size(double size);

        IInfoImageBuilder ReferenceForThis(string inputReferenceName);

        BlockElementAction Build();

        IPdfBuilder AddToDocumentHere();
    }
}
