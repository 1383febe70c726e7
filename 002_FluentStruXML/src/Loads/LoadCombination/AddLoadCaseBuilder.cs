/*
 * Continues a load combination: each AddLoadCase appends a guid reference to a load case, and
 * GammaFactor sets the factor of the entry added last, writing straight into the shared stored
 * combination.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;
using System;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public class AddLoadCaseBuilder : IAddLoadCase
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Load_combination_type loadCombination;

        public AddLoadCaseBuilder(IFluentStruXML fluentStruXML, Load_combination_type loadCombination)
        {
            this.fluentStruXML = fluentStruXML;
            this.loadCombination = loadCombination;
        }

        public IAddLoadCaseBuilder GammaFactor(double factor)
        {
            // Relies on AddLoadCase having just appended an entry; on an empty list, index Count -
            // 1 is -1 and the indexer throws.
            loadCombination.Load_case[loadCombination.Load_case.Count - 1].Gamma = factor;
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        public IGammaBuilder<IAddLoadCaseBuilder> AddLoadCase(Guid loadCaseGuid)
        {
            var loadcase = new Load_combination_typeLoad_case()
            {
                Guid = loadCaseGuid.ToString()
            };

            // There is no null check because LoadCombinationBuilder.AddLoadCase creates the list
            // before this builder exists.
            this.loadCombination.Load_case.Add(loadcase);

            return this;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
