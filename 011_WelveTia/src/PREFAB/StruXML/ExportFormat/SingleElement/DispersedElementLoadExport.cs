/*
 * Filters a map of line loads keyed by originating element guid, keeping only the keys listed in
 * elementGuids, each with its load list unchanged.
 */
using Domain.Models.Dimension.Loads.LineLoad;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.StruXML.ExportFormat.SingleElement {
    public class DispersedElementLoadExport : ILoadExport {
        public Dictionary<Guid, List<ILineLoad3D>> LoadsToExport(
            Dictionary<Guid, List<ILineLoad3D>> loadsOriginateKeyDictionary,
            IEnumerable<Guid> elementGuids) {

            // The dictionary gives fast key lookup; a duplicate guid in elementGuids makes
            // ToDictionary throw.
            var guidDictionary = elementGuids.ToDictionary(
                guid => guid,
                guid => guid);
            var result = new Dictionary<Guid, List<ILineLoad3D>>();
            foreach (var guid in loadsOriginateKeyDictionary.Keys) {
                if (guidDictionary.ContainsKey(guid)) {
                    result.Add(guid, loadsOriginateKeyDictionary[guid]);
                }
            }

            return result;
        }
    }
}
