/*
 * Lays out cover elements for export by making deep copies, giving each the same fixed orientation
 * and placing them side by side in rows. GetPlaneRotated must run first. It fetches the elements
 * with cover geometry removed, walks the ordered grid planes, and for each plane groups its
 * not-yet-placed elements by storey, orders them along the plane's ground line and positions the
 * copies in ProcessStorey. The fields allElements, processedGuids and y carry state across planes,
 * and the getters return the lists built by the most recent GetPlaneRotated call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using log4net;

namespace PREFAB.StruXML.ExportFormat.SingleElement
{
    public class DispersedElementStruXMLExport : IElementStruXMLExport
    {
        private readonly IStoreyExport storeyExport;
        private readonly IGridLineExport gridLineExport;
        private readonly CoverGeometryProcessor coverGeometryProcessor;
        private List<IElementDefinition<ICoverMark>> allElements;
        private List<IElementDefinition<ICoverMark>> originalElements;

        private List<IElementDefinition<ISlabMark>> newSlabs;
        private List<IElementDefinition<IFictitiousShellMark>> newFictitiousShells;
        private List<IElementDefinition<IPanelMark>> newPanels;
        /// <summary>
        /// Guids already placed under an earlier plane, so an element lying on several planes is
        /// copied only once.
        /// </summary>
        private HashSet<Guid> processedGuids;
        static readonly Plane HorizontalPlane = Plane.NewPlane().PointOnPlane(0,0,0).NormalVector(0, 0, 1);
        private List<ILineLoad3D> deadLoadLineLoads;
        /// <summary>
        /// Row offset for the current plane; it grows by 5 after each plane that places at least
        /// one element.
        /// </summary>
        private double y;
        /// <summary>
        /// Fixed rotation given to every placed copy, replacing the element's own rotation.
        /// </summary>
        private readonly Quaternion quaternion = new Quaternion(1 / Math.Sqrt(2), 1 / Math.Sqrt(2), 0, 0);
        
        public DispersedElementStruXMLExport(IStoreyExport storeyExport, IGridLineExport gridLineExport, CoverGeometryProcessor coverGeometryProcessor)
        {
            this.storeyExport = storeyExport;
            this.gridLineExport = gridLineExport;
            this.coverGeometryProcessor = coverGeometryProcessor;
        }
        
        public void GetPlaneRotated(IEnumerable<Guid> elementGuids)
        {
            var guidsList = elementGuids.ToList();
            
            // Fills originalElements and deadLoadLineLoads as out values, so those getters have
            // data only after this call.
            allElements = coverGeometryProcessor.GetElementsWithoutCoverGeometry(guidsList, out originalElements, out deadLoadLineLoads);

            newSlabs = new List<IElementDefinition<ISlabMark>>();
            newFictitiousShells = new List<IElementDefinition<IFictitiousShellMark>>();
            newPanels = new List<IElementDefinition<IPanelMark>>();
            processedGuids = new HashSet<Guid>();
            
            y = 0;
            
            var planes = gridLineExport.OriginalPlanesOrdered(allElements);
            // When there are no grid planes, elements are passed through unmoved and uncopied.
            // Otherwise only elements found on some plane are added.
            if (planes.Any())
            {
                foreach (var plane in planes)
                {
                    ProcessPlane(plane);
                }
            }
            else
            {
                foreach (var e in allElements)
                {
                    if (e is IElementDefinition<IPanelMark> p)
                    {
                        newPanels.Add(p);
                    }
                    else if (e is IElementDefinition<ISlabMark> sl)
                    {
                        newSlabs.Add(sl);
                    }
                    else if (e is IElementDefinition<IFictitiousShellMark> fs)
                    {
                        newFictitiousShells.Add(fs);
                    }
                }
            }
            
            // Sorts by the integer after the last dot in the name, so "S.10" follows "S.9".
            // int.Parse throws if that suffix is not an integer.
            newSlabs = newSlabs.OrderBy(e => int.Parse(e.Element.Name.Split('.').Last())).ToList();
            newFictitiousShells = newFictitiousShells.OrderBy(e => int.Parse(e.Element.Name.Split('.').Last()))
                .ToList();
            newPanels = newPanels.OrderBy(e => int.Parse(e.Element.Name.Split('.').Last())).ToList();
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabs()
        {
            return newSlabs;
        }

        /// <summary>
        /// Always a new empty list; this layout yields no bar elements.
        /// </summary>
        public IEnumerable<IElementDefinition<IBarMark>> GetTrusses()
        {
            return new List<IElementDefinition<IBarMark>>();
        }

        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells()
        {
            return newFictitiousShells;
        }

        public IEnumerable<IElementDefinition<IPanelMark>> GetPanels()
        {
            return newPanels;
        }
        
        public IEnumerable<ILineLoad3D> GetDeadLoadLineLoads()
        {
            return deadLoadLineLoads;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetOriginalElements()
        {
            return originalElements;
        }

        private void ProcessPlane(Plane plane)
        {
            // Uses a tolerance of 5 for the on-plane test and skips elements already placed under
            // an earlier plane.
            var currentDownElements = allElements
                .Where(x =>
                    x.IsOnPlane(plane, 5) &&
                    !processedGuids.Contains(x.Element.Guid))
                .ToList();
            // Returning here leaves y unchanged, so empty planes leave no gap between rows.
            if (!currentDownElements.Any())
                return;

            // The plane's trace on the horizontal plane through the origin, used as the axis for
            // ordering elements.
            var line2D = plane
                .GetLineIntersectingPlanes(HorizontalPlane)
                .GetLine2D();

            var storeys = storeyExport.GetStoreys(currentDownElements);

            foreach (var storey in storeys)
            {
                ProcessStorey(storey, line2D, currentDownElements);
            }

            y += 5;
        }

        private void ProcessStorey(IStorey storey, Line2D line2D, List<IElementDefinition<ICoverMark>> elementsOnPlane)
        {
            // ToDictionary throws if two elements share a Guid.
            var elements = elementsOnPlane
                .Where(e => e.Element.Storey == storey.Guid)
                .ToDictionary(e => e.Element.Guid, e => e);
            // Elements are placed from the largest projection parameter along the line to the
            // smallest.
            var guids = ElementLineOrder(elements.Values, line2D).OrderByDescending(pair => pair.Value).Select(pair => pair.Key);
            
            var actualWidth = 0d;

            foreach (var guid in guids)
            {
                // Works on a copy so the elements in allElements keep their geometry and
                // placement.
                var elementDefinition = elements[guid].DeepCopy();

                var inverse = elementDefinition.Element.Quaternion.DeepCopy().Inverse();
                var box = elementDefinition.GetBoundingBox3D();

                // Each box corner is made relative to the placement, undone from the element's own
                // rotation, then turned by the fixed rotation, so newBox has the size of the
                // element in its new orientation.
                var p1 = box.MinimumPoint.DeepCopy().Subtract(elementDefinition.Element.Placement).Rotate(inverse).Rotate(quaternion);
                var p2 = box.MaximumPoint.DeepCopy().Subtract(elementDefinition.Element.Placement).Rotate(inverse).Rotate(quaternion);

                var newBox = new BoundingBox3D(p1, p2);
                
                elementDefinition.Element.Quaternion = quaternion;
                // X is the running width in this storey, Y is the plane's row, and Z is 1.5 plus
                // the rotated height below the storey height.
                elementDefinition.Element.Placement = new Point3D(actualWidth, y, storey.Height - 1.5- newBox.Size.Z);
                elementDefinition.RecalculateBoundingBoxes();

                if (elementDefinition is IElementDefinition<IPanelMark> p)
                {
                    newPanels.Add(p);
                }
                else if (elementDefinition is IElementDefinition<ISlabMark> s)
                {
                    newSlabs.Add(s);
                }
                else if (elementDefinition is IElementDefinition<IFictitiousShellMark> f)
                {
                    newFictitiousShells.Add(f);
                }

                processedGuids.Add(elementDefinition.Element.Guid);

                // Leaves a gap of 3 after each copy. For example, sizes X 4 and Y 2 starting at 0
                // put the next copy at 7.
                actualWidth += 3 + Math.Max(newBox.Size.X, newBox.Size.Y);
            }
        }

        /// <summary>
        /// Maps each Guid to the parameter of the point on the line nearest to the 2D projection of
        /// its bounding-box minimum corner. Add throws on duplicate Guids.
        /// </summary>
        private static IDictionary<Guid, double> ElementLineOrder(IEnumerable<IElementDefinition<ICoverMark>> elements, Line2D line)
        {
            var elementOrder = new Dictionary<Guid, double>();
            foreach (var element in elements)
            {
                var point = new Point2D(element.GetBoundingBox3D().MinimumPoint);
                elementOrder.Add(element.Element.Guid, line.GetLambdaToNearestPoint(point));
            }
            return elementOrder;
        }
    }
}
