using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.Converter.StruXML.Loads
{
    /// <summary>
    /// Builds the line loads from the imported model file.
    /// </summary>
    public interface ILineLoadConverterService : IEnumerableConverter<ILineLoad3D>
    {
    }
}
