/*
 * Builds the layer legend of an elevation PDF drawing: a "Layers" header, then one hide-layer
 * button for each kind of content that is both switched on in the ShowObjects settings and
 * actually present in the building or load results. Most steps first declare a named canvas layer
 * and then add a button bound to that name, but a few only add the button. Create stores the
 * settings, the canvas and the force flags in fields that every private step reads, so it must run
 * first, and each call replaces them. Each button is placed relative to the last inserted element,
 * so the call order in Create and Loads sets the order of the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Language.KeyWords;
using Domain.Language.Printing;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Selector;
using FluentPDF;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Layers.Force;
using WelveTia.Print.Drawing.Object;
using PREFAB.Print.EdgeConnections;
using PREFAB.Print.Drawing.Object;

namespace WelveTia.Print.Drawing.Elevation
{
    public class ElevationLayers
    {
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly PdfCanvasGridLines pdfCanvasGridLines;
        private readonly PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces;
        private readonly LayerForceValuesCanvasBuilder layerForceValuesCanvasBuilder;
        private readonly EdgeConnectionService edgeConnectionService;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly KeyWordsLanguage keyWordsLanguage = new KeyWordsLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Shared state set by Create and read by every step; it stays null until Create has run.
        /// </summary>
        private ICanvasBuilderFacade canvas;
        private ShowObjects visibleObjectsInPrint;
        private ForceButtonsToPrint forceButtonsToPrint;

        public ElevationLayers(IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            PdfIcons pdfIcons,
            PdfCanvasGridLines pdfCanvasGridLines,
            PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces,
            LayerForceValuesCanvasBuilder layerForceValuesCanvasBuilder,
            EdgeConnectionService edgeConnectionService)
        {
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasGridLines = pdfCanvasGridLines;
            this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
            this.layerForceValuesCanvasBuilder = layerForceValuesCanvasBuilder;
            this.edgeConnectionService = edgeConnectionService;
        }

        /// <summary>
        /// The fields are filled before the GetPrintLayerButtons check, so they are set even when
        /// no buttons are printed. The offset moves only the header; each button then follows the
        /// element placed before it.
        /// </summary>
        public void Create(ShowObjects showObjects, List<Guid> loadCombinationGuids, PdfPoint offset = null)
        {
            visibleObjectsInPrint = showObjects;
            canvas = pdfBuilder.ContinueCanvas();

            forceButtonsToPrint = new ForceButtonsToPrint(buildingSelector, loadCombinationGuids);

            // When layer buttons are turned off in the PDF settings, no layers, header or buttons
            // are added at all.
            if (!pdfBuilder.Settings.GetPrintLayerButtons()) { return; }

            // The header goes first so the first button is placed relative to it; reordering these
            // calls reorders the buttons in the printed legend.
            LayerHeader(offset);
            Tags();
            DimensionLines();
            Shells();
            BarsOnPlane();
            BarsIntersecting();
            Rebars();
            GridLines();
            Storey();
            Loads();
            EdgeConnections();
        }

        /// <summary>
        /// The layer name is the fixed string "Tags", while the button text is built from localized
        /// words, for example "Element names".
        /// </summary>
        private void Tags()
        {
            if (!visibleObjectsInPrint.ElementNameIsShown) { return; }
            const string layerName = "Tags";
            canvas.Layer
                .Name(layerName)
                .HideInLayers()
                .Build();

            Button(layerName, buildingElementsLanguage.Element.UppercaseFirst() + " " + defaultLanguage.Names, pdfIcons.TagIcon);
        }

        /// <summary>
        /// Adds a 15 x 7 hide-layer button 5 units below the last inserted element, top-left
        /// anchored and bound to layerName. The icon is referenced only by its GetNameReference
        /// string. It is excluded from global scaling, so it keeps its size however the drawing is
        /// scaled.
        /// </summary>
        private void Button(string layerName, string description, IPdfIcon pdfIcon)
        {
            canvas
                .AddHideLayerButton()
                .InsertionPoint()
                .RelativeToLast()
                .Offset(0, -5)
                .RectanglePosition(LocationRectangle.LeftTop)
                .VerticalAlignment(VerticalAlignment.Top)
                .Icon(pdfIcon.GetNameReference())
                .Width(15)
                .Height(7)
                .Description(description)
                .AddToLayer(layerName)
                .Scaling.ExcludeFromGlobalScaling()
                .Build();
        }

        /// <summary>
        /// A null offset counts as zero, so the header sits at (20, 0) from the canvas; an offset
        /// of (5, 10) moves it to (25, 10).
        /// </summary>
        private void LayerHeader(PdfPoint offset)
        {
            canvas.AddText()
                .InsertionPoint()
                .RelativeToCanvas()
                .Offset(20 + (offset?.X ?? 0),
                    0 + (offset?.Y ?? 0))
                .RectanglePosition(LocationRectangle.LeftBottom)
                .Append(printingLanguage.Layers)
                .TextStyle.Size(16)
                .Return()
                .AddToLayer("LayerNameHeader")
                .VerticalAlignment(VerticalAlignment.Top)
                .Scaling.ExcludeFromGlobalScaling()
                .Build();
        }

        private void DimensionLines()
        {
            if (!visibleObjectsInPrint.DimensionLinesIsDrawn) { return; }

            var layerName = printingLanguage.DimensionLines.UppercaseFirst();
            // Unlike most layers this one is also marked HideInView, so dimension lines start
            // hidden until the button is used.
            canvas.Layer.Name(layerName).HideInLayers().HideInView().Build();

            Button(layerName, layerName, pdfIcons.DimensionLineIcon);
        }

        private void Shells()
        {
            if (!visibleObjectsInPrint.ShellsIsDrawn) { return; }
            // No layer is declared here, only a button bound to the uncapitalized Walls name. It
            // appears only when the shells have any FEM marks.
            if (buildingSelector.Shells().GetFEMMarks().Any()) { Button(elementTypesLanguage.Walls, elementTypesLanguage.Walls.UppercaseFirst(), pdfIcons.WallIcon); }
        }

        private void BarsOnPlane()
        {
            // Both the setting and actual content are required; a switched-on setting with no
            // on-plane bars gives no button.
            if (!visibleObjectsInPrint.BarsOnPlaneIsDrawn || !buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Any()) { return; }
            var layerName = elementTypesLanguage.Beams.UppercaseFirst();
            canvas.Layer.Name(layerName).HideInLayers().Build();
            Button(layerName, layerName, pdfIcons.BeamIcon);
        }

        private void BarsIntersecting()
        {
            // The setting must be on and at least one bar must intersect the set plane.
            if (!visibleObjectsInPrint.BarsIntersectingPlaneIsDrawn || !buildingSelector.Bars().AnyBarsIntersectingSetPlane()) { return; }
            var layerName = elementTypesLanguage.IntersectingBars.UppercaseFirst();
            canvas.Layer.Name(layerName).HideInLayers().Build();
            Button(layerName, layerName, pdfIcons.BeamIcon);
        }

        private void Rebars()
        {
            if (!visibleObjectsInPrint.RebarAnchorageIsDrawn || !buildingSelector.Bars().GetRebarAnchorage().Any()) { return; }
            // The anchorage name is used as-is, without UppercaseFirst, for both the layer and the
            // button text.
            var layerName = elementTypesLanguage.Anchorages;
            canvas.Layer.Name(layerName).HideInLayers().Build();
            Button(layerName, layerName, pdfIcons.RebarIcon);
        }

        private void GridLines()
        {
            // No layer is declared here. The button appears only when the grid-line drawer reports
            // intersecting grid lines.
            if (!visibleObjectsInPrint.GridLinesIsDrawn || !pdfCanvasGridLines.AnyIntersectingGridLines()) { return; }
            var layerName = architectureLanguage.GridLines.UppercaseFirst();
            Button(layerName, layerName, pdfIcons.GridLineIcon);
        }

        private void Storey()
        {
            if (!visibleObjectsInPrint.StoreysIsDrawn) { return; }
            var layerName = architectureLanguage.Storeys.UppercaseFirst();
            canvas.Layer.Name(layerName).HideInLayers().Build();
            Button(layerName, layerName, pdfIcons.StoreyIcon);
        }

        /// <summary>
        /// Every load and result button depends on a selected load combination. The order below
        /// sets their order in the legend, with the force-value layer built first.
        /// </summary>
        private void Loads()
        {
            if (buildingSelector.Loads.Get.LoadCombination() == null) { return; }
            ForceTagLayer();
            PointForce();
            PointMoment();
            LineLoad();
            ShearLineLoad();
            MomentsParallelToAxis();
            LineLoadDimensionResults();
            ShearDimensionResults();
            RebarAnchorageForces();
            RebarsShear();
            PointConnectionResults();
        }

        private void EdgeConnections()
        {
            // Both conditions must hold: the shells have edge connections, and the settings mark
            // them as present.
            if(!edgeConnectionService.AreThereEdgeConnections(buildingSelector.Shells().GetAll()) ||
               !visibleObjectsInPrint.EdgeConnectionsArePresent) { return; }

            var layerName = defaultLanguage.EdgeConnections.UppercaseFirst();

            // EdgeConnectionsAreDrawn only chooses whether the layer starts visible; when false it
            // is also marked HideInView.
            if (visibleObjectsInPrint.EdgeConnectionsAreDrawn)
            {
                canvas.Layer.Name(layerName).HideInLayers().Build();
            }
            else
            {
                canvas.Layer.Name(layerName).HideInLayers().HideInView().Build();
            }

            Button(layerName, layerName, pdfIcons.EdgeConnectionsIcon);
        }

        private void RebarsShear()
        {
            // Needs a non-empty dimension-results load combination, reactions switched on, and at
            // least one anchorage shear above the AnyShear threshold.
            if (visibleObjectsInPrint.DrawDimensionResultsLoadCombinationGuid == Guid.Empty ||
                !visibleObjectsInPrint.ReactionIsDrawn || !AnyShear()) { return; }

            var header = keyWordsLanguage.Anchorage.UppercaseFirst() + " - " + mechanicsLanguage.Shear.UppercaseFirst();

            // The layer name joins the localized Anchorage word with "Shear", while the button
            // shows "Anchorage - Shear"-style text.
            var layerName = printingLanguage.Anchorage + "Shear";
            Button(layerName, header, pdfIcons.RebarShearIcon);
        }

        /// <summary>
        /// Scans every rebar anchorage for the selected load combination. It takes the start-side
        /// shear when a start element is connected, otherwise the end-side shear, and keeps the
        /// largest absolute resultant. It returns true only when that maximum exceeds 0.1, so
        /// resultants of 0.05 and 0.08 give false and one of 0.2 gives true. With no anchorages the
        /// maximum stays 0 and the result is false.
        /// </summary>
        private bool AnyShear()
        {
            double maxResult = 0;
            foreach (var anchorage in buildingSelector.Bars().GetRebarAnchorage())
            {
                ILineLoad3D shear = anchorage.StartConnectedElementGuid != Guid.Empty
                    ? anchorage.GetShearStart(buildingSelector.Loads.Get.LoadCombination().Guid)
                    : anchorage.GetShearEnd(buildingSelector.Loads.Get.LoadCombination().Guid);
                maxResult = Math.Max(maxResult, shear.GetResultantAbsolute());
            }
            return 0.1 < maxResult;
        }

        /// <summary>
        /// Reuses the "PointLoads" and "Moments" layer names of PointForce and PointMoment, so
        /// buttons from either step toggle the same layer.
        /// </summary>
        private void PointConnectionResults()
        {
            if (!visibleObjectsInPrint.PointConnectionResults) { return; }
            if (buildingSelector.GetReactions.AnyBarForces())
            {
                const string layerName = "PointLoads";
                canvas.Layer.Name(layerName).HideInLayers().Build();
                Button(layerName, mechanicsLanguage.PointLoads.UppercaseFirst(), pdfIcons.PointLoad);
            }
            if (buildingSelector.GetReactions.AnyBarMoments())
            {
                const string layerName = "Moments";
                canvas.Layer.Name(layerName).HideInLayers().Build();
                Button(layerName, mechanicsLanguage.Moments.UppercaseFirst(), pdfIcons.PointMomentIcon);
            }
        }

        private void RebarAnchorageForces()
        {
            // No layer is declared here. The button needs the setting on and anchorage forces
            // reported by the anchorage-force drawer.
            if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn || !pdfCanvasRebarAnchorageForces.Any()) { return; }
            var header = keyWordsLanguage.Anchorage.UppercaseFirst() + " - " + mechanicsLanguage.Axial.UppercaseFirst();
            var layerName = printingLanguage.Anchorage + "Forces";
            Button(layerName, header, pdfIcons.RebarForceIcon);
        }

        private void PointForce()
        {
            // PointForces comes from the ForceButtonsToPrint built in Create from the load
            // combination GUIDs passed to it.
            if (!visibleObjectsInPrint.PointLoadIsDrawn || !forceButtonsToPrint.PointForces) { return; }
            const string layerName = "PointLoads";
            canvas.Layer.Name(layerName).HideInLayers().Build();
            Button(layerName, mechanicsLanguage.PointLoads.UppercaseFirst(), pdfIcons.PointLoad);
        }

        private void PointMoment()
        {
            // Shares the PointLoadIsDrawn setting with PointForce; only the ForceButtonsToPrint
            // flag differs.
            if (!visibleObjectsInPrint.PointLoadIsDrawn || !forceButtonsToPrint.PointMoments) { return; }
            const string layerName = "Moments";
            canvas.Layer.Name(layerName).HideInLayers().Build();
            Button(layerName, mechanicsLanguage.Moments.UppercaseFirst(), pdfIcons.PointMomentIcon);
        }

        private void LineLoad()
        {
            // Covers line loads normal to the element axis; ShearLineLoad handles those parallel
            // to it.
            if (!visibleObjectsInPrint.LineLoadIsDrawn || !forceButtonsToPrint.LineLoads2DNormalToAxis) { return; }
            var layerName = mechanicsLanguage.LineLoads.UppercaseFirst();
            Button(layerName, layerName, pdfIcons.LineLoadIcon);
        }

        private void ShearLineLoad()
        {
            if (!visibleObjectsInPrint.LineLoadIsDrawn || !forceButtonsToPrint.LineLoads2DParallelToAxis) { return; }
            var layerName = mechanicsLanguage.ShearLoads.UppercaseFirst();
            Button(layerName, layerName, pdfIcons.ShearLoadIcon);
        }

        private void MomentsParallelToAxis()
        {
            // Reuses the line-load setting and icon for line moments parallel to the axis, under
            // the fixed layer name "LMoments".
            if (!visibleObjectsInPrint.LineLoadIsDrawn ||
                !buildingSelector.Loads.Get.LineMoments2DParallelToAxis().Any()) { return; }
            const string layerName = "LMoments";
            Button(layerName, mechanicsLanguage.LineMoments.UppercaseFirst(), pdfIcons.LineLoadIcon);
        }

        private void LineLoadDimensionResults()
        {
            // The layer name is "Reactions" plus the localized line-load word, which keeps it
            // apart from the plain line-load button.
            if (visibleObjectsInPrint.DrawDimensionResultsLoadCombinationGuid == Guid.Empty ||
                !visibleObjectsInPrint.ReactionIsDrawn ||
                !buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactions().Any()) { return; }
            var layerName = "Reactions" + mechanicsLanguage.LineLoads.UppercaseFirst();
            Button(layerName, mechanicsLanguage.LineLoads.UppercaseFirst() ?? "", pdfIcons.ReactionLoadIcon);
        }

        private void ShearDimensionResults()
        {
            // Like LineLoadDimensionResults, but for shear edge-connection reactions, with its own
            // "Reactions"-prefixed layer name.
            if (visibleObjectsInPrint.DrawDimensionResultsLoadCombinationGuid == Guid.Empty ||
                !visibleObjectsInPrint.ReactionIsDrawn ||
                !buildingSelector.GetReactions.GetAllShearEdgeConnectionReactions().Any()) { return; }
            var layerName = "Reactions" + mechanicsLanguage.ShearLoads.UppercaseFirst();
            Button(layerName, mechanicsLanguage.ShearLoads.UppercaseFirst(), pdfIcons.ShearLoadIcon);
        }

        private void ForceTagLayer()
        {
            // The force-value layer is built when any one of these five settings is on; it is
            // skipped only when all are off.
            if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn &&
                !visibleObjectsInPrint.ReactionIsDrawn &&
                !visibleObjectsInPrint.PointLoadIsDrawn &&
                !visibleObjectsInPrint.LineLoadIsDrawn &&
                !visibleObjectsInPrint.ForceValuesIsDrawn)
            { return; }

            layerForceValuesCanvasBuilder.Build();
        }
    }
}
