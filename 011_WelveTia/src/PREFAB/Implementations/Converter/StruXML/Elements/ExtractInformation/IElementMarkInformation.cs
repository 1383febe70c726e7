/*
 * Base contract for every mark: the element and mark guids, a name and an element type.
 */
using System;
using Domain.DataTransferObject.Enums;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation;

public interface IElementMarkInformation
{
    Guid GetElementGuid();

    Guid GetMarkGuid();

    string GetName();

    ElementType GetElementType();
}
