/*
 * Holds four in-plane stiffness terms as doubles (XX, XY, YY and GXY) and can be cloned to the
 * same interface.
 */
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IMatrixStiffnessFEM : ICloneable<IMatrixStiffnessFEM>
    {
        double XX { get; set; }

        double XY { get; set; }

        double YY { get; set; }

        double GXY { get; set; }
    }
}
