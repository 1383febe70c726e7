using FluentPDF.Common;
using FluentPDF.Table.Layer;

namespace FluentPDF.Table.Canvas
{
    /// <summary>
    /// A table placed on a canvas: its insertion point first, then its columns.
    /// </summary>
    public interface ITableCanvasBuilder : IInsertionPointBuilder<IColumnAddLayerBuilder>
    {
    }
}
