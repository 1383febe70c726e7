/*
 * Describes a storey by name and height and gives its plane as a Plane.
 */
using System;
using Common;
using Common.FileManagement;
using Common.Geometry;

namespace Domain.Models.Dimension.Storey
{
    public interface IStorey : IModel, ICloneable<IStorey>
    {
        /// <summary>
        /// Name = Alias
        /// </summary>
        string Name { get; set; }

        double Height { get; set; }

        Plane GetStoreyPlane();
    }
}
