/*
 * Builds plastic-optimization shells, anchorages and trusses, either for the whole model or
 * filtered by guids or by storey. It also derives fake edge connections, keyed by Guid, and fake
 * point supports. Most storey and subset methods also take the full PlasticElements collection, so
 * each built piece can be related to the complete model.
 */
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using WelveTia.Services.Bars.Anchorage;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;
using System;
using System.Collections.Generic;

namespace PREFAB.PlasticOptimization.Services.Builder
{
    public interface IPlasticElementsBuilder
    {
        IList<PlasticShellElement> GetAllShells();

        IList<PlasticShellElement> GetShells(IEnumerable<Guid> elements);

        IList<PlasticAnchorage> GetAllAnchorages();

        IList<PlasticTruss> GetAllTrusses();



        /// <summary>
        ///  Get the T-combinations or X-combinations of shell plastic elements on the storey
        /// </summary>
        IList<PlasticShellElement> GetShells(IStorey storey, PlasticElements allPlasticElements);

        /// <summary>
        /// Unlike the guid-only overload, this one also takes an element id for the shells it
        /// returns.
        /// </summary>
        IList<PlasticShellElement> GetShells(IEnumerable<Guid> shellGuids, int elementId);




        IList<PlasticAnchorage> GetAnchorages(IList<PlasticShellElement> shells, PlasticElements allPlasticElements, AnchorageDictionary anchorageDictionary, List<PlasticAnchorage> calculatedTrusses);
        
        
        
        Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(IList<PlasticShellElement> plasticShellsOnStorey,IStorey storey, PlasticElements allPlasticElements);
        
        /// <summary>
        /// Variant for a single shell of the storey-wide overload above.
        /// </summary>
        Dictionary<Guid, List<EdgeConnectionWithLineIndex>> GetFakeEdgeConnections(PlasticShellElement plasticShell, PlasticElements allPlasticElements);

        List<FakePlasticPointSupport> GetFakePointSupports(IList<IAnchorage> anchoragesOnStorey, IList<PlasticShellElement> shells, IStorey storey, PlasticElements allPlasticElements);
    }
}
