/*
 * Fills a Virtual_shell_type with the geometry and material data of a fictitious shell. The
 * SurfaceBuilder base gathers contours and local axes, and BuildGeometry copies them into the
 * shell's region, local position and local axes. The setter methods write stiffness, density and
 * thermal values straight into the shell. BuildFictitiousShell returns the root IFluentStruXML
 * without writing anything more.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.FictitiousShell
{
    public class FictitiousShellBuilder : SurfaceBuilder<IFictitiousShellBuilder>, IFictitiousShell
    {
        readonly IFluentStruXML fluentStruXML;
        readonly Virtual_shell_type virtualShell;

        public FictitiousShellBuilder(IFluentStruXML fluentStruXML, Virtual_shell_type virtualShell)
        {
            this.fluentStruXML = fluentStruXML;
            this.virtualShell = virtualShell;
        }

        public override IFictitiousShellBuilder BuildGeometry()
        {
            // RemoveEmptyContours runs first, so GetContours and CenterOfGravity below read the
            // contours as they stand after it.
            RemoveEmptyContours();

            virtualShell.Region = new Region_type { Contour = GetContours() };

            // The centre of gravity becomes the shell's local origin; the point and both axes are
            // copied into new Point_type_3d objects.
            var cgs = CenterOfGravity();
            virtualShell.Local_pos = new Point_type_3d(cgs.X, cgs.Y, cgs.Z);

            virtualShell.Local_x = new Point_type_3d(LocalX.X, LocalX.Y, LocalX.Z);
            virtualShell.Local_y = new Point_type_3d(LocalY.X, LocalY.Y, LocalY.Z);

            return this;
        }

        public IFictitiousShellBuilder SetDensity(double density)
        {
            virtualShell.Density = density;
            return this;
        }

        public IFictitiousShellBuilder SetMembraneStiffness(double xx, double xy, double yy, double gxy)
        {
            // Each stiffness call replaces the whole matrix object, so a later call overwrites all
            // four terms at once.
            virtualShell.Membrane_stiffness = new Stiffness_matrix_4_type {Xx = xx, Xy = xy, Yy = yy, Gxy = gxy};
            return this;
        }

        public IFictitiousShellBuilder SetFlexuralStiffness(double xx, double xy, double yy, double gxy)
        {
            virtualShell.Flexural_stiffness = new Stiffness_matrix_4_type { Xx = xx, Xy = xy, Yy = yy, Gxy = gxy }; ;
            return this;
        }

        public IFictitiousShellBuilder SetShearStiffness(double xz, double yz)
        {
            virtualShell.Shear_stiffness = new Stiffness_matrix_2_type { Xz = xz, Yz = yz };
            return this;
        }

        public IFictitiousShellBuilder SetThermalExpansion(double t1, double t2, double alfa1, double alfa2)
        {
            // The four thermal values are stored exactly as passed, in the order T1, T2, Alfa_1,
            // Alfa_2.
            virtualShell.T1 = t1;
            virtualShell.T2 = t2;
            virtualShell.Alfa_1 = alfa1;
            virtualShell.Alfa_2 = alfa2;

            return this;
        }

        public IFluentStruXML BuildFictitiousShell()  => fluentStruXML;
    }
}
