using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.Converter.StruXML.Loads
{
    /// <summary>
    /// Builds the point loads from the imported model file.
    /// </summary>
    public interface IPointLoadConverterService : IEnumerableConverter<IPointLoad>
    {
    }
}
