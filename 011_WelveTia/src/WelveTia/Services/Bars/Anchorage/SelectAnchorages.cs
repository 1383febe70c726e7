/*
 * Finds the rebar truss elements from the joined mark service that report a connection to any of
 * the given shell element GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;

namespace WelveTia.Services.Bars.Anchorage {
    public class SelectAnchorages {
        private readonly IElementJoinedMarkService elementJoinedMarkService;


        public SelectAnchorages(IElementJoinedMarkService elementJoinedMarkService) {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }


        /// <summary>
        /// Returns an empty list for null or empty input. A truss is added once per matching shell,
        /// so one connected to two listed shells appears twice.
        /// </summary>
        public IEnumerable<IAnchorage> GetTrussesInsideShells(IList<Guid> shellElementGuids) {
            List<IAnchorage> anchorages = new List<IAnchorage>();

            if (shellElementGuids == null || !shellElementGuids.Any()) {
                return anchorages;
            }

            foreach (var truss in this.elementJoinedMarkService.GetRebarTrussElements()) {
                foreach (var shellGuid in shellElementGuids) {
                    if (truss.IsConnectedToShell(shellGuid)) {
                        anchorages.Add(truss);
                    }
                }
            }

            return anchorages;
        }

    }
}
