using FluentPDF.Common;
using FluentPDF.Table.Interface;

namespace FluentPDF.Table.Layer
{
    /// <summary>
    /// The start of a table: optionally the layer it is drawn in, then its columns.
    /// </summary>
    public interface IColumnAddLayerBuilder : IColumnBuilder, ILayer<IColumnBuilder>
    {
    }
}
