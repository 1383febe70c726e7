/*
 * Forms the base of the mark interfaces, with an element type and name, boolean classification
 * queries, a maximum elevation height measured against an IElement, and a typed deep copy limited
 * to mark types.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Interfaces;

namespace Domain.Models.Dimension.Mark
{
    public interface IElementMark : IModel
    {
        ElementType Type { get; set; }
        string Name { get; set; }

        double MaximumElevationHeight(IElement element);

        bool IsPlane();
        bool IsFEMMark();
        bool IsFEMShell();

        bool IsPhysicalPlane();
        bool IsPhysicalBar();
        bool IsPhysical();

        T DeepCopy<T>() where T : IElementMark;
    }
}
