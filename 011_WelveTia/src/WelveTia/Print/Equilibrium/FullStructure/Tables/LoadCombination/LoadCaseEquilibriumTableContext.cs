/*
 * Groups a load combination with its forces and two Point3D fields named for force and moment
 * sums, each starting as a new point.
 */
using Common.Geometry;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.LoadCombination
{
    public class LoadCaseEquilibriumTableContext
    {
        internal ILoadCombination LoadCombination;
        internal Forces3D Forces;
        internal Point3D SumForce = new Point3D();
        internal Point3D SumMoment = new Point3D();
    }
}
