using global::Domain.Models.Dimension.Mark;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation;

namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks {
    /// <summary>
    /// Injected into the cover converter, which calls SetElementMarkInformation on it.
    /// </summary>
    public class ElementMarkConverter {
        /// <summary>
        /// Copies what every mark has, its Guid, name and element type, from the read information.
        /// </summary>
        public void SetElementMarkInformation(IElementMark mark, IElementMarkInformation elementMarkInformation) {
            mark.Guid = elementMarkInformation.GetMarkGuid();
            mark.Name = elementMarkInformation.GetName();
            mark.Type = elementMarkInformation.GetElementType();
        }
    }
}
