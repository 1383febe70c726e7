using Domain.Models.Dimension.Storey;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the storeys from the imported model file.
    /// </summary>
    public interface IStoreyConverterService : IEnumerableConverter<IStorey>
    {
    }
}
