/*
 * Draws beams, columns and fictitious bars whose local left vector does not point straight up onto
 * the current PDF canvas of a storey plan. Create stores the canvas and the isolation flag.
 * Through AddLayer, it also sets up the roof layer memberships when there is anything to draw. It
 * then hands each bar to AddBarToCanvas or AddFictiousBarToCanvas. Those methods read the shared
 * layerName, Canvas and IsolateStabilizingElements fields, so they rely on Create having run
 * first. Every shape goes to a layer named from layerName, and its name tag goes to the same name
 * prefixed with T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Services.Bar;
using Domain.Services.Selector;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Style;
using PREFAB.Print.Drawing.Storey;
using Domain.DataTransferObject.Enums;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Reference;
using WelveTia.Print.StoreyFloorPlan;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Print.Element;
using WelveTia.Print.Drawing.Object;

namespace WelveTia.Print.Drawing.Storey
{
    public class PdfCanvasBeams
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IBarService barService;
        private readonly PdfBarInformation pdfBarInformation;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;
        /// <summary>
        /// Orientation built from the global X and Y axes; it is passed to both contour queries of
        /// the bar service as the drawing plane.
        /// </summary>
        private readonly Quaternion planeQuaternion = new Quaternion(new Point3D(1, 0, 0), new Point3D(0, 1, 0));
        /// <summary>
        /// Set only in AddLayer. Both drawing methods build their layer names from it, so it stays
        /// null until Create has found at least one bar to draw.
        /// </summary>
        private string layerName;

        protected ICanvasBuilderFacade Canvas;
        protected PdfCanvasDimensionLines PdfCanvasDimensionLines;
        protected bool IsolateStabilizingElements;

        public PdfCanvasBeams(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IBarService barService, PdfBarInformation pdfBarInformation, IUnitOfWork unitOfWork, PdfCanvasGeometry pdfCanvasGeometry)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.barService = barService;
            this.pdfBarInformation = pdfBarInformation;
            this.unitOfWork = unitOfWork;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
        }
        /// <summary>
        /// Sets Canvas, the isolation flag and, through AddLayer, layerName before any bar is
        /// drawn, so the order inside this method matters.
        /// </summary>
        public void Create(PdfCanvasDimensionLines pdfCanvasDimensionLines, bool isolateStabilizingElements, StoreyFloorPlanEnum floorPlanType)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            PdfCanvasDimensionLines = pdfCanvasDimensionLines;
            IsolateStabilizingElements = isolateStabilizingElements;

            var barDefinitions = buildingSelector.Bars().GetBeams().ToList();
            barDefinitions.AddRange(buildingSelector.Bars().GetColumns());
            // Keeps elements whose left vector Z differs from 1 by more than 1e-4. For example, Z
            // = 0.99995 counts as pointing straight up and is dropped, while Z = 0.999 is kept.
            var bars = barDefinitions.Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z - 1) > Math.Pow(10, -4)).ToList();
            var fiditivbars = buildingSelector.Bars().GetAllFictitiousBars().Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z - 1) > Math.Pow(10, -4)).ToList();

            // roof and fiditivroof use the same filter as bars and fiditivbars, so the layers are
            // created exactly when at least one element will be drawn below.
            var roof = barDefinitions.Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z - 1) > Math.Pow(10, -4)).ToList();
            var fiditivroof = buildingSelector.Bars().GetAllFictitiousBars().Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z - 1) > Math.Pow(10, -4)).ToList();

            if (roof.Any() || fiditivroof.Any())
            {
                AddLayer();
            }

            foreach (var bar in bars)
            {
                AddBarToCanvas(bar, floorPlanType);
            }

            foreach (var bar in fiditivbars)
            {
                AddFictiousBarToCanvas(bar, floorPlanType);
            }
        }

        public void AddBarToCanvas(IElementDefinition<IBarMark> elementDefinition, StoreyFloorPlanEnum floorPlanType)
        {
            // When Create has not set Canvas, the flag starts true and no name tag is written;
            // otherwise only the first contour of the bar gets a tag.
            var isTagAdded = Canvas == null;
            var pdfCanvasBuilder = pdfBuilder.ContinueCanvas();

            foreach (var contourWithMaterial in barService.GetVisibleBarContours(elementDefinition, planeQuaternion))
            {
                var color = unitOfWork.MaterialRepository.Get(contourWithMaterial.material).MaterialType.Color();
                // Each visible contour becomes its own shape filled with its material's colour.
                // All of them share the element name as group name, which the tooltip below
                // attaches to.
                var pdfPathBuilder = pdfBuilder.ContinueCanvas().AddShape();
                var contour = contourWithMaterial.GetContour();

                if (floorPlanType == StoreyFloorPlanEnum.FloorPlan)
                {
                    // The reference key is the element Guid followed by the enum name, and it is
                    // set only on floor plan drawings.
                    pdfPathBuilder.ReferenceForThis($"{elementDefinition.Element.Guid}{StoreyFloorPlanEnum.FloorPlan}");
                }

                pdfCanvasGeometry.CreateContour(pdfPathBuilder, contour);
                // With isolation on, non-stabilizing elements go to the RoofNonStabilizingElement
                // membership built in AddLayer, so they can be switched apart from stabilizing
                // ones.
                var layer = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement ? $"{layerName}NonStabilizingElement" : layerName;

                pdfPathBuilder.SetGroupName(elementDefinition.Element.Name);

                if (!isTagAdded)
                {
                    // The tag sits halfway between the start of the first edge and the end of the
                    // third, so the contour needs at least three edges or the index throws. For a
                    // rectangle traced (0,0),(4,0),(4,2),(0,2), this gives (0,1).
                    var point = contour.Edges.First().GetStartPoint2D().DeepCopy().Add(contour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
                    pdfCanvasBuilder.AddText()
                        .InsertionPoint(point.X, point.Y)
                        .Append(elementDefinition.Element.Name)
                        .TextStyle.Size(8)
                        .Return()
                        .AddToLayer($"T{layer}")
                        .Build();

                    isTagAdded = true;
                }

                pdfPathBuilder.Set().Fill(color).Stroke(FluentPDF.Enum.Color.LightGray)
                    .AddToLayer(layer)
                    .Build();
            }

            // Runs after the loop, so the tooltip, built from the bar and the building's load
            // combination, is attached to the group holding every contour of this element.
            pdfCanvasBuilder.GetGroup(elementDefinition.Element.Name).Action
                .ToolTip()
                .Add(pdfBarInformation.ToolTip(elementDefinition, buildingSelector.Loads.Get.LoadCombination()))
                .Build();
        }

        public void AddFictiousBarToCanvas(IElementDefinition<IFictitiousBarMark> elementDefinition, StoreyFloorPlanEnum floorPlanType)
        {
            var pdfPathBuilder = pdfBuilder.ContinueCanvas().AddShape();
            // A fictitious bar yields a single contour, drawn white with only the mark name as its
            // tooltip.
            var contour = barService.GetFictitiousBarContour(elementDefinition, planeQuaternion);

            pdfCanvasGeometry.CreateContour(pdfPathBuilder, contour);
            var layer = IsolateStabilizingElements && !elementDefinition.Element.IsStabilizingElement ? $"{layerName}NonStabilizingElement" : layerName;

            if (floorPlanType == StoreyFloorPlanEnum.FloorPlan)
            {
                pdfPathBuilder.ReferenceForThis($"{elementDefinition.Element.Guid}{StoreyFloorPlanEnum.FloorPlan}");
            }

            pdfPathBuilder.Action.ToolTip(elementDefinition.Mark.Name, Fonts.Regular).Set().Fill(FluentPDF.Enum.Color.White)
                .AddToLayer(layer)
                .Build();

            var point = contour.Edges.First().GetStartPoint2D().DeepCopy().Add(contour.Edges.ToList()[2].GetEndPoint2D().DeepCopy()).Scale(0.5);
            // The null-conditional call skips the tag when Create has not set Canvas. The same
            // three-edge midpoint rule as for real bars applies.
            Canvas?.AddText()
                .InsertionPoint(point.X, point.Y)
                .Append(elementDefinition.Element.Name)
                .TextStyle.Size(8)
                .Return()
                .AddToLayer($"T{layer}")
                .Build();
        }

        private void AddLayer()
        {
            layerName = "Roof";
            pdfBuilder.Settings.Sizes.SetLineLoadDefaultSize();
            // These membership names must match the strings the drawing methods pass to
            // AddToLayer: TRoof for tags and, with isolation, RoofNonStabilizingElement and
            // TRoofNonStabilizingElement.
            var canvasLayerBuilder = Canvas.Layer.AddLayerMembership().Name($"T{layerName}").AllOn()
                .AddLayer(layerName)
                .AddLayer("Tags");

            canvasLayerBuilder.Build();

            if (IsolateStabilizingElements)
            {
                var nonStabilizingName = $"{layerName}NonStabilizingElement";
                var canvasNonStabilizingLayerBuilder = Canvas.Layer.AddLayerMembership().Name(nonStabilizingName).AllOn()
                    .AddLayer(layerName)
                    .AddLayer("NonStabilizingElement");

                canvasNonStabilizingLayerBuilder.Build();

                // With the AllOn policy, tags of non-stabilizing elements show only while the
                // roof, tags and non-stabilizing layers are all switched on.
                Canvas.Layer.AddLayerMembership().Name($"T{nonStabilizingName}").AllOn()
                    .AddLayer(layerName)
                    .AddLayer("Tags")
                    .AddLayer("NonStabilizingElement")
                    .Build();
            }

        }
    }
}
