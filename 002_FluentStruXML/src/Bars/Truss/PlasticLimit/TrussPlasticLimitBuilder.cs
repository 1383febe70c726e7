/*
 * Writes a truss plastic limit into the Plastic list of a Truss_behaviour_type and returns to the
 * truss builder that owns it. Every value is first capped at 1e20 with Math.Min; negative values
 * pass through, and NaN stays NaN because Math.Min returns NaN. SameForAllCalculation replaces the
 * list with nine equal entries. The stepwise chain replaces it with one entry and then appends one
 * per step, so a finished chain also leaves nine entries in call order. The object is both the
 * builder for each step and the holder of the list being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars.Truss.PlasticLimit
{
    public class TrussPlasticLimitBuilder : ITrussPlasticLimitBuilder
    {
        /// <summary>
        /// The chain returns here after SameForAllCalculation or SetStability.
        /// </summary>
        private readonly ITrussBuilder trussBuilder;
        /// <summary>
        /// This object is owned by the caller and written in place; this class never creates it.
        /// </summary>
        private readonly Truss_behaviour_type trussBehaviourType;

        public TrussPlasticLimitBuilder(ITrussBuilder trussBuilder,
                                        Truss_behaviour_type truss_behaviour_type)
        {
            this.trussBuilder = trussBuilder;
            this.trussBehaviourType = truss_behaviour_type;

        }

        public ITrussBuilder SameForAllCalculation(double plasticLimit)
        {
            // For example, 5e25 is capped to 1e20, while 300 stays 300.
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            // Nine equal entries fill every calculation slot the stepwise chain would fill.
            trussBehaviourType.Plastic = new List<Truss_limit_type>() {
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit },
                    new Truss_limit_type() { Value = plasticLimit }

            };
            return trussBuilder;
        }
        public IFirstOrderSq SetFirstOrderU_Ua_Us(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            // The list is replaced rather than appended to, so running the chain again still ends
            // with nine entries and not eighteen.
            trussBehaviourType.Plastic = new List<Truss_limit_type>() {
                new Truss_limit_type() { Value = plasticLimit },
            };
            return this;
        }

        public IFirstOrderSf SetFirstOrderSq(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            // Add depends on the list created by SetFirstOrderU_Ua_Us, which the interface chain
            // always calls before this step.
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });
            return this;
        }

        public IFirstOrderSc SetFirstOrderSf(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });

            return this;
        }
        
        public ISecondOrderU_Ua_Us SetFirstOrderSc(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });

            return this;
        }

        public ISecondOrderSq SetSecondOrderU_Ua_Us(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            // This appends the fifth entry, the first of the second-order values.
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });
            return this;
        }

        public ISecondOrderSf SetSecondOrderSq(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });
            return this;
        }

        public ISecondOrderSc SetSecondOrderSf(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });
            return this;
        }

        public IStabilityAnalysis SetSecondOrderSc(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });
            return this;
        }

        public ITrussBuilder SetStability(double plasticLimit)
        {
            plasticLimit = Math.Min(plasticLimit, Math.Pow(10, 20));
            // This appends the ninth and last entry, leaving Plastic at the same length as after
            // SameForAllCalculation.
            trussBehaviourType.Plastic.Add(new Truss_limit_type() { Value = plasticLimit });
            return trussBuilder;
        }

    }
}
