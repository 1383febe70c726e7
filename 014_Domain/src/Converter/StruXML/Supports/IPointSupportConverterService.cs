using Domain.Models.Dimension.Support;

namespace Domain.Converter.StruXML.Supports
{
    /// <summary>
    /// Builds the point supports from the imported model file.
    /// </summary>
    public interface IPointSupportConverterService : IEnumerableConverter<IPointSupport>
    {
    }
}
