using Domain.Models.Dimension.Axis;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the grid lines from the imported model file.
    /// </summary>
    public interface IAxisConverterService : IEnumerableConverter<IGridLine>
    {
    }
}
