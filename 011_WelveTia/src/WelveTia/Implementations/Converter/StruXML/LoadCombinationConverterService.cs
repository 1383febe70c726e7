/*
 * Turns each StruXML load combination into a LoadCombination with a parsed GUID, its name, a
 * running number and a mapped combination type.
 */
using System;
using System.Collections.Generic;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.LoadCombination;
using Domain.File.IO;
using Domain.Models.Dimension.LoadCombination;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML
{
    public class LoadCombinationConverterService : ILoadCombinationConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;

        public LoadCombinationConverterService(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }

        public IEnumerable<ILoadCombination> Convert()
        {
            // Numbers start at 1 and follow the order the database returns, so the third
            // combination read gets Number 3; the count restarts on every Convert call.
            int itteration = 1;

            List<ILoadCombination> loadCombinations = new();
            foreach (Load_combination_type loadCombinationType in this.databaseStruXML.GetLoadCombinations())
            {
                loadCombinations.Add(new LoadCombination
                {
                    Guid = new Guid(loadCombinationType.Guid),
                    Number = itteration,
                    Name = loadCombinationType.Name,
                    LoadCombinationType = this.GetLoadCombinationType(loadCombinationType.Type)
                });
                itteration++;
            }

            // The list is filled eagerly, so callers can enumerate it repeatedly without rereading
            // the database.
            return loadCombinations;
        }

        /// <summary>
        /// ULS_ACC, ULS_EA and ULS_STR all give Ultimate, as does any type not listed, so those
        /// cannot be told apart after conversion; only ULS_FIRE maps to Accident.
        /// </summary>
        private DataStructureDimension.Enums.LoadCombinationType GetLoadCombinationType(Loadcombtype loadCombinationType)
        {
            switch (loadCombinationType)
            {
                case Loadcombtype.ULS_ACC:
                    return DataStructureDimension.Enums.LoadCombinationType.Ultimate;
                case Loadcombtype.ULS_EA:
                    return DataStructureDimension.Enums.LoadCombinationType.Ultimate;
                case Loadcombtype.ULS_EQ:
                    return DataStructureDimension.Enums.LoadCombinationType.AccidentSeismic;
                case Loadcombtype.ULS_FIRE:
                    return DataStructureDimension.Enums.LoadCombinationType.Accident;
                case Loadcombtype.ULS_STR:
                    return DataStructureDimension.Enums.LoadCombinationType.Ultimate;
                case Loadcombtype.SLS_RARE:
                    return DataStructureDimension.Enums.LoadCombinationType.Characteristic;
                case Loadcombtype.SLS_PERMA:
                    return DataStructureDimension.Enums.LoadCombinationType.QuasiPermanent;
                default:
                    return DataStructureDimension.Enums.LoadCombinationType.Ultimate;
            }
        }
    }
}
