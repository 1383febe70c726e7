/*
 * Draws the bars of the selected building onto the current PDF canvas in two passes. Bars lying in
 * the selected plane are drawn as filled contours, and bars crossing the plane are drawn as their
 * cross-section placed at the crossing point. CreateBars is the entry point: it fetches the canvas
 * and stores the name-display flag in fields that every other method reads, so the private methods
 * only work once it has started. Each real bar's shapes share a group named after the element, and
 * one tooltip from PdfBarInformation is attached to that group. Fictitious bars get a single pink
 * shape with the mark name as its tooltip, and AddTag places the optional name labels on a
 * combined layer.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Shape;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Common;
using FluentPDF.File;
using PREFAB.Print.Drawing.Elevation;
using Domain.Models.Dimension.Mark;
using Domain.Services.Bar;
using FluentPDF.Enum;
using WelveTia.Print.Element;
using WelveTia.Print.Drawing.Object;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.SectionMaterial;

namespace PREFAB.Print.Drawing.Object
{
    public class PdfCanvasBars
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IBarService barService;
        /// <summary>
        /// Not readonly because each CreateBars call replaces it with the canvas continued from the
        /// PDF builder, and every drawing method writes into it.
        /// </summary>
        private ICanvasBuilderFacade canvas;
        private readonly PdfBarInformation pdfBarInformation;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;
        private readonly ElevationLayeringService elevationLayeringService;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        /// <summary>
        /// Set from the building's current loads at the start of each CreateBars call.
        /// </summary>
        protected ILoadCombination LoadCombination;
        /// <summary>
        /// Copy of the elementNameIsShown argument from the latest CreateBars call; AddTag reads it
        /// to decide whether labels are drawn.
        /// </summary>
        private bool addElementToCanvas;

        public PdfCanvasBars(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IBarService barService, PdfBarInformation pdfBarInformation, IUnitOfWork unitOfWork, PdfCanvasGeometry pdfCanvasGeometry, ElevationLayeringService elevationLayeringService)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.barService = barService;
            this.pdfBarInformation = pdfBarInformation;
            this.unitOfWork = unitOfWork;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
            this.elevationLayeringService = elevationLayeringService;
        }

        /// <summary>
        /// Bars on the plane are drawn first and bars crossing it second, both into the same
        /// continued canvas, which is returned to the caller. With both flags false, no bars are
        /// added.
        /// </summary>
        public ICanvasBuilderFacade CreateBars(bool drawBarsOnPlane, bool drawBarsIntersectingPlane, bool elementNameIsShown)
        {
            canvas = pdfBuilder.ContinueCanvas();
            // The plane's rotation is read once here and passed down, so every on-plane bar and
            // fictitious bar is projected with the same orientation.
            Quaternion planeQuaternion = buildingSelector.Location.Get.Quaternion();
            LoadCombination = buildingSelector.Loads.Get.LoadCombination();
            addElementToCanvas = elementNameIsShown;
            if (drawBarsOnPlane)
            {
                foreach (var bar in buildingSelector.Bars().GetBarsOnPlaneExcludingAnchorages())
                {
                    CreateBarOnPlane(bar, planeQuaternion);
                }
                foreach (var fictitiousBar in buildingSelector.Bars().GetAllFictitiousBars())
                {
                    CreateFictitiousBarOnPlane(fictitiousBar, planeQuaternion);
                }
            }

            PrintIntersectingBars(drawBarsIntersectingPlane, elementNameIsShown);

            return canvas;
        }

        /// <summary>
        /// Unlike the on-plane pass, the plane quaternion is read again for each real bar.
        /// Fictitious bars receive only the 2D crossing point because their section is not rotated
        /// here.
        /// </summary>
        private void PrintIntersectingBars(bool drawBarsIntersectingPlane, bool elementNameIsShown)
        {
            if (drawBarsIntersectingPlane)
            {
                foreach (var bar in buildingSelector.Bars().GetBarsIntersectingSetPlane())
                {
                    CreateIntersectingBar(bar, buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(bar), buildingSelector.Location.Get.Quaternion());
                }
                foreach (var fictitiousBar in buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane())
                {
                    CreateIntersectingFictitiousBar(fictitiousBar, buildingSelector.Bars().GetBar2DIntersectingPointOnPlane(fictitiousBar));
                }
            }
        }

        private void CreateBarOnPlane(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion)
        {

            string barsLayer = elementTypesLanguage.Beams.UppercaseFirst();
            // Makes sure only one name tag is placed per bar, even when several visible contours
            // are returned for it.
            var firstBarContour = false;
            foreach (var contour in barService.GetVisibleBarContours(bar, planeQuaternion).ToList())
            {
                Color contourColor = unitOfWork.MaterialRepository.Get(contour.material).MaterialType.Color();
                var path = canvas.AddShape();
                IContour contourData = contour.GetContour();
                pdfCanvasGeometry.CreateContour(path, contourData, false);
                // Every contour joins a group named after the element, so the single tooltip added
                // after the loop covers all of them.
                path.SetGroupName(bar.Element.Name);
                if (!firstBarContour)
                {
                    // The tag point is the midpoint between the start of the first edge and the
                    // end of the third edge. For the edges (0,0)->(4,0)->(4,2)->(0,2) this gives
                    // ((0,0)+(0,2))*0.5 = (0,1). The contour needs at least three edges, or the
                    // index throws.
                    Point2D tagLocation = contourData.Edges.First().GetStartPoint2D().DeepCopy().Add(contourData.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
                    AddTag(bar.Element.Name, tagLocation, barsLayer);
                    firstBarContour = true;
                }
                // Each shape is filled with its material colour and given a thin black outline,
                // and all bars are drawn at the depth set by the layering service.
                path.Set().Fill(contourColor).Stroke(FluentPDF.Enum.Color.Black).LineWidth(0.01).AddToLayer(barsLayer)
                    .SetZIndex(elevationLayeringService.BarsZIndex).Build();
            }
            // The tooltip is built from the load combination fetched at this point, and it is
            // attached once to the whole group rather than to each contour.
            canvas.GetGroup(bar.Element.Name).Action.ToolTip().Add(pdfBarInformation.ToolTip(bar, buildingSelector.Loads.Get.LoadCombination())).Build();
        }

        private void CreateFictitiousBarOnPlane(IElementDefinition<IFictitiousBarMark> fictitiousBar, Quaternion planeQuaternion)
        {
            // A fictitious bar is drawn as one contour, with no material lookup and no group. Its
            // tag point uses the same midpoint rule as CreateBarOnPlane.
            IContour fictitiousBarContour = barService.GetFictitiousBarContour(fictitiousBar, planeQuaternion);
            var path = canvas.AddShape();
            string barsLayer = elementTypesLanguage.Beams.UppercaseFirst();
            Point2D tagLocation = fictitiousBarContour.Edges.First().GetStartPoint2D().DeepCopy().Add(fictitiousBarContour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
            AddTag(fictitiousBar.Element.Name, tagLocation, barsLayer);
            pdfCanvasGeometry.CreateContour(path, fictitiousBarContour, false);
            // The tooltip here is only the mark name, not the PdfBarInformation summary used for
            // real bars.
            path.Action.ToolTip(fictitiousBar.Mark.Name, Fonts.Regular).Set().Fill(FluentPDF.Enum.Color.Pink).LineWidth(0.01).AddToLayer(barsLayer).SetZIndex(elevationLayeringService.BarsZIndex)
                .Build();
        }
    
        private void CreateIntersectingBar(IElementDefinition<IBarMark> bar, Point2D intersectionPoint2D, Quaternion quaternion)
        {
            // Cross-section layers are taken only from the start section, and each section
            // material produces one shape drawn in its own material colour.
            IEnumerable<ISectionMaterial> sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.Mark.StartSection);
            string barsLayer = elementTypesLanguage.IntersectingBars.UppercaseFirst();
            bool nameAdded = false;
            foreach (ISectionMaterial sectionMaterial in sectionMaterials)
            {
                ISection section = unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid);
                Color contourColor = unitOfWork.MaterialRepository.Get(sectionMaterial.MaterialGuid).MaterialType.Color();
                // The section is rotated using the first physical alignment and the element's
                // rotation into the view plane; the result is then moved onto the 2D crossing
                // point.
                var geometryOperationResult = barService.GetRotatedBarIntersectingPlaneSection(section.Guid, bar.Mark.PhysicalAlignment.First(), bar.Element.Quaternion, quaternion);
                var path = canvas.AddShape();
                pdfCanvasGeometry.Geometry(path, geometryOperationResult.Geometry.Add(intersectionPoint2D), contourColor);
                path.SetGroupName(bar.Element.Name);
                path.Set().AddToLayer(barsLayer).SetZIndex(elevationLayeringService.BarsZIndex).Build();
                if (!nameAdded)
                {
                    // Tag sits at the maximum X and minimum Y of the section geometry. That corner
                    // is read after Add has moved the geometry to the intersection point.
                    var tagPointLocation = new Point2D(geometryOperationResult.Geometry.GetMaximumSizesXY().X, geometryOperationResult.Geometry.GetMinimumSizesXY().Y);
                    AddTag(bar.Element.Name, tagPointLocation, barsLayer);
                    nameAdded = true;
                }
            }
            canvas.GetGroup(bar.Element.Name).Action.ToolTip().Add(pdfBarInformation.ToolTip(bar, buildingSelector.Loads.Get.LoadCombination())).Build();

        }

        private void CreateIntersectingFictitiousBar(IElementDefinition<IFictitiousBarMark> fictitiousBar, Point2D intersectionPoint2D)
        {
            // The section is built from the mark's own properties rather than looked up in the
            // section repository.
            ISection fictitiousBarSection = fictitiousBar.Mark.ConvertPropertiesToSection();
            var path = canvas.AddShape();
            string barsLayer = elementTypesLanguage.IntersectingBars.UppercaseFirst();
            pdfCanvasGeometry.Geometry(path, fictitiousBarSection.Geometry.Add(intersectionPoint2D), FluentPDF.Enum.Color.Gray);
            Point2D tagLocation = fictitiousBarSection.Geometry.GetRightBottomCorner();
            AddTag(fictitiousBar.Element.Name, tagLocation, barsLayer);
            path.Action.ToolTip(fictitiousBar.Mark.Name, Fonts.Regular).Set().Fill(FluentPDF.Enum.Color.Pink).AddToLayer(elementTypesLanguage.IntersectingBars.UppercaseFirst()).SetZIndex(elevationLayeringService.BarsZIndex).Build();
        }

        /// <summary>
        /// Does nothing when names are hidden. Otherwise the text is placed on a membership named
        /// "Tags" plus the layer name, which combines the shared Tags layer with the bar layer
        /// using AllOn, so the label shows only while both layers are switched on.
        /// </summary>
        private void AddTag(string barName, Point2D insertionPoint, string layerName)
        {
            if (!addElementToCanvas) return;
            var layerMembershipName = "Tags" + layerName;
            canvas.Layer.AddLayerMembership().Name(layerMembershipName).AllOn().AddLayer("Tags").AddLayer(layerName).Build();
            // Labels use size 8 text and the bars' z-index, so they sit at the same depth as the
            // shapes they name.
            canvas.AddText().InsertionPoint(insertionPoint.X, insertionPoint.Y).Append(barName).TextStyle.Size(8).Return().AddToLayer(layerMembershipName).SetZIndex(elevationLayeringService.BarsZIndex).Build();
        }
    }
}
