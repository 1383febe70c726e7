/*
 * Adds to the cover mark contract a density, membrane, flexural and shear stiffness, and the T1,
 * T2, Alfa1 and Alfa2 values.
 */
using Domain.Models.Dimension.Stiffness;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;

public interface IFictiousShellInformation: ICoverMarkInformation
{
    double GetDensity();
    MatrixStiffnessFEM GetMembraneStiffness();
    MatrixStiffnessFEM GetFlexuralStiffness();
    ShearStiffnessFEM GetShearStiffness();
    double GetT1();
    double GetT2();
    double GetAlfa1();
    double GetAlfa2();
}
