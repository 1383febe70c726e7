namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks {
    /// <summary>
    /// Injected into the cover converter, which calls SetElementMarkInformation on it.
    /// </summary>
    public class ElementMarkConverter {
    }
}
