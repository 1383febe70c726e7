/*
 * Extends the cover mark with a density, membrane and flexural stiffness matrices, a shear
 * stiffness object, and the T1, T2, Alfa1 and Alfa2 values.
 */
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.Mark.Fictitious
{
    public interface IFictitiousShellMark : ICoverMark
    {
        double Density { get; set; }
        IMatrixStiffnessFEM MembraneStiffness { get; set; }
        IMatrixStiffnessFEM FlexuralStiffness { get; set; }
        IShearStiffnessFEM ShearStiffness { get; set; }
        double T1 { get; set; }
        double T2 { get; set; }
        double Alfa1 { get; set; }
        double Alfa2 { get; set; }
    }
}
