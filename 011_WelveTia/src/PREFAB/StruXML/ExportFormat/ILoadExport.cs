using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;

namespace PREFAB.StruXML.ExportFormat
{
    public interface ILoadExport
    {
        /// <summary>
        ///   Gets the loads that are to be exported.
        /// </summary>
        Dictionary<Guid, List<ILineLoad3D>> LoadsToExport(
          Dictionary<Guid, List<ILineLoad3D>> loadsOriginateKeyDictionary,
          IEnumerable<Guid> elementGuids);
    }
}
