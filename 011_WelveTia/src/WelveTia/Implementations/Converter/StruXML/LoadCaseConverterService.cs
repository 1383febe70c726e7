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
    /// <summary>
    /// Maps each load case in the design model to a dimensioning load case, keeping its Guid and
    /// name.
    /// </summary>
    public class LoadCaseConverterService : ILoadCaseConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;

        public LoadCaseConverterService(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        /// <summary>
        /// Guid parsing throws on a malformed Guid string, which stops the whole conversion.
        /// </summary>
        public IEnumerable<ILoadCase> Convert()
        {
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
        /// Only Qk, Qk_deck and G keep their own type; every other source type, such as snow or
        /// wind, becomes Qk.
        /// </summary>
        private LoadCaseType GetLoadCaseType(Loadcasetype_type type)
        {
            switch (type)
            {
                case Loadcasetype_type.Qk:
                    return LoadCaseType.Qk;
                case Loadcasetype_type.Qk_deck:
                    return LoadCaseType.Qk_deck;
                case Loadcasetype_type.G:
                    return LoadCaseType.G;
                default:
                    return LoadCaseType.Qk;
            }
        }

        /// <summary>
        /// The result is stored as SelfWeight. Qk, Qk_deck and any type not listed give true; G and
        /// the listed types give false.
        /// </summary>
        private bool ConvertLoadCaseType(Loadcasetype_type type)
        {
            switch (type)
            {
                case Loadcasetype_type.Qk:
                    return true;
                case Loadcasetype_type.Qk_deck:
                    return true;
                case Loadcasetype_type.G:
                case Loadcasetype_type.In_plane_horizontal:
                case Loadcasetype_type.Moving1_right:
                case Loadcasetype_type.Norm_load_wall_pillar:
                case Loadcasetype_type.Norm_load_wall_slabs:
                case Loadcasetype_type.Norm_load_wall_top:
                case Loadcasetype_type.Norm_load_wall_wall:
                case Loadcasetype_type.Psi_0:
                case Loadcasetype_type.Psi_1:
                case Loadcasetype_type.Psi_2:
                case Loadcasetype_type.Seismic:
                case Loadcasetype_type.Snow:
                case Loadcasetype_type.Wind:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// A duration not listed here falls back to PERMANENT.
        /// </summary>
        private DurationClass GetDurationClass(Loadcasedurationtype loadCaseDurationType)
        {
            switch (loadCaseDurationType)
            {
                case Loadcasedurationtype.PERMANENT:
                    return DurationClass.PERMANENT;
                case Loadcasedurationtype.LONG_TERM:
                    return DurationClass.LONG_TERM;
                case Loadcasedurationtype.MEDIUM_TERM:
                    return DurationClass.MEDIUM_TERM;
                case Loadcasedurationtype.INSTANTANEOUS:
                    return DurationClass.INSTANTANEOUS;
                case Loadcasedurationtype.SHORT_TERM:
                    return DurationClass.SHORT_TERM;
                default:
                    return DurationClass.PERMANENT;
            }
        }
    }
}
