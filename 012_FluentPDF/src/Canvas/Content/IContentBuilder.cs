/*
 * Collects block elements, one at a time or as a sequence, either plain or as BlockElementAction,
 * before the build step returns TBuilder.
 */
using FluentPDF.Common;
using iText.Layout.Element;
using System.Collections.Generic;

namespace FluentPDF.Canvas.Content
{
    public interface IContentBuilder<out TBuilder>: IBuilder<TBuilder>, IFluentInterface
    {
        IContentBuilder<TBuilder> Add(IBlockElement element);
        IContentBuilder<TBuilder> Add(IEnumerable<IBlockElement> elements);
        IContentBuilder<TBuilder> Add(BlockElementAction element);
        IContentBuilder<TBuilder> Add(IEnumerable<BlockElementAction> elements);
    }
}
