/*
 * Turns a set of elements into a flat layout for export and keeps the results in fields that the
 * getters return. GetPlaneRotated must run first, because until then every getter except
 * GetDeadLoadLineLoads returns null. If no slab lies on a vertical plane, slabs, trusses and
 * fictitious shells come back as deep copies with no layout. Otherwise each ordered plane goes
 * through FullPlane, which lays its slabs, trusses and shells in a strip at the current y offset
 * and then raises y by 5, so planes sit side by side.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class ElementStruXMLExport : IElementStruXMLExport
    {
        private readonly IGridLineExport gridLineExport;
        private readonly ITrussExport trussExport;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        private IList<IElementDefinition<ISlabMark>> originalWalls;
        private List<IElementDefinition<ISlabMark>> newElements;
        /// <summary>
        /// Offset of the strip for the next plane. It is reset to 0 on each vertical run and grows
        /// by 5 for each plane that holds at least one slab.
        /// </summary>
        private double y;
        /// <summary>
        /// Fixed unit rotation given to every laid-out slab and fictitious shell: 0.5 + 0.5 = 1, so
        /// the quaternion needs no normalising.
        /// </summary>
        private readonly Quaternion quaternion = new Quaternion(1 / Math.Sqrt(2), 1 / Math.Sqrt(2), 0, 0);
        private List<IElementDefinition<IBarMark>> trusses;
        private List<IElementDefinition<IBarMark>> newTrusses;
        private List<IElementDefinition<IFictitiousShellMark>> fictitiousShells;
        private List<IElementDefinition<IFictitiousShellMark>> newFictitiousShells;
        private List<IElementDefinition<IPanelMark>> panels;
        private List<IElementDefinition<ICoverMark>> allOriginalElements;

        public ElementStruXMLExport(IGridLineExport gridLineExport, ITrussExport trussExport,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.gridLineExport = gridLineExport;
            this.trussExport = trussExport;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Gathers the slabs, fictitious shells and panels for the given ids and fills the fields
        /// that the getters read. Panels are deep-copied here and are never laid out.
        /// </summary>
        public void GetPlaneRotated(IEnumerable<Guid> elementGuids)
        {
            var guids = elementGuids.ToList();
            var originalElements = elementJoinedMarkService.GetSlabElements(guids).ToList();
            fictitiousShells = elementJoinedMarkService.GetFictitiousShellElements(guids).ToList();
            panels = elementJoinedMarkService.GetPanelElements(guids)
                .Select(x => x.DeepCopy()).ToList();

            allOriginalElements = new List<IElementDefinition<ICoverMark>>();
            allOriginalElements.AddRange(originalElements);
            allOriginalElements.AddRange(fictitiousShells);
            // The panel copies are the ones added here, so GetOriginalElements and GetPanels share
            // the same panel instances.
            allOriginalElements.AddRange(panels);

            // An empty slab list also takes this branch, because All returns true on an empty
            // sequence, so every result comes back empty.
            if (originalElements.All(x => !x.GetPlane().IsVerticalPlane()))
            {
                newTrusses = trussExport.TrussesToExport(originalElements.Select(x => x.Element.Guid));
                newFictitiousShells = fictitiousShells.Select(x => x.DeepCopy()).ToList();
                newElements = originalElements.Select(x => x.DeepCopy()).ToList();
                return;
            }

            // FullPlane searches originalWalls; trusses and the strip offset are set up only for
            // this vertical branch.
            originalWalls = originalElements;
            newElements = new List<IElementDefinition<ISlabMark>>();
            newTrusses = new List<IElementDefinition<IBarMark>>();
            newFictitiousShells = new List<IElementDefinition<IFictitiousShellMark>>();

            y = 0;
            trusses = trussExport.TrussesToExport(originalElements.Select(x => x.Element.Guid));

            var orderedPlanes = gridLineExport.OriginalPlanesOrdered(originalElements);
            foreach (var plane in orderedPlanes) FullPlane(plane);

            // Sorts slabs by the integer after the last dot in their name, so "W.10" comes after
            // "W.2". A name whose last part is not an integer makes int.Parse throw.
            newElements = newElements.OrderBy(elementDefinition =>
                    int.Parse(elementDefinition.Element.Name.Split('.').Last()))
                .ToList();
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabs() => newElements;

        public IEnumerable<IElementDefinition<IBarMark>> GetTrusses() => newTrusses;

        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells() => newFictitiousShells;

        public IEnumerable<IElementDefinition<IPanelMark>> GetPanels() => panels;

        /// <summary>
        /// Always returns a new empty list, on either branch.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetDeadLoadLineLoads()
        {
            return new List<ILineLoad3D>();
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetOriginalElements()
        {
            return allOriginalElements;
        }


        private void FullPlane(Plane plane)
        {
            // An empty plane returns before y is raised, so it leaves no gap between strips.
            var found = originalWalls.Where(x => x.IsOnPlane(plane, 4)).ToList();
            if (!found.Any()) return;

            var newElementInPlane = new List<IElementDefinition<IElementMark>>();
            foreach (var wall in found)
            {
                var newElement = wall.DeepCopy();
                var wallPlacement = wall.Element.GetPlacement2D();
                newElement.Element.Quaternion = quaternion;
                // The slab's 2D placement (X, Y) becomes X and Z, and the strip offset fills Y.
                newElement.Element.Placement = new Point3D(wallPlacement.X, y, wallPlacement.Y);
                newElement.RecalculateBoundingBoxes();
                newElementInPlane.Add((IElementDefinition<IElementMark>)newElement);
                newElements.Add(newElement);
            }

            // newElements.Last() is the final slab added just above, so this finds its source wall
            // for this plane.
            var lastOriginalWall = originalWalls.First(x => x.Element.Guid == newElements.Last().Element.Guid);
            // Only slabs are measured, because trusses and shells are added later. For slabs at X
            // 2.0 and 7.5, zero is 2.0.
            var zero = newElementInPlane.Min(elementDefinition => elementDefinition.Element.Placement.X);

            foreach (var truss in trusses.Where(x => x.IsOnPlane(plane, 4)))
            {
                var element = truss.DeepCopy();
                // Undoes the wall's own rotation, then applies the laid-out one, so each truss
                // keeps its pose relative to its wall.
                element.Rotate(lastOriginalWall.Element.Quaternion.DeepCopy().Inverse())
                    .Rotate(newElements.Last().Element.Quaternion.DeepCopy());
                // Subtracting Y − y sets Y to y. For Y 3 and y 10 it subtracts −7, so Y becomes
                // 10.
                element.Element.Placement.Subtract(0, element.Element.Placement.Y - y, 0);
                newElementInPlane.Add((IElementDefinition<IElementMark>)element);
                newTrusses.Add(element);
            }

            foreach (var element in fictitiousShells.Where(x => x.IsOnPlane(plane, 4)))
            {
                var newElement = element.DeepCopy();
                newElement.Element.Quaternion = quaternion;
                var placement = element.Element.GetPlacement2D();
                newElement.Element.Placement =
                    new Point3D(placement.X, y, placement.Y);
                newElementInPlane.Add((IElementDefinition<IElementMark>)newElement);
                newFictitiousShells.Add(newElement);
            }

            // Shifts slabs, trusses and shells alike, so the leftmost slab starts at X 0. With
            // zero 2.0, the slabs at 2.0 and 7.5 move to 0 and 5.5.
            foreach (var element in newElementInPlane)
            {
                element.Element.Placement.Subtract(zero, 0, 0);
            }

            y += 5;
        }
    }
    
}
