/*
 * Base of the mark DTOs, giving each mark a Guid, an ElementType and a name.
 */
using Common.DataModels;
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.DataTransferObject.Mark
{
    public class ElementMarkDto
    {
        public Guid Guid { get; set; }
        public ElementType Type { get; set; }
        public String Name { get; set; }
    }
}
