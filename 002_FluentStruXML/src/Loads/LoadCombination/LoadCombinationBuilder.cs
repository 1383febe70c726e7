/*
 * Creates a load combination, appends it to the database's combination list at construction, and
 * sets guid, name and combination type in that order. The first AddLoadCase creates the case list
 * if needed. It then hands the same combination object to an AddLoadCaseBuilder, which carries the
 * rest of the chain.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public class LoadCombinationBuilder :
        ILoadCombinationBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Load_combination_type loadCombination;

        public LoadCombinationBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;

            this.loadCombination = new Load_combination_type()
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };

            // Missing containers are created level by level; existing combinations are kept and
            // the new one is appended.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }
            if (database.Entities.Loads == null)
            {
                database.Entities.Loads = new DatabaseEntitiesLoads();
            }
            if (database.Entities.Loads.Load_combination == null)
            {
                database.Entities.Loads.Load_combination = new List<Load_combination_type>();
            }

            database.Entities.Loads.Load_combination.Add(loadCombination);
        }

        public INameBuilder<ITypeBuilder<IAddLoadCaseGamma>> SetGuid(Guid guid)
        {
            this.loadCombination.Guid = guid.ToString();
            return this;
        }

        public ITypeBuilder<IAddLoadCaseGamma> SetName(string name)
        {
            this.loadCombination.Name = name.RemoveSpecialLetters();
            return this;
        }

        public IAddLoadCaseGamma Type(Loadcombtype type)
        {
            this.loadCombination.Type = type;
            return this;
        }

        public IGammaBuilder<IAddLoadCaseBuilder> AddLoadCase(Guid loadCaseGuid)
        {
            // The list is created lazily on the first added case, so a combination that never gets
            // a case keeps a null list.
            if (this.loadCombination.Load_case == null)
            {
                this.loadCombination.Load_case = new List<Load_combination_typeLoad_case>();
            }
            var loadcase = new Load_combination_typeLoad_case()
            {
                Guid = loadCaseGuid.ToString()
            };

            this.loadCombination.Load_case.Add(loadcase);

            // Returns a new builder over the same combination object, so its GammaFactor applies
            // to the entry just appended here.
            return new AddLoadCaseBuilder(fluentStruXML, loadCombination);
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
