/*
 * Handles the optional truss settings that follow the required ones: plastic limits in compression
 * and tension, and physical alignment. All of them are stored on the Bar_type rather than on its
 * part. Each setting method returns a sub-builder that writes into the bar and later returns here,
 * and Build ends the chain by returning the root IFluentStruXML.
 */
using System.Collections.Generic;
using Fluent.StruXML.Bars.FictitiousBar;
using Fluent.StruXML.Bars.Truss.PlasticLimit;
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars.Truss
{
    public class TrussNotSpecificValues : ITrussBuilder
    {
        readonly IFluentStruXML fluentStruXML;
        readonly Bar_type bar;
        readonly Bar_part_type truss;

        public TrussNotSpecificValues(IFluentStruXML fluentStruXML, Bar_type bar, Bar_part_type truss)
        {
            this.fluentStruXML = fluentStruXML;
            this.bar = bar;
            this.truss = truss;
        }

        public IStartTrussPlasticLimitBuilder CompressionPlasticLimit()
        {
            if (bar.Truss_behaviour == null)
                bar.Truss_behaviour = new Truss_chr_type();

            // Truss_behaviour is created once and shared by both limits, but each call replaces
            // the Compression object, so calling CompressionPlasticLimit again discards earlier
            // values. TensionPlasticLimit does the same for Tension.
            bar.Truss_behaviour.Compression = new Truss_behaviour_type();

            return new TrussPlasticLimitBuilder(this, bar.Truss_behaviour.Compression);
        }

        public IStartTrussPlasticLimitBuilder TensionPlasticLimit()
        {
            if (bar.Truss_behaviour == null)
                bar.Truss_behaviour = new Truss_chr_type();

            bar.Truss_behaviour.Tension = new Truss_behaviour_type();

            return new TrussPlasticLimitBuilder(this, bar.Truss_behaviour.Tension);
        }

        public IPhysicalAlignment<ITrussBuilder> PhysicalAlignment()
        {
            if (bar.Eccentricity == null)
            {
                // Created only on first use, with two zero offsets (start, then end), so later
                // calls keep values written earlier and keep the two-entry list that
                // PhysicalAlignment indexes.
                bar.Eccentricity = new Truss_eccentricity_type
                {
                    Use_default_physical_alignment = true,
                    Physical = new List<Ecc_value_type>
                    {
                        new Ecc_value_type { X = 0, Y = 0, Z= 0 },
                        new Ecc_value_type { X = 0, Y = 0, Z= 0 }
                    }
                };
            }
            
            return new PhysicalAlignment<ITrussBuilder>(this,bar.Eccentricity.Physical);
        }

        public IFluentStruXML Build()
        {
           // Writes nothing, since every value was already put into the database by the earlier
           // steps.
           return fluentStruXML;
        }
    }
}
