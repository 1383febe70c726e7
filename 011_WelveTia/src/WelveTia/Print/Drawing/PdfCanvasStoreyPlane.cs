/*
 * Draws a storey floor plan onto the PDF canvas that the builder is continuing, as layers the
 * reader can switch with hide-layer buttons. Draw is the only public entry point. It stores the
 * plan type, the display options and the canvas in fields, writes a "Layers" heading, and creates
 * buttons and layers. It then draws shells, coordinate system, grid lines, beams, columns,
 * anchorages, dimension lines and span directions, each behind its own flag. Finally it hands over
 * to the drawer for the chosen load plan. The private helpers read those fields, so they are only
 * valid after Draw has assigned them. One dimension-line collector is cleared, seeded, passed to
 * the element drawers and finally rendered.
 */
using System;
using System.Linq;
using PREFAB.Print.Drawing.Storey;
using PdfCanvasDimensionLines = PREFAB.Print.Drawing.Storey.PdfCanvasDimensionLines;
using PREFAB.Print.Drawing.Object;
using WelveTia.Print;
using WelveTia.Print.Drawing.Icons;
using Common.ExtensionMethods;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Object;
using Common.Geometry;
using Domain.Models.Dimension.Mark.Panels;
using FluentPDF;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using WelveTia.Print.Drawing.Storey;
using WelveTia.Print.Drawing.Storey.Loads.PrintTypes;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;

namespace WelveTia.Print.Drawing {
    /// <summary>
    /// Coordinates the storey-plan drawers injected through the constructor; it draws nothing
    /// itself apart from the heading, the layers and the buttons.
    /// </summary>
    public class PdfCanvasStoreyPlane {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        private readonly PdfIcons pdfIcons;
        private readonly PdfCanvasStoreyPlaneMaximumLoads pdfCanvasStoreyPlaneMaximumLoads;
        private readonly PdfCanvasStoreyPlaneAllLoadCombinationsOnePage pdfCanvasStoreyPlaneAllLoadCombinationsOnePage;
        private readonly PdfCanvasStoreyPlanOneLoadCombinationOnPage pdfCanvasStoreyPlanOneLoadCombinationOnPage;
        private readonly PdfCanvasGridLines pdfCanvasGridLines;
        private readonly PdfCanvasStoreyShells pdfCanvasStoreyShells;
        private readonly PdfCanvasColumns pdfCanvasColumns;
        private readonly PdfCanvasBeams pdfCanvasBeams;
        private readonly PdfCanvasAnchorages pdfCanvasAnchorages;
        private readonly PdfCanvasSurfaceLoadAllLoadCasesOnePage pdfCanvasSurfaceLoadAllLoadCasesOnePage;
        private readonly PdfCanvasSurfaceLoadAllLoadCombinationsOnePage pdfCanvasSurfaceLoadAllLoadCombinationsOnePage;
        private readonly PdfCanvasDimensionLines pdfCanvasDimensionLines;
        private readonly PdfCanvasSpanDirections pdfCanvasSpanDirections;
        private readonly PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem;
        private readonly PdfLayerButtons pdfLayerButtons;
        /// <summary>
        /// Canvas handle taken from the builder at the start of each Draw call; CreateButtons,
        /// AddLayer and Button all write through it.
        /// </summary>
        protected ICanvasBuilderFacade Canvas;

        /// <summary>
        /// Plan type of the current Draw call; CreateButtons reads this field, as well as its
        /// parameter, to decide on the ArrowText layer.
        /// </summary>
        protected StoreyFloorPlan.StoreyFloorPlanEnum StoreyFloorPlanEnum;
        /// <summary>
        /// Display flags of the current Draw call; every drawing helper checks one of them before
        /// doing any work.
        /// </summary>
        protected ShowStoreyObjects ShowStoreyObjects;
        private readonly TopBottomLayerButtons topBottomLayerButtons;
        /// <summary>
        /// Each language object supplies the localized words that are joined into button
        /// descriptions and layer names.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly DefaultLanguage language =new DefaultLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage =new BuildingElementsLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        /// <summary>
        /// Only stores the injected collaborators; all drawing happens in Draw.
        /// </summary>
        public PdfCanvasStoreyPlane(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IElementService elementService, PdfIcons pdfIcons,
            PdfCanvasStoreyPlaneMaximumLoads pdfCanvasStoreyPlaneMaximumLoads, PdfCanvasStoreyPlaneAllLoadCombinationsOnePage pdfCanvasStoreyPlaneAllLoadCombinationsOnePage, PdfCanvasStoreyPlanOneLoadCombinationOnPage pdfCanvasStoreyPlanOneLoadCombinationOnPage, PdfCanvasGridLines pdfCanvasGridLines, PdfCanvasStoreyShells pdfCanvasStoreyShells, PdfCanvasColumns pdfCanvasColumns, PdfCanvasBeams pdfCanvasBeams, PdfCanvasAnchorages pdfCanvasAnchorages, PdfCanvasDimensionLines pdfCanvasDimensionLines, PdfCanvasSpanDirections pdfCanvasSpanDirections, PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem, TopBottomLayerButtons topBottomLayerButtons, PdfCanvasSurfaceLoadAllLoadCasesOnePage pdfCanvasSurfaceLoadAllLoadCasesOnePage, PdfCanvasSurfaceLoadAllLoadCombinationsOnePage pdfCanvasSurfaceLoadAllLoadCombinationsOnePage, PdfLayerButtons pdfLayerButtons)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasStoreyPlaneMaximumLoads = pdfCanvasStoreyPlaneMaximumLoads;
            this.pdfCanvasStoreyPlaneAllLoadCombinationsOnePage = pdfCanvasStoreyPlaneAllLoadCombinationsOnePage;
            this.pdfCanvasStoreyPlanOneLoadCombinationOnPage = pdfCanvasStoreyPlanOneLoadCombinationOnPage;
            this.pdfCanvasGridLines = pdfCanvasGridLines;
            this.pdfCanvasStoreyShells = pdfCanvasStoreyShells;
            this.pdfCanvasColumns = pdfCanvasColumns;
            this.pdfCanvasBeams = pdfCanvasBeams;
            this.pdfCanvasAnchorages = pdfCanvasAnchorages;
            this.pdfCanvasDimensionLines = pdfCanvasDimensionLines;
            this.pdfCanvasSpanDirections = pdfCanvasSpanDirections;
            this.pdfCanvasCoordinateSystem = pdfCanvasCoordinateSystem;
            this.topBottomLayerButtons = topBottomLayerButtons;
            this.pdfCanvasSurfaceLoadAllLoadCasesOnePage = pdfCanvasSurfaceLoadAllLoadCasesOnePage;
            this.pdfLayerButtons = pdfLayerButtons;
            this.pdfCanvasSurfaceLoadAllLoadCombinationsOnePage = pdfCanvasSurfaceLoadAllLoadCombinationsOnePage;
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
        }

        public void Draw(StoreyFloorPlan.StoreyFloorPlanEnum storeyFloorPlanEnum, ShowStoreyObjects showStoreyObjects)
        {
            // Clearing first keeps dimension points from an earlier Draw call off this plan,
            // because the same collector instance is reused.
            pdfCanvasDimensionLines.Clear();
            ShowStoreyObjects = showStoreyObjects;
            // Canvas and StoreyFloorPlanEnum must be set before CreateButtons and AddLayer run,
            // because both read the fields rather than parameters.
            Canvas = pdfBuilder.ContinueCanvas();
            StoreyFloorPlanEnum = storeyFloorPlanEnum;
            // The three load-combination plans first get top/bottom layer buttons, then the
            // heading placed 0.5 below the last item, so it follows those buttons.
            if (storeyFloorPlanEnum == StoreyFloorPlan.StoreyFloorPlanEnum.OneLoadCombinationOnPage ||
                storeyFloorPlanEnum == StoreyFloorPlan.StoreyFloorPlanEnum.AllLoadCombinationOnPage ||
                storeyFloorPlanEnum == StoreyFloorPlan.StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage)
            {
                topBottomLayerButtons.AddLayerButtons(storeyFloorPlanEnum);
                pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToLast().Offset(0, -0.5).RectanglePosition(LocationRectangle.LeftBottom)
                    .Append(printingLanguage.Layers).TextStyle.Size(16).Return()
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .Build();
            }
            else
            {
                // Surface load plans put the heading at offset (8, -2) from the canvas right-top
                // corner; every other plan uses (2, 0).
                Point2D offset = storeyFloorPlanEnum == StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases ||storeyFloorPlanEnum == StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations ?new Point2D(8,-2):new Point2D(2,0) ;
                pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToCanvas().Offset(offset.X, offset.Y).RectanglePosition(LocationRectangle.RightTop)
                        .Append(printingLanguage.Layers).TextStyle.Size(16).Return()
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                        .Build();

            }

            // Buttons are positioned relative to the last inserted item, so they stack under the
            // heading before any element geometry is added.
            CreateButtons(storeyFloorPlanEnum);
            pdfLayerButtons.AddLayerButtons(storeyFloorPlanEnum);
            AddLayer();
            Shells();
            CoordinateSystem();
            GridLines();
            HorizontalBeams();
            Columns();
            // The collector already went to the shell, beam and column drawers; its layer and 0.4
            // offset are set before anchorages also receive it and before DimensionLines renders
            // it.
            pdfCanvasDimensionLines.SetLayer("DimensionLines").SetOffset(0.4);
            Anchorages();
            DimensionLines();
            SpanDirection();

            // The load overlay comes after the base plan. FloorPlan adds none, and an unlisted
            // plan type throws only after the base plan has already been drawn.
            switch (storeyFloorPlanEnum)
            {
                case StoreyFloorPlan.StoreyFloorPlanEnum.FloorPlan:
                    break;
                case StoreyFloorPlan.StoreyFloorPlanEnum.OneLoadCombinationOnPage:
                    pdfCanvasStoreyPlanOneLoadCombinationOnPage.Draw();
                    break;
                case StoreyFloorPlan.StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                    pdfCanvasStoreyPlaneAllLoadCombinationsOnePage.Draw();

                    break;
                case StoreyFloorPlan.StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
                    pdfCanvasStoreyPlaneMaximumLoads.Draw();
                    break;
                case StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases:
                    pdfCanvasSurfaceLoadAllLoadCasesOnePage.Draw();
                    break;
                case StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations:
                    pdfCanvasSurfaceLoadAllLoadCombinationsOnePage.Draw();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(storeyFloorPlanEnum), storeyFloorPlanEnum, null);
            }
        }

        /// <summary>
        /// Each Button call is placed 0.5 below the previous item, so the call order here is the
        /// top-to-bottom order of the buttons. Layers that start visible are registered with
        /// HideInLayers just before their button.
        /// </summary>
        private void CreateButtons(StoreyFloorPlan.StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            // The Tags button is always created, with an icon built inline; this is why the
            // overload taking an iText block element exists.
            Button("Tags",buildingElementsLanguage.Element.UppercaseFirst()+" "+language.Names , pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Build().Build());
            if (ShowStoreyObjects.DimensionLinesIsDrawn)
            {
                Button("DimensionLines", printingLanguage.DimensionLines.UppercaseFirst() , pdfIcons.DimensionLineIcon,2);
            }

            if (ShowStoreyObjects.StabilizingSystemIsolate)
            {
                Button("NonStabilizingElement", printingLanguage.NonStabilizingElements.UppercaseFirst() , pdfIcons.WallIcon);
            }

            // The wall button needs shells to be drawn and at least one FEM mark on the shells;
            // otherwise there would be no walls to toggle.
            if (ShowStoreyObjects.ShellsIsDrawn && buildingSelector.Shells().GetFEMMarks().Any())
            {
                string layer = ElementType.Cover.ToString();
                Canvas.Layer.Name(layer).HideInLayers().Build();
                Button(layer,
                elementTypesLanguage.Walls.UppercaseFirst(), pdfIcons.WallIcon);
            }

            if (ShowStoreyObjects.BeamsIsDrawn)
            {
                // A bar whose left vector is not parallel to the global Z axis counts as a beam
                // here. The column test below uses the opposite condition, so each such bar falls
                // into exactly one group.
                if (buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Any(x => x.Element.Quaternion.GetLeftVector().IsParallel(new Point3D(0, 0, 1)) == false))
                {
                    string layer = ElementType.Beam.ToString();
                    Canvas.Layer.Name(layer).HideInLayers().Build();
                    Button(layer, elementTypesLanguage.Beams.UppercaseFirst() , pdfIcons.BeamIcon);
                }
            }

            // Columns get a button if real columns exist, or if any plane bar has its left vector
            // parallel to Z.
            if (ShowStoreyObjects.ColumnsIsDrawn && (buildingSelector.Bars().GetColumns().Any() ||buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Any(x => x.Element.Quaternion.GetLeftVector().IsParallel(new Point3D(0,0,1))==true)))
            {
                string layer = ElementType.Column.ToString();
                Canvas.Layer.Name(layer).HideInLayers().Build();
                Button(layer
                    , elementTypesLanguage.Columns.UppercaseFirst() , pdfIcons.ColumnIcon);
            }
            if (ShowStoreyObjects.GridLinesIsDrawn)
            {
                // gridLinePlanes is materialised because it is searched once for every candidate;
                // elevationPlanes stays lazy and is only evaluated by Any below.
                var gridLinePlanes = unitOfWork.GridLineRepository.GetAll().Select(x => x.GetPlane()).ToList();
                // Elevation lines are vertical planes carrying physical elements that do not
                // coincide with a grid-line plane.
                var elevationPlanes = elementService.GetUniquePlanesWithPhysicalElements().Where(x => x.IsVerticalPlane())
                    .Where(x => !gridLinePlanes.Contains(x));

                string gridLineLayer = architectureLanguage.GridLines.UppercaseFirst();
                string elevationLayer = architectureLanguage.Elevation.UppercaseFirst()+" "+geometryLanguage.Lines;
                if (gridLinePlanes.Any())
                {
                    Button(gridLineLayer, gridLineLayer,pdfIcons.GridLineIcon);
                }
                // An elevation button needs grid lines as well, so a plan with elevation planes
                // but no grid lines gets neither button.
                if (gridLinePlanes.Any() && elevationPlanes.Any())
                {
                    Button(elevationLayer, elevationLayer
                        , pdfIcons.GridLineIcon);
                }
            }

            // Only the three load-combination plans reach the reaction button. FloorPlan and
            // SurfaceLoadPlanLoadCases break out, and the default branch excludes
            // SurfaceLoadPlanLoadCombinations explicitly.
            switch (storeyFloorPlanEnum)
            {
                case StoreyFloorPlan.StoreyFloorPlanEnum.FloorPlan:
                    break;
                case StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases:
                    break;
                default:
                    
                    if (storeyFloorPlanEnum != StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations&&buildingSelector.Shells().GetFEMMarks().Any())
                    {
                        // The layer is named with the line-loads word while the button shows the
                        // reactions word; the load drawers must use this same layer name.
                        string layer = mechanicsLanguage.LineLoads;
                        Canvas.Layer.Name(layer).HideInLayers().Build();
                        Button(layer, mechanicsLanguage.Reactions.UppercaseFirst() , pdfIcons.ReactionLoadIcon);
                    }

                    break;
            }

            // Anchorages qualify when the absolute Z of the truss left vector is within 1e-4 of 1.
            // For example, Z = -0.99995 gives 0.00005 and passes, while Z = 0.999 gives 0.001 and
            // fails. No layer is registered here, unlike the other element groups.
            if (buildingSelector.Bars().GetRebarAnchorage().ToList().Where(x => Math.Abs(Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10,-4)).ToList().Any())
            {
                string layer = ElementType.RebarAnchorage.ToString();
                Button(layer, elementTypesLanguage.Anchorages, pdfIcons.RebarIcon);
            }

            if (ShowStoreyObjects.SpanDirectionsIsDrawn)
            {
                // Span directions only exist for covers or panels, so the button is skipped when
                // both repositories are empty.
                if (unitOfWork.CoverRepository.Any() || unitOfWork.PanelRepository.Any())
                {
                    Button("SpanDirection", mechanicsLanguage.SpanDirection.UppercaseFirst() , pdfIcons.SpanDirectionIcon,2);
                }
            }

            if (StoreyFloorPlanEnum == StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases || StoreyFloorPlanEnum ==StoreyFloorPlan.StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations)
            {
                // The ArrowText layer starts visible but is hidden from the viewer's layer list.
                // On A4 output it is also hidden in view, so load values stay off until toggled.
                var layerBuilder =  pdfBuilder.ContinueCanvas().Layer.Name("ArrowText").HideInLayers();
                if (unitOfWork.PrintSettingsRepository.GetPrintFormat() ==PrintFormat.A4Format)
                {
                    layerBuilder.HideInView();
                }

                layerBuilder.Build();
                // When no storey is selected, every surface load counts; otherwise only loads on
                // the storey plane count. A button is added only if at least one of them has a
                // non-constant force.
                if (unitOfWork.SurfaceLoadRepository.GetAll()
                    .Where(x => buildingSelector.Location.Get.Storey() == null ||buildingSelector.Location.Get.Storey().GetStoreyPlane().Equals(x.GetPlane())).Where(x => x.IsForceConstant() == false).Any())
                {
                    Button("ArrowText", mechanicsLanguage.Load.UppercaseFirst()+" "+language.Values , pdfIcons.LoadArrowTextIcon,2);
                }
            }
        }
        /// <summary>
        /// This helper and the five below it each run one drawer only when its display flag is set,
        /// so disabled groups add no content.
        /// </summary>
        private void GridLines()
        {
            if (ShowStoreyObjects.GridLinesIsDrawn)
            {
                pdfCanvasGridLines.DrawGridLines();
            }
        }

        /// <summary>
        /// Shells get the shared dimension collector and the isolate flag so they can contribute
        /// dimension points and mark non-stabilizing elements.
        /// </summary>
        private void Shells()
        {
            if (ShowStoreyObjects.ShellsIsDrawn)
            {
                pdfCanvasStoreyShells.Create(pdfCanvasDimensionLines, ShowStoreyObjects.StabilizingSystemIsolate);
            }
        }

        private void Columns()
        {
            if (ShowStoreyObjects.ColumnsIsDrawn)
            {
                // Columns and beams also receive the plan type, which the other drawers are not
                // given.
                pdfCanvasColumns.Create(pdfCanvasDimensionLines, ShowStoreyObjects.StabilizingSystemIsolate,StoreyFloorPlanEnum);
            }
        }

        private void HorizontalBeams()
        {
            if (ShowStoreyObjects.BeamsIsDrawn)
            {
                pdfCanvasBeams.Create(pdfCanvasDimensionLines, ShowStoreyObjects.StabilizingSystemIsolate,StoreyFloorPlanEnum);
            }
        }

        private void Anchorages()
        {
            if (ShowStoreyObjects.RebarAnchorageIsDrawn)
            {
                pdfCanvasAnchorages.Create(pdfCanvasDimensionLines, ShowStoreyObjects.StabilizingSystemIsolate);
            }
        }

        private void DimensionLines()
        {
            if (ShowStoreyObjects.DimensionLinesIsDrawn)
            {
                pdfCanvasDimensionLines.Create();
            }
        }

        private void SpanDirection()
        {
            if (ShowStoreyObjects.SpanDirectionsIsDrawn)
            {
                pdfCanvasSpanDirections.Create();
            }
        }
        private void CoordinateSystem()
        {
            if (ShowStoreyObjects.CoordinateSystem )
            {
                pdfCanvasCoordinateSystem.Create();
            }
        }
        /// <summary>
        /// Tags is always registered and hidden in view, so element names start off until the
        /// reader presses the Tags button. The method returns early when dimension lines are off,
        /// so the NonStabilizingElement layer is only registered when dimension lines are drawn.
        /// </summary>
        private void AddLayer()
        {
            Canvas.Layer.Name("Tags").HideInView().HideInLayers().Build();
            if (ShowStoreyObjects.DimensionLinesIsDrawn == false)
            {
                return;
            }
            Canvas.Layer.Name("DimensionLines").HideInLayers().Build();

            // Seeds the collector with the minimum and maximum corners of the location's 2D
            // bounding box before any element adds its own points.
            pdfCanvasDimensionLines.AddPoint(buildingSelector.Location.Get.BoundingBox2D().MinimumPoint).AddPoint(buildingSelector.Location.Get.BoundingBox2D().MaximumPoint);

            if (ShowStoreyObjects.StabilizingSystemIsolate)
            {
                Canvas.Layer.Name("NonStabilizingElement").HideInLayers().Build();
            }

        }
        /// <summary>
        /// Uses an icon registered by name reference; width defaults to 1, while dimension lines,
        /// span direction and load values pass 2. The height is always 1.3.
        /// </summary>
        private void Button(string layerName, string description, IPdfIcon pdfIcon,double width=1)
        {
            Canvas.AddHideLayerButton().InsertionPoint().RelativeToLast().Offset(0, -0.5).RectanglePosition(LocationRectangle.LeftBottom)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Icon(pdfIcon.GetNameReference()).Width(width).Height(1.3).Description(description).AddToLayer(layerName).Build();   
        }
          /// <summary>
          /// Same placement as the other overload, but it embeds an iText block element directly,
          /// as the inline Tags icon needs.
          /// </summary>
          private void Button(string layerName, string description, iText.Layout.Element.IBlockElement pdfIcon,double width=1)
        {
            Canvas.AddHideLayerButton().InsertionPoint().RelativeToLast().Offset(0, -0.5).RectanglePosition(LocationRectangle.LeftBottom)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Icon(pdfIcon).Width(width).Height(1.3).Description(description).AddToLayer(layerName).Build();   
        } 
    }
}
