/*
 * Adds a material guid, a thickness and a vertical alignment to the cover mark contract.
 */
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;

public interface ISlabMarkInformation: ICoverMarkInformation
{
    string GetMaterialGuid();
    double GetThickness();
    Ver_align GetAlignment();
}
