/*
 * Fills one Virtual_bar_type in place through a fluent chain: start point, end point, edge normal
 * and local y axis, then optional mass, stiffness and end-condition settings. BuildBar closes the
 * chain by handing back the root IFluentStruXML builder. Each interface step returns this same
 * object, so the order is enforced by the return types rather than by any state check. Every mass
 * and stiffness setter keeps the field's previous value when given zero or a negative number.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;


namespace Fluent.StruXML.Bars.FictitiousBar
{
    public interface IFictitiousBarBuilder : IFluentInterface
    {
        IFictitiousBarBuilder SetUnitMass(double unitMass);

        IFictitiousBarBuilder SetNormalStiffness(double stiffness);

        IFictitiousBarBuilder SetRotationStiffness(double stiffness);

        IFictitiousBarBuilder SetFirstAxisBendingStiffness(double stiffness);

        IFictitiousBarBuilder SetSecondAxisBendingStiffness(double stiffness);

        IEndConditions<IFictitiousBarBuilder> SetEndConditions();

        IFluentStruXML BuildBar();
    }
    public class FictitiousBarBuilder : IFictitiousBar
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Virtual_bar_type virtualBarType;

        public FictitiousBarBuilder(IFluentStruXML fluentStruXML, Virtual_bar_type virtualBarType)
        {
            this.fluentStruXML = fluentStruXML;
            this.virtualBarType = virtualBarType;
            // Any edge the bar already had is replaced, so the two location calls always start
            // from an empty point list.
            this.virtualBarType.Edge = new Edge_type() { Point = new List<Point_type_3d>() };
        }

        public IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>>> StartLocation(double x, double y, double z)
        {
            // Points are appended, so the start point lands at index 0 only because the chain
            // allows StartLocation before EndLocation.
            virtualBarType.Edge.Point.Add( new Point_type_3d(x, y, z) );
            return this;
        }

        public INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>> EndLocation(double x, double y, double z)
        {
            virtualBarType.Edge.Point.Add(new Point_type_3d(x, y, z));
            return this;
        }

        public ILocalYBuilder<IFictitiousBarBuilder> Normal(double x, double y, double z)
        {
            virtualBarType.Edge.Normal = new Point_type_3d(x, y, z);
            return this;
        }

        public IFictitiousBarBuilder SetLocalY(double x, double y, double z)
        {
            virtualBarType.Localy = new Point_type_3d(x, y, z);
            return this;
        }

        public IFictitiousBarBuilder SetUnitMass(double unitMass)
        {
            // A value of 0 or below is silently skipped, so SetUnitMass(-5) leaves Unit_mass as it
            // was and the chain carries on.
            if (unitMass > 0)
            {
                virtualBarType.Unit_mass = unitMass;
            }
            return this;
        }

        public IFictitiousBarBuilder SetNormalStiffness(double stiffness)
        {
            if (stiffness > 0)
            {
                virtualBarType.AE = stiffness;
            }
            return this;
        }

        public IFictitiousBarBuilder SetRotationStiffness(double stiffness)
        {
            if (stiffness > 0)
            {
                virtualBarType.ItG = stiffness;
            }
            return this;
        }

        public IFictitiousBarBuilder SetFirstAxisBendingStiffness(double stiffness)
        {
            if (stiffness > 0)
            {
                virtualBarType.I1E = stiffness;
            }
            return this;
        }

        public IFictitiousBarBuilder SetSecondAxisBendingStiffness(double stiffness)
        {
            if (stiffness > 0)
            {
                virtualBarType.I2E = stiffness;
            }
            return this;
        }

        public IEndConditions<IFictitiousBarBuilder> SetEndConditions()
        {
        
            // EndConditionBuilder gets this builder, so its Return leads back here. It also gets
            // the bar's Connectivity exactly as it stands, since nothing in this class assigns
            // Connectivity.
            return new EndConditionBuilder(this, virtualBarType.Connectivity);
        }

        public IFluentStruXML BuildBar()
        {
            // The bar has been written in place by the earlier calls, so finishing needs no
            // further work here.
            return fluentStruXML;
        }
    }
}
