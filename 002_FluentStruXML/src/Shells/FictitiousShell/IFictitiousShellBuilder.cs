/*
 * Optional fictitious-shell property setters that each return the same builder, so they chain in
 * any order. BuildFictitiousShell ends the chain and returns IFluentStruXML. Membrane and flexural
 * stiffness both take xx, xy, yy and gxy.
 */
using Fluent.StruXML.Geometry;

namespace Fluent.StruXML.Shells.FictitiousShell
{
    public interface IFictitiousShellBuilder
    {
        IFictitiousShellBuilder SetDensity(double density);
        IFictitiousShellBuilder SetMembraneStiffness(double xx, double xy, double yy, double gxy);
        IFictitiousShellBuilder SetFlexuralStiffness(double xx, double xy, double yy, double gxy);
        IFictitiousShellBuilder SetShearStiffness(double xz, double yz);
        IFictitiousShellBuilder SetThermalExpansion(double t1, double t2, double alfa1, double alfa2);
        IFluentStruXML BuildFictitiousShell();
    }
}
