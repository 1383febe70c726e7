using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Action
{
    /// <summary>
    /// An arrow shown when the object is clicked, once its point is given: where on the object it
    /// starts and its colour, then back to the object's builder.
    /// </summary>
    public interface IArrowBuilder<out TBuilder> : IColorBuilder<IArrowBuilder<TBuilder>>, IBuilder<TBuilder>
    {
        IArrowBuilder<TBuilder> ArrowLineStartLocation(LocationRectangle location);
    }
}
