/*
 * Creates a load case record, adds it to the database's load case list when the builder is
 * constructed, and then fills it in through a chain of setters. The setters' return types fix the
 * order: guid, name, case type, then duration class. Each setter writes into the same
 * Load_case_type instance the list already holds, so each call changes the stored entry directly.
 * Build returns the root fluent object so the caller can add other entities.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;

namespace Fluent.StruXML.Loads.LoadCase
{
    public class LoadCaseBuilder :
        ILoadCaseBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Load_case_type loadCase;

        public LoadCaseBuilder(IFluentStruXML fluentStruXML, Database database)
        {
            this.fluentStruXML = fluentStruXML;

            // The record is stamped with the current local time and marked as added; every other
            // field stays unset until its setter runs.
            loadCase = new Load_case_type
            {
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };

            // Entities, Loads and Load_case are each created only when missing, so existing load
            // cases and other load entities are kept and the new case is appended after them.
            if (database.Entities == null)
            {
                database.Entities = new DatabaseEntities();
            }
            if (database.Entities.Loads == null)
            {
                database.Entities.Loads = new DatabaseEntitiesLoads();
            }
            if (database.Entities.Loads.Load_case == null)
            {
                database.Entities.Loads.Load_case = new List<Load_case_type>();
            }

            // The case is added before any setter runs, so it is already in the database even if
            // the chain is never finished.
            database.Entities.Loads.Load_case.Add(loadCase);
        }

        public INameBuilder<ILoadCaseTypeBuilder> SetGuid(Guid guid)
        {
            // Stored in the default Guid string form: lowercase hex digits in 8-4-4-4-12 groups
            // with hyphens.
            loadCase.Guid = guid.ToString();
            return this;
        }

        public ILoadCaseTypeBuilder SetName(string name)
        {
            loadCase.Name = name.RemoveSpecialLetters();
            return this;
        }

        public IDurationClassBuilder SetLoadCaseType(LoadCaseType type)
        {
            // Each library LoadCaseType member maps to the schema enum one case at a time. A value
            // with no matching case, such as an arbitrary integer cast to the enum, throws and
            // leaves Type unchanged.
            switch (type)
            {
                case LoadCaseType.Static:
                    loadCase.Type = Loadcasetype_type.static_;
                    break;

                case LoadCaseType.DeadLoad:
                    loadCase.Type = Loadcasetype_type.deadLoad;
                    break;

                case LoadCaseType.Shrinkage:
                    loadCase.Type = Loadcasetype_type.shrinkage;
                    break;

                case LoadCaseType.SeisMax:
                    loadCase.Type = Loadcasetype_type.seisMax;
                    break;

                case LoadCaseType.SeisSxp:
                    loadCase.Type = Loadcasetype_type.seisSxp;
                    break;

                case LoadCaseType.SeisSxm:
                    loadCase.Type = Loadcasetype_type.seisSxm;
                    break;

                case LoadCaseType.SeisSyp:
                    loadCase.Type = Loadcasetype_type.seisSyp;
                    break;

                case LoadCaseType.SeisSym:
                    loadCase.Type = Loadcasetype_type.seisSym;
                    break;

                case LoadCaseType.SoilDeadLoad:
                    loadCase.Type = Loadcasetype_type.soilDeadLoad;
                    break;

                case LoadCaseType.Prestressing:
                    loadCase.Type = Loadcasetype_type.prestressing;
                    break;

                case LoadCaseType.Fire:
                    loadCase.Type = Loadcasetype_type.fire;
                    break;

                case LoadCaseType.Deviation:
                    loadCase.Type = Loadcasetype_type.deviation;
                    break;

                case LoadCaseType.Notional:
                    loadCase.Type = Loadcasetype_type.notional;
                    break;

                case LoadCaseType.Pile:
                    loadCase.Type = Loadcasetype_type.pile;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            return this;
        }

        public IBuilder<IFluentStruXML> DurationClass(Loadcasedurationtype durationClass)
        {
            loadCase.Duration_class = durationClass;
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        /// <summary>
        /// This is an explicit implementation, so the inner GetType call resolves to object.GetType
        /// rather than back to this member, and it returns the runtime builder type.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
