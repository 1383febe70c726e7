using System;
using Domain.DataTransferObject.Enums;

namespace Domain.DataTransferObject.Material
{
    /// <summary>
    /// A named material; its properties are stored under MaterialPropertyGuid in the list of its type.
    /// </summary>
    public class MaterialDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public MaterialType MaterialType { get; set; }
        public Guid MaterialPropertyGuid { get; set; }
    }
}
