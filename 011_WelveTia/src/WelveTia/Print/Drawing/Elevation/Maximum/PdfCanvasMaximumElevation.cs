/*
 * Builds the PDF canvas for an elevation drawing of maximum values. CreatePlane continues the
 * builder's current canvas and stores the given ShowObjects. It then sets up the elevation and
 * force layers and draws shells, grid lines, bars, storey labels, anchorage forces and line
 * results in a fixed order, then scales what was added. The private helpers share the Canvas and
 * visibleObjectsInPrint fields, so they only work after CreatePlane has assigned both.
 * PdfCanvasMaximumElevationRightSideLayers bundles three layer builders behind one Build call.
 */
using System;
using System.Collections.Generic;
using Common.ExtensionMethods;
using Domain.Services.Selector;
using FluentPDF.Canvas;
using FluentPDF.File;
using PREFAB.Print.Drawing.Object;
using WelveTia.Print.Drawing.Layers;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Drawing.Layers.Force;
using WelveTia.Print.Drawing.Elevation.Maximum.LineResults;
using WelveTia.Print.Drawing.Elevation.Maximum.Rebars;

namespace WelveTia.Print.Drawing.Elevation.Maximum
{
    public class PdfCanvasMaximumElevation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly Common.Language.Architecture.ArchitectureLanguage architectureLanguage = new Common.Language.Architecture.ArchitectureLanguage();
        private readonly ElevationLayers elevationLayers;
        private readonly PdfCanvasMaximumElevationRightSideLayers pdfCanvasMaximumElevationRightSideLayers;
        private readonly PdfCanvasMaximumElevationLineResults pdfCanvasMaximumElevationLineResults;
        private readonly PdfCanvasMaximumRebarAnchorageForces pdfCanvasMaximumRebarAnchorageForces;
        private readonly LayerForceTypeBuilder layerForceTypeBuilder;
        private readonly PdfCanvasShells pdfCanvasShells;
        private readonly PdfCanvasBars pdfCanvasBars;
        private readonly PdfCanvasGridLines pdfCanvasGridLines;
        private readonly PdfCanvasStoreyLabel pdfCanvasStoreyLabel;
        private readonly PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces;
        private readonly PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem;
        /// <summary>
        /// Assigned in CreatePlane; every drawing helper reads its flags, so calling a helper
        /// before CreatePlane dereferences null.
        /// </summary>
        private ShowObjects visibleObjectsInPrint;
        /// <summary>
        /// Current canvas facade. CreatePlane sets it, and Bars replaces it with the facade
        /// CreateBars returns, so Storeys and the final scaling work on that returned facade.
        /// </summary>
        protected ICanvasBuilderFacade Canvas;

        public PdfCanvasMaximumElevation(
                        IPdfBuilder pdfBuilder,
                        PdfCanvasMaximumElevationRightSideLayers pdfCanvasMaximumElevationRightSideLayers,
                        PdfCanvasMaximumElevationLineResults pdfCanvasMaximumElevationLineResults,
                        PdfCanvasMaximumRebarAnchorageForces pdfCanvasMaximumRebarAnchorageForces,
                        LayerForceTypeBuilder layerForceTypeBuilder,
                        PdfCanvasShells pdfCanvasShells,
                        PdfCanvasBars pdfCanvasBars,
                        PdfCanvasGridLines pdfCanvasGridLines,
                        PdfCanvasStoreyLabel pdfCanvasStoreyLabel,
                        PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces,
                        PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem,
                        ElevationLayers elevationLayers
            )
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasMaximumElevationRightSideLayers = pdfCanvasMaximumElevationRightSideLayers;
            this.pdfCanvasMaximumElevationLineResults = pdfCanvasMaximumElevationLineResults;
            this.pdfCanvasMaximumRebarAnchorageForces = pdfCanvasMaximumRebarAnchorageForces;
            this.layerForceTypeBuilder = layerForceTypeBuilder;
            this.pdfCanvasShells = pdfCanvasShells;
            this.pdfCanvasBars = pdfCanvasBars;
            this.pdfCanvasGridLines = pdfCanvasGridLines;
            this.pdfCanvasStoreyLabel = pdfCanvasStoreyLabel;
            this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
            this.pdfCanvasCoordinateSystem = pdfCanvasCoordinateSystem;
            this.elevationLayers = elevationLayers;
        }

        /// <summary>
        /// Adds a new canvas through the builder rather than continuing the current one as
        /// CreatePlane does.
        /// </summary>
        public ICanvasBuilderFacade CreateStoreyCanvas()
        {
            return pdfBuilder.Add.Canvas().HereAt(0);
        }

        public ICanvasBuilderFacade CreatePlane(IBuildingSelector buildingSelector, ShowObjects showObjects)
        {
            Canvas = pdfBuilder.ContinueCanvas();
            visibleObjectsInPrint = showObjects;
            // Layers are created from a fresh ShowObjects for the MaximumValues chapter, not from
            // the showObjects argument. They use a single-entry list holding the guid of the load
            // combination the selector currently returns, with null as the third argument.
            elevationLayers.Create(new ShowObjects(Print.Enums.ChapterEnum.MaximumValues), new List<Guid>{ buildingSelector.Loads.Get.LoadCombination().Guid }, null);
            // Layer builders run before any drawing step, in this order: elevation layers,
            // force-type layers, then the right-side toggle layers.
            layerForceTypeBuilder.Build();
            pdfCanvasMaximumElevationRightSideLayers.Build();
            Shells();
            GridLines();
            Bars();
            Storeys();
            // Maximum anchorage forces are drawn whatever the flags say, unlike the
            // RebarAnchorageForces step two lines below, which RebarAnchorageForcesIsDrawn gates.
            pdfCanvasMaximumRebarAnchorageForces.CreateRebarAnchorages();
            pdfCanvasMaximumElevationLineResults.Create();
            RebarAnchorageForces();
            // The scale is applied to everything added so far except font sizes, and the scaled
            // facade is what callers get back.
            return Canvas.Scaling().ScaleAddedExceptFontSize(10);
        }
        private void CoordinateSystem()
        {
            if (!visibleObjectsInPrint.CoordinateSystem)
                return;
            pdfCanvasCoordinateSystem.Create();
        }
        private void RebarAnchorageForces()
        {
            if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn)
                return;
            pdfCanvasRebarAnchorageForces.CreateRebarAnchorages();
        }
        private void Bars()
        {
            // Bars has no early return. All three bar flags go to CreateBars, which decides what
            // to draw, and its result becomes the shared Canvas.
            this.Canvas = pdfCanvasBars.CreateBars(visibleObjectsInPrint.BarsOnPlaneIsDrawn, visibleObjectsInPrint.BarsIntersectingPlaneIsDrawn, visibleObjectsInPrint.ElementNameIsShown);
        }
        private void Shells()
        {
            if (!visibleObjectsInPrint.ShellsIsDrawn)
                return;
            pdfCanvasShells.Create();
        }
        private void GridLines()
        {
            if (!visibleObjectsInPrint.GridLinesIsDrawn)
                return;
            pdfCanvasGridLines.DrawGridLines();
        }
        private void Storeys()
        {
            if (!visibleObjectsInPrint.StoreysIsDrawn)
                return;
            // When storeys are shown, a layer named with the storeys text, first letter
            // uppercased, is built and hidden from the layer list before the storey labels are
            // drawn.
            var text = architectureLanguage.Storeys.UppercaseFirst();
            this.Canvas.Layer.Name(text).HideInLayers().Build();
            pdfCanvasStoreyLabel.DrawStoreysOnPlane();
        }
    }



    public class PdfCanvasMaximumElevationRightSideLayers : ICanvasToggleButtonBuilder
    {
        private readonly LayerExtremumCanvasBuilder layerExtremumCanvasBuilder;
        private readonly LayerResultantLineDistributionBuilder layerResultantLineDistributionBuilder;
        private readonly LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder;

        public PdfCanvasMaximumElevationRightSideLayers(
            LayerExtremumCanvasBuilder layerExtremumCanvasBuilder,
            LayerResultantLineDistributionBuilder layerResultantLineDistributionBuilder,
            LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder
            )
        {
            this.layerExtremumCanvasBuilder = layerExtremumCanvasBuilder;
            this.layerResultantLineDistributionBuilder = layerResultantLineDistributionBuilder;
            this.layerLoadCombinationTypesBuilder = layerLoadCombinationTypesBuilder;
        }
        /// <summary>
        /// Runs the extremum, resultant line distribution and load combination type builders in
        /// that order and returns itself so the call can be chained through the interface.
        /// </summary>
        public ICanvasToggleButtonBuilder Build()
        {
            layerExtremumCanvasBuilder.Build();
            layerResultantLineDistributionBuilder.Build();
            layerLoadCombinationTypesBuilder.Build();

            return this;
        }
    }
}
