/*
 * Names a material, gives its type and the Guid of its property data, and can deep copy itself.
 */
using System;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.Material
{
    public interface IMaterial : IModel
    {
        string Name { get; set; }
        MaterialType MaterialType { get; set; }
        Guid MaterialPropertyGuid { get; set; }
        IMaterial DeepCopy();
    }

}
