/*
 * Merges the action, reference, build, placement, text-reading, styling and appending contracts
 * into one text builder. Each generic argument is IRegularTextBuilder, so chained calls keep this
 * type.
 */
using FluentPDF.Common;
using FluentPDF.Reference;
using FluentPDF.Text.Style;

namespace FluentPDF.Text.Regular
{ 
    public interface IRegularTextBuilder : IActionBuilder<IRegularTextBuilder>,
        IFluentInterface, 
        IReferenceThisObject<IRegularTextBuilder>, 
        IBuilder<BlockElementAction>, 
        IAddHere,
        IGetText,
        ITextStyleBuilderFacade<IRegularTextBuilder>, 
        IAppendText<IRegularTextBuilder>
    {
        /// <summary>
        /// The size comes back as a PdfPoint, not as a width and height pair.
        /// </summary>
        PdfPoint GetTextSize();
    }
}
