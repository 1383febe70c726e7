/*
 * Fills a Virtual_bar_type as a truss-style fictitious element through the same location, normal
 * and local y chain as the bar builder. It then offers unit mass, axial stiffness and separate
 * compression and tension behaviour, and BuildBar returns the root builder. The compression and
 * tension setters build Truss_behaviour and its branch lazily on first use, so either may be
 * called first or alone. A positive value becomes a plastic limit force, while zero or a negative
 * value marks the branch as elastic.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;


namespace Fluent.StruXML.Bars.FictitiousBar
{
    public interface IFictitiousTrussBuilder : IFluentInterface
    {
        IFictitiousTrussBuilder SetUnitMass(double unitMass);

        IFictitiousTrussBuilder SetNormalStiffness(double stiffness);

        IFictitiousTrussBuilder SetCompression(double compression);

        IFictitiousTrussBuilder SetTension(double tension);

        IFluentStruXML BuildBar();
    }
    public class FictitiousTrussBuilder : IFictitiousTruss
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Virtual_bar_type virtualBarType;

        public FictitiousTrussBuilder(IFluentStruXML fluentStruXML, Virtual_bar_type virtualBarType)
        {
            this.fluentStruXML = fluentStruXML;
            this.virtualBarType = virtualBarType;
            // This replaces any existing edge, so the points list starts empty and grows in call
            // order.
            this.virtualBarType.Edge = new Edge_type() { Point = new List<Point_type_3d>() };
        }

        public IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>>> StartLocation(double x, double y, double z)
        {
            // The start point becomes index 0 only because the interface chain reaches
            // StartLocation before EndLocation.
            virtualBarType.Edge.Point.Add(new Point_type_3d(x, y, z));
            return this;
        }

        public INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>> EndLocation(double x, double y, double z)
        {
            virtualBarType.Edge.Point.Add(new Point_type_3d(x, y, z));
            return this;
        }

        public ILocalYBuilder<IFictitiousTrussBuilder> Normal(double x, double y, double z)
        {
            virtualBarType.Edge.Normal = new Point_type_3d(x, y, z);
            return this;
        }

        public IFictitiousTrussBuilder SetLocalY(double x, double y, double z)
        {
            virtualBarType.Localy = new Point_type_3d(x, y, z);
            return this;
        }

        public IFictitiousTrussBuilder SetUnitMass(double unitMass)
        {
            // Non-positive values are ignored and the earlier value is kept.
            if (unitMass > 0)
            {
                virtualBarType.Unit_mass = unitMass;
            }
            return this;
        }

        public IFictitiousTrussBuilder SetNormalStiffness(double stiffness)
        {
            // AE is only written for a strictly positive stiffness; for example, 0 leaves it
            // unchanged.
            if (stiffness > 0)
            {
                virtualBarType.AE = stiffness;
            }
            return this;
        }

        public IFictitiousTrussBuilder SetCompression(double compression)
        {
            // Truss_behaviour is created on first use, so SetTension and SetCompression can be
            // called in either order.
            if (virtualBarType.Truss_behaviour == null)
            {
                virtualBarType.Truss_behaviour = new Simple_truss_chr_type();
            }

            // This creates only the compression branch and leaves any existing tension branch
            // untouched.
            if ( virtualBarType.Truss_behaviour.Compression == null)
            {
                virtualBarType.Truss_behaviour.Compression = new Simple_truss_behaviour_type();
            }
            // For example, SetCompression(250) stores a limit force of 250 under
            // Compression.Plastic.
            if (compression > 0)
            {
                virtualBarType.Truss_behaviour.Compression.Plastic = new Simple_truss_capacity_type() { Limit_force = new Truss_limit_type() { Value = compression } };
            }
            else
            {
                // Zero or negative input, such as SetCompression(0), stores an empty marker under
                // Compression.Elastic instead of a limit.
                virtualBarType.Truss_behaviour.Compression.Elastic = new Empty_type();
            }
            return this;

        
        }

        public IFictitiousTrussBuilder SetTension(double tension)
        {
            // This is the same lazy setup as in SetCompression; whichever setter runs first
            // creates the shared behaviour object.
            if (virtualBarType.Truss_behaviour == null)
            {
                virtualBarType.Truss_behaviour = new Simple_truss_chr_type();
            }

            if ( virtualBarType.Truss_behaviour.Tension == null)
            {
                virtualBarType.Truss_behaviour.Tension = new Simple_truss_behaviour_type();
            }

            // For example, SetTension(120) gives Tension.Plastic a limit force of 120, while
            // SetTension(-1) sets Tension.Elastic to an empty marker.
            if (tension > 0)
            {
                virtualBarType.Truss_behaviour.Tension.Plastic = new Simple_truss_capacity_type() { Limit_force = new Truss_limit_type() { Value = tension } };
            }
            else
            {
                virtualBarType.Truss_behaviour.Tension.Elastic = new Empty_type();
            }
            return this;
        }

        public IFluentStruXML BuildBar()
        {
            // All settings are already on the bar object, so this only returns to the root
            // builder.
            return fluentStruXML;
        }
    }
}
