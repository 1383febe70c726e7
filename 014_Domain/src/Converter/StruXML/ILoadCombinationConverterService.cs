using Domain.Models.Dimension.LoadCombination;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the load combinations from the imported model file.
    /// </summary>
    public interface ILoadCombinationConverterService : IEnumerableConverter<ILoadCombination>
    {
    }
}
