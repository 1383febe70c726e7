using System;
using System.Collections.Generic;
using Domain.Services.Bar.Anchorage;

namespace WelveTia.Services.Bars.Anchorage {
    /// <summary>
    /// Index of trusses by their own guid and by the guids of the shells at either end; both maps
    /// are rebuilt together on every change.
    /// </summary>
    public class AnchorageDictionary {
        /// <summary>
        /// key: <see cref="IAnchorage.Truss"/> Guid
        /// </summary>
        public Dictionary<Guid, IAnchorage> TrussGuids { get; private set; }

        /// <summary>
        /// key: <see cref="IAnchorage.StartConnectedElementGuid"/> or <see cref="IAnchorage.EndConnectedElementGuid"/> Guid of the shell being connected to a truss <see cref="IAnchorage.Truss"/>.
        /// Shell can have multiple entries if multiple trusses are connected to it.
        /// No key will exist if a shell is not connected to any trusses.
        /// </summary>
        public Dictionary<Guid, List<IAnchorage>> ConnectedToShellGuids { get; private set; }


        public AnchorageDictionary(IEnumerable<IAnchorage> anchorages) {
            this.Initialize(anchorages);
        }


        private void Initialize(IEnumerable<IAnchorage> anchorages) {
            this.TrussGuids = new Dictionary<Guid, IAnchorage>();
            this.ConnectedToShellGuids = new Dictionary<Guid, List<IAnchorage>>();

            foreach (IAnchorage anchorage in anchorages) {
                // A truss whose two ends name the same element does not bridge two shells and is
                // left out of both maps.
                if(anchorage.StartConnectedElementGuid == anchorage.EndConnectedElementGuid) { continue; }
                
                // Dictionary.Add throws on a second anchorage with the same truss guid, so each
                // truss must appear once in the input.
                this.TrussGuids.Add(anchorage.Truss.Element.Guid, anchorage);

                // Each anchorage is listed under both its start and end shell, so one truss is
                // found from either side.
                if (ConnectedToShellGuids.ContainsKey(anchorage.StartConnectedElementGuid)) {
                    this.ConnectedToShellGuids[anchorage.StartConnectedElementGuid].Add(anchorage);
                } else {
                    this.ConnectedToShellGuids.Add(anchorage.StartConnectedElementGuid, new List<IAnchorage>{ anchorage });
                }

                if (ConnectedToShellGuids.ContainsKey(anchorage.EndConnectedElementGuid)) {
                    this.ConnectedToShellGuids[anchorage.EndConnectedElementGuid].Add(anchorage);
                } else {
                    this.ConnectedToShellGuids.Add(anchorage.EndConnectedElementGuid, new List<IAnchorage>{ anchorage });
                }

            }

            // Ends with no connected shell carry Guid.Empty; their bucket is dropped so no lookup
            // by Guid.Empty returns loose trusses.
            if (this.ConnectedToShellGuids.ContainsKey(Guid.Empty)) {
                this.ConnectedToShellGuids.Remove(Guid.Empty);
            }
        }


        /// <summary>
        /// Get the anchorages that are connected to a shell
        /// </summary>
        /// <param name="shellGuid">Shell that is connected to a truss or multiple trusses</param>
        /// <returns>Returns the trusses connected to the shell.</returns>
        public IEnumerable<IAnchorage> GetConnectedToShell(Guid shellGuid) {
            // The set collapses trusses listed twice, for example one whose start and end both
            // point at this shell.
            HashSet<Guid> trusses = new HashSet<Guid>();

            if (!ConnectedToShellGuids.TryGetValue(shellGuid, out List<IAnchorage> anchorages)) {
                // An unknown or unconnected shell yields an empty list, never null.
                return new List<IAnchorage>();
            }

            foreach (var anchorage in anchorages) {
                trusses.Add(anchorage.Truss.Element.Guid);
            }

            return GetAnchorages(trusses);
        }


        /// <summary>
        /// Get the anchorages that are connected to shells
        /// </summary>
        /// <param name="shellGuids">Shells that are connected to a truss or multiple trusses</param>
        /// <returns>Returns the trusses connected to the shells.</returns>
        public IEnumerable<IAnchorage> GetConnectedToShells(IEnumerable<Guid> shellGuids) {
            // Shared across all shells, so a truss joining two of the requested shells is returned
            // once, not once per shell.
            HashSet<Guid> trusses = new HashSet<Guid>();

            foreach (var shellGuid in shellGuids) {
                if (!ConnectedToShellGuids.TryGetValue(shellGuid, out List<IAnchorage> anchorages)) {
                    continue;   
                }
                
                foreach (var anchorage in anchorages) {
                    trusses.Add(anchorage.Truss.Element.Guid);
                }
            }

            return GetAnchorages(trusses);
        }


        /// <summary>
        /// Returns null rather than throwing when the guid is not a known truss.
        /// </summary>
        public IAnchorage GetAnchorage(Guid anchorageGuid) {
            if (TrussGuids.ContainsKey(anchorageGuid)) {
                return TrussGuids[anchorageGuid];
            }

            return null;
        }


        /// <summary>
        /// Unknown guids are skipped silently; output follows the order of the input guids.
        /// </summary>
        public IEnumerable<IAnchorage> GetAnchorages(IEnumerable<Guid> anchorageGuids) {
            List<IAnchorage> anchorages = new List<IAnchorage>();

            foreach (var guid in anchorageGuids) {
                if (TrussGuids.ContainsKey(guid)) {
                    anchorages.Add(TrussGuids[guid]);
                }
            }

            return anchorages;
        }


        /// <summary>
        /// Removes by truss guid, then rebuilds both maps from the surviving anchorages so the
        /// shell index never keeps a removed truss.
        /// </summary>
        public void RemoveAnchorages(IEnumerable<Guid> anchorageGuids) {
            foreach (var guid in anchorageGuids) {
                if (this.TrussGuids.ContainsKey(guid)) {
                    this.TrussGuids.Remove(guid);
                }
            }

            this.Initialize(this.TrussGuids.Values);
        }

    }
}
