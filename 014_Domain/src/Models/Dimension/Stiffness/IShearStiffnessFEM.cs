/*
 * Holds two shear stiffness terms, XZ and YZ, as doubles, and can be cloned to the same interface.
 */
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IShearStiffnessFEM : ICloneable<IShearStiffnessFEM>
    {
        double XZ { get; set; }

        double YZ { get; set; }
    }
}
