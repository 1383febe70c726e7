using Domain.DataTransferObject.Enums;
using System;

namespace PribeDex.Eyeshot.Element
{
    /// <summary>
    /// Identity and metadata of a single element selected in the viewport.
    /// </summary>
    public class ElementData
    {
        public Guid ElementGuid { get; }
        public string ElementMark { get; }
        public ElementType ElementType { get; }

        /// <summary>
        /// The element type defaults to Unknown when the caller does not know it.
        /// </summary>
        public ElementData(Guid elementGuid, string elementMark, ElementType elementType = ElementType.Unknown)
        {
            ElementGuid = elementGuid;
            ElementMark = elementMark;
            ElementType = elementType;
        }
    }
}
