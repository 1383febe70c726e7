using Domain.Models.Dimension.LoadCombination.LoadCase;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the load cases of each load combination, with their factors, from the imported model file.
    /// </summary>
    public interface ILoadCombinationLoadCaseConverterService : IEnumerableConverter<ILoadCombinationLoadCase>
    {
    }
}
