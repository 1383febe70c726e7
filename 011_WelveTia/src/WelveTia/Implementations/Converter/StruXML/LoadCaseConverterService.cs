/*
 * Turns each load case from the StruXML database into a LoadCase, parsing its GUID string and
 * mapping its duration class and type through switch helpers. The source type is read twice, once
 * for the self-weight flag and once for the load case type, and each mapping has its own default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Storey;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML
{
    public class LoadCaseConverterService : ILoadCaseConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;

        public LoadCaseConverterService(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        /// <summary>
        /// ToList runs the projection at once, so a malformed GUID string makes new Guid throw
        /// FormatException inside Convert rather than during a later enumeration.
        /// </summary>
        public IEnumerable<ILoadCase> Convert()
        {
            // Each source entry gives exactly one LoadCase in source order; none are filtered out.
            return this.databaseStruXML.GetLoadCases().Select(loadCaseType => new LoadCase
            {
                Guid = new Guid(loadCaseType.Guid),
                Name = loadCaseType.Name,
                DurationClass = this.GetDurationClass(loadCaseType.Duration_class),
                SelfWeight = this.ConvertLoadCaseType(loadCaseType.Type),
                LoadCaseType = this.GetLoadCaseType(loadCaseType.Type),
            }).Cast<ILoadCase>().ToList();
        }

        /// <summary>
        /// Only dead load, soil dead load and static keep their own type; every other source type
        /// becomes permanent.
        /// </summary>
        private LoadCaseType GetLoadCaseType(Loadcasetype_type type)
        {
            // Example: deadLoad and an unlisted type such as fire both give Permanent, while
            // soilDeadLoad gives PermanentSoil.
            switch (type)
            {
                case Loadcasetype_type.deadLoad:
                    return LoadCaseType.Permanent;
                case Loadcasetype_type.soilDeadLoad:
                    return LoadCaseType.PermanentSoil;
                case Loadcasetype_type.static_:
                    return LoadCaseType.Static;
                default:
                    return LoadCaseType.Permanent;
            }
        }

        /// <summary>
        /// The result is stored as SelfWeight. Dead load, soil dead load and any type not listed give true; static and
        /// the listed types give false.
        /// </summary>
        private bool ConvertLoadCaseType(Loadcasetype_type type)
        {
            // Paired with GetLoadCaseType, static yields type Static with SelfWeight false, while
            // deadLoad yields Permanent with SelfWeight true.
            switch (type)
            {
                case Loadcasetype_type.deadLoad:
                    return true;
                case Loadcasetype_type.soilDeadLoad:
                    return true;
                case Loadcasetype_type.static_:
                case Loadcasetype_type.shrinkage:
                case Loadcasetype_type.seisMax:
                case Loadcasetype_type.seisSxp:
                case Loadcasetype_type.seisSxm:
                case Loadcasetype_type.seisSyp:
                case Loadcasetype_type.seisSym:
                case Loadcasetype_type.prestressing:
                case Loadcasetype_type.fire:
                case Loadcasetype_type.deviation:
                case Loadcasetype_type.notional:
                case Loadcasetype_type.pile:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Maps the five source duration classes one to one by name, e.g. Shortterm gives
        /// ShortTerm; any other value falls back to Permanent.
        /// </summary>
        private DurationClass GetDurationClass(Loadcasedurationtype loadCaseDurationType)
        {
            switch (loadCaseDurationType)
            {
                case Loadcasedurationtype.Permanent:
                    return DurationClass.Permanent;
                case Loadcasedurationtype.Longterm:
                    return DurationClass.LongTerm;
                case Loadcasedurationtype.Mediumterm:
                    return DurationClass.MediumTerm;
                case Loadcasedurationtype.Instantaneous:
                    return DurationClass.Instantaneous;
                case Loadcasedurationtype.Shortterm:
                    return DurationClass.ShortTerm;
                default:
                    return DurationClass.Permanent;
            }
        }
    }
}
