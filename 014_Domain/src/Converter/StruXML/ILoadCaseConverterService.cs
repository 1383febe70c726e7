using Domain.Models.Dimension.LoadCase;

namespace Domain.Converter.StruXML
{
    /// <summary>
    /// Builds the load cases from the imported model file.
    /// </summary>
    public interface ILoadCaseConverterService : IEnumerableConverter<ILoadCase>
    {
    }
}
