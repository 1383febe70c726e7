/*
 * Flattens the load cases inside every StruXML load combination into link records that pair a
 * combination GUID with a load case GUID and its gamma coefficient.
 */
using System;
using System.Collections.Generic;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.File.IO;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML
{
    public class LoadCombinationLoadCaseConverterService : ILoadCombinationLoadCaseConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;

        public LoadCombinationLoadCaseConverterService(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<ILoadCombinationLoadCase> Convert()
        {
            List<ILoadCombinationLoadCase> loadCombinationLoadCases = new();

            foreach (Load_combination_type loadCombinationType in this.databaseStruXML.GetLoadCombinations())
            {
                foreach (Load_combination_typeLoad_case loadCaseType in loadCombinationType.Load_case)
                {
                    // Entries whose gamma has an absolute value of 0.001 or less are dropped:
                    // gamma 0.0005 is skipped, while -1.35 is kept because its magnitude is 1.35.
                    if (Math.Pow(10, -3) < Math.Abs(loadCaseType.Gamma))
                    {
                        loadCombinationLoadCases.Add(new LoadCombinationLoadCase
                        {
                            Guid = Guid.NewGuid(),
                            LoadCombination = new Guid(loadCombinationType.Guid),
                            LoadCase = new Guid(loadCaseType.Guid),
                            Coefficient = loadCaseType.Gamma
                        });
                    }
                }
            }

            return loadCombinationLoadCases;
        }
    }
}
