/*
 * Gathers the elements of one export. GetPlaneRotated must run first: it fills the lists that the
 * getters only return, and before it runs they return null. Slabs are fetched first because the
 * truss query is keyed by slab guids. Fictitious shells, slabs and panels are deep copied, and
 * together they form the cover list returned by GetOriginalElements. A repeat call replaces every
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.Custom
{
    public class ElementStruXMLExport : IElementStruXMLExport
    {
        private readonly ITrussExport trussExport;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Null until GetPlaneRotated runs. Trusses are stored as the export service returns them,
        /// not deep copied.
        /// </summary>
        private List<IElementDefinition<IBarMark>> trusses;
        private List<IElementDefinition<IFictitiousShellMark>> fictitiousShells;
        private List<IElementDefinition<ISlabMark>> slabs;
        private List<IElementDefinition<IPanelMark>> panels;
        private List<IElementDefinition<ICoverMark>> allOriginalElements;

        public ElementStruXMLExport(ITrussExport trussExport, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.trussExport = trussExport;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void GetPlaneRotated(IEnumerable<Guid> elementGuids)
        {
            // Materialized once because the same guids feed three service queries. Trusses are
            // chosen from the selected slabs' guids, not from elementGuids directly.
            var guidsList = elementGuids.ToList();

            // Get Slabs
            var slabElements = elementJoinedMarkService.GetSlabElements(guidsList).ToList();

            // Get Trusses
            trusses = trussExport.TrussesToExport(slabElements.Select(x => x.Element.Guid));

            // Get fictitious shells
            fictitiousShells = elementJoinedMarkService.GetFictitiousShellElements(guidsList).Select(x => x.DeepCopy()).ToList();

            // Get Slabs
            slabs = slabElements.Select(x => x.DeepCopy()).ToList();

            // Get panels
            panels = elementJoinedMarkService.GetPanelElements(guidsList).Select(x => x.DeepCopy()).ToList();

            // Get included covers
            allOriginalElements = new List<IElementDefinition<ICoverMark>>();
            // The cover list holds the deep copies in this order: slabs, fictitious shells,
            // panels. Trusses are not part of it.
            allOriginalElements.AddRange(slabs);
            allOriginalElements.AddRange(fictitiousShells);
            allOriginalElements.AddRange(panels);
        }

        /// <summary>
        /// Each getter hands out the stored list itself, so a caller that casts and edits it
        /// changes what later callers see.
        /// </summary>
        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabs()
        {
            return slabs;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetTrusses()
        {
            return trusses;
        }

        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells()
        {
            return fictitiousShells;
        }

        public IEnumerable<IElementDefinition<IPanelMark>> GetPanels()
        {
            return panels;
        }

        public IEnumerable<ILineLoad3D> GetDeadLoadLineLoads()
        {
            // Returns a new empty list on every call, so callers always get no dead-load line
            // loads.
            return new List<ILineLoad3D>();
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetOriginalElements()
        {
            return allOriginalElements;
        }
    }
}
