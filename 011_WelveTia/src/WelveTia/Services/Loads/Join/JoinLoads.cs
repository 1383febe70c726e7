/*
 * Produces the merged loads for one load combination. Each method first asks
 * ILoadsInLoadCombinations for the surface, line or point loads that belong to the combination
 * given by loadCombinationGuid, then passes that set to the matching joiner and returns its
 * result. The class keeps no state beyond the four injected services, so its methods can be called
 * in any order.
 */
using System;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Services.Loads;
using System.Collections.Generic;
using Common.FileManagement;
using Domain.Models.Dimension.ElementDefinition;
using JetBrains.Annotations;

namespace WelveTia.Services.Loads.Join
{
    public class JoinLoads : IJoinLoads
    {
        private readonly ILoadsInLoadCombinations loadsInLoadCombinations;

        private readonly JoinSurfaceLoads joinSurfaceLoads;

        private readonly JoinLineLoads joinLineLoads;

        private readonly JoinPointLoads joinPointLoads;
        
        /// <summary>
        /// All four services are stored exactly as passed in, and none is checked for null here.
        /// </summary>
        public JoinLoads(ILoadsInLoadCombinations loadsInLoadCombinations, JoinLineLoads joinLineLoads, JoinPointLoads joinPointLoads, JoinSurfaceLoads joinSurfaceLoads)
        {
            this.loadsInLoadCombinations = loadsInLoadCombinations;
            this.joinLineLoads = joinLineLoads;
            this.joinPointLoads = joinPointLoads;
            this.joinSurfaceLoads = joinSurfaceLoads;
        }
        
        public IEnumerable<ISurfaceLoad3D> SurfaceLoads(IEnumerable<ISurfaceLoad3D> loads, Guid loadCombinationGuid)
        {
            var loadsFromLoadCombination = loadsInLoadCombinations.SurfaceLoads(loads, loadCombinationGuid);
            return joinSurfaceLoads.Join(loadsFromLoadCombination);
        }

        /// <summary>
        /// Filtering to the combination comes before joining, so loads outside the combination are
        /// never merged with loads inside it.
        /// </summary>
        public IEnumerable<ILineLoad3D> LineLoads(IEnumerable<ILineLoad3D> loads, Guid loadCombinationGuid)
        {
            var loadsFromLoadCombination = loadsInLoadCombinations.LineLoads(loads, loadCombinationGuid);
            return joinLineLoads.Join(loadsFromLoadCombination);
        }

        public IEnumerable<IPointLoad> PointLoads(IEnumerable<IPointLoad> loads, Guid loadCombinationGuid)
        {
            var loadsFromLoadCombination = loadsInLoadCombinations.PointLoads(loads, loadCombinationGuid);
            return joinPointLoads.Join(loadsFromLoadCombination);
        }
    }
}
