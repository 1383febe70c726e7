/*
 * Holds a fixed pair of plastic limits, tension and compression, and reports them through the
 * normal-force interface; TrussPlasticLimits passes positive infinity for a side that has no
 * limit.
 */
using Domain.Models.Dimension.Mark.Bars.Truss;
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization.Truss
{
    public class PlasticTrussMaterial2D : INormalForce2D
    {
        private readonly double plasticLimitTension;
        private readonly double plasticLimitCompression;

        public PlasticTrussMaterial2D(double plasticLimitTension, double plasticLimitCompression)
        {
            this.plasticLimitTension = plasticLimitTension;
            this.plasticLimitCompression = plasticLimitCompression;
        }

        public double GetTension()
        {
            return plasticLimitTension;
        }

        public double GetCompression()
        {
            return plasticLimitCompression;
        }
    }
}
