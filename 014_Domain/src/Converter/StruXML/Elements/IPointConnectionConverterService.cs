using Domain.Models.Dimension.PointConnections;

namespace Domain.Converter.StruXML.Elements
{
    /// <summary>
    /// Builds the point connections between elements from the imported model file.
    /// </summary>
    public interface IPointConnectionConverterService : IEnumerableConverter<IPointConnection>
    {
    }
}
