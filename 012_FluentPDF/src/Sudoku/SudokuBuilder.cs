/*
 * Builds an interactive sudoku on a PDF canvas in which all game state lives in optional-content
 * layers and in the clicks that switch them. Build generates a puzzle and creates the layers: one
 * per selectable number, one per tool mode, and for each empty cell one per value for entered
 * numbers and one per value for pencil marks. It then draws the cells, number bar, tool buttons
 * and the hint, reset and info controls, and finally scales and builds the canvas. Clickable
 * shapes carry SetOcgState actions that turn layers on, off or toggle them, and layer memberships
 * that need all or any of several layers make an element appear only when a combination of states
 * holds. The layer lists are filled while cells are drawn and read later by the reset pop-up, so
 * the drawing order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using iText.Layout.Element;

namespace FluentPDF.Sudoku
{
    /// <summary>
    /// Fluent builder whose setters only store options; nothing is drawn until Build, which reads
    /// the stored position, alignment, size and level.
    /// </summary>
    public class SudokuBuilder : ISudokuBuilder, IRelativeToPage<ISudokuBuilder, ISudokuBuilder>
    {
        /// <summary>
        /// Target document: every canvas, layer, shape and image is added through it, and Build
        /// returns it so the caller can continue the chain.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Names of the per-number 'v=Same' layers, filled by CreateSameValueLayers. Number bar and
        /// cell actions turn one of them on and all others off, so selecting a number deselects the
        /// rest.
        /// </summary>
        private List<string> sameValueLayerNameList;
        /// <summary>
        /// Entered-value layers of the given cells, created visible; the reset pop-up's YES action
        /// turns all of these back on.
        /// </summary>
        private List<string> initialLayerNameList;
        /// <summary>
        /// Entered-value and pencil-mark layers of every empty cell; the reset pop-up's YES action
        /// turns all of these off, clearing entries and pencil marks.
        /// </summary>
        private List<string> changedLayerNameList;

        /// <summary>
        /// Page coordinates of the canvas anchor, set by RelativeToPage or HereAt. Which point of
        /// the canvas sits here comes from the two alignment fields.
        /// </summary>
        private double insertionPointX = 0;
        private double insertionPointY = 0;
        
        /// <summary>
        /// Target size passed to ScaleToSizeAtBuild. The drawing itself uses 10 units per cell and
        /// is scaled to this width and height.
        /// </summary>
        private double height = 130;
        private double width = 105;
        private VerticalAlignment verticalAlignment = FluentPDF.Enum.VerticalAlignment.Middle;
        private HorizontalAlignment horizontalAlignment = FluentPDF.Enum.HorizontalAlignment.Center;
        /// <summary>
        /// Difficulty handed to the generator and printed above the grid by DrawDifficultyLevel.
        /// </summary>
        private SudokuLevel level = SudokuLevel.Medium;

        /// <summary>
        /// Build reference names. The grid border registers gridBuildReference, and the number bar,
        /// tool buttons, hint button and difficulty label are placed as offsets from it. The hint,
        /// reset and info controls chain from one another in that order.
        /// </summary>
        private readonly string gridBuildReference = "SudokuGrid";
        private readonly string hintButtonBuildReference = "HintButton";
        private readonly string resetButtonBuildReference = "ResetButton";
        private readonly string infoIconBuildReference = "InfoIcon";

        public SudokuBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Stores the level for Build; it affects only the generated puzzle and the label text.
        /// </summary>
        public ISudokuBuilder Level(SudokuLevel level)
        {
            this.level = level;
            return this;
        }

        /// <summary>
        /// Runs the whole construction: positions a new canvas, creates the two hint layers,
        /// generates the puzzle, draws everything, then scales and builds the canvas. The builder
        /// passed to the constructor is returned.
        /// </summary>
        public IPdfBuilder Build()
        {
            // Maps the alignment pair to the rectangle position of the canvas that is anchored at
            // the insertion point.
            var locationRectangle = Conversion.GetLocationRectangle(horizontalAlignment, verticalAlignment);
            // The canvas must exist before any ContinueCanvas call, since every later layer,
            // membership and shape is added to it.
            pdfBuilder.Add.Canvas()
                .RelativeToPage(insertionPointX, insertionPointY)
                .RectanglePosition(locationRectangle);
            
            // HintOff starts visible and HintOn hidden, so the eye-slash icon shows and the
            // wrong-value highlights stay hidden until the hint button is clicked.
            CreateLayer(GetHintOnLayerName(), false);
            CreateLayer(GetHintOffLayerName(), true);

            // Fresh lists for this build; DrawCells fills them and CreateResetPopUpWindow reads
            // them.
            initialLayerNameList = new List<string>();
            changedLayerNameList = new List<string>();
            
            // The generator yields three grids: the raw puzzle, a savepoint used as the given
            // cells (0 marks an empty cell), and the solution derived from both.
            var generator = new SudokuGenerator();
            generator.Level = level;
            var predefinedValues = generator.GeneratePuzzle();
            var savepoint = generator.CreateSolvablePuzzle(predefinedValues);
            
            // Values 1 to 9 drive every per-value loop below. The given grid's first dimension
            // sets the grid size in DrawGrid and CreateSolutionValidation.
            SudokuCreateSettings settings = new SudokuCreateSettings
            {
                PossibleValuesList = new List<int>{1, 2, 3, 4, 5, 6, 7, 8, 9},
                PredefinedValues = savepoint,
                CorrectValues = generator.CreateSolution(predefinedValues, savepoint),
            };
            
            // Layers are created before any drawing, because elements and memberships refer to
            // them by name.
            CreateSudoku(settings);

            // Scaling is set up on the finished drawing and applied when the canvas is built on
            // the next line.
            pdfBuilder.ContinueCanvas().Scaling().ScaleToSizeAtBuild(width, height);
            pdfBuilder.ContinueCanvas().Build();
            return pdfBuilder;
        }
        
        /// <summary>
        /// Height and Width only store the target size that Build passes to ScaleToSizeAtBuild.
        /// </summary>
        public ISudokuBuilder Height(double height)
        {
            this.height = height;
            return this;
        }
        
        public ISudokuBuilder HorizontalAlignment(HorizontalAlignment horizontalAlignment)
        {
            this.horizontalAlignment = horizontalAlignment;
            return this;
        }
        
        public ISudokuBuilder VerticalAlignment(VerticalAlignment verticalAlignment)
        {
            this.verticalAlignment = verticalAlignment;
            return this;
        }
        
        public ISudokuBuilder Width(double width)
        {
            this.width = width;
            return this;
        }

        /// <summary>
        /// Anchors the canvas at absolute page coordinates; the alignment fields choose which point
        /// of the canvas lands there.
        /// </summary>
        public ISudokuBuilder RelativeToPage(double x, double y)
        {
            insertionPointX = x;
            insertionPointY = y;

            return this;
        }

        /// <summary>
        /// Keeps the given x but takes y from the builder's current vertical cursor on the page, so
        /// the puzzle follows whatever content was added before it.
        /// </summary>
        public ISudokuBuilder HereAt(double x)
        {
            insertionPointX = x;
            insertionPointY = pdfBuilder.Get.YCursorPositionPage();

            return this;
        }


        /// <summary>
        /// Layers come first, then drawing: the drawing steps read sameValueLayerNameList, which
        /// CreateLayers fills.
        /// </summary>
        private void CreateSudoku(SudokuCreateSettings settings)
        {
            CreateLayers(settings);
            DrawElements(settings);
        }
        
        private void CreateLayers(SudokuCreateSettings settings)
        {
            CreateSameValueLayers(settings);
            CreateFeatureLayers();
        }

        /// <summary>
        /// Creates one hidden 'v=Same' layer for each positive value and records its name. With
        /// values 1 to 9 this gives nine layers, the set that number bar clicks switch between. A
        /// value of 0 or less gets no layer.
        /// </summary>
        private void CreateSameValueLayers(SudokuCreateSettings settings)
        {
            sameValueLayerNameList = new List<string>();

            for (int i = 0; i < settings.PossibleValuesList.Count; i++)
            {
                if (settings.PossibleValuesList[i] > 0)
                {
                    var sameValueLayerName = GetSameValueLayerName(settings.PossibleValuesList[i]);
                    sameValueLayerNameList.Add(sameValueLayerName);
                    CreateLayer(sameValueLayerName, false);
                }
            }
        }

        /// <summary>
        /// Creates three hidden tool-mode layers, for magic wand, pen mark and eraser. The icon
        /// buttons toggle them, and memberships combine them with cell layers to enable
        /// tool-specific click areas.
        /// </summary>
        private void CreateFeatureLayers()
        {
            var magicWandFeatureLayerName = GetMagicWandFeatureLayerName();
            CreateLayer(magicWandFeatureLayerName, false);

            var penmarkFeatureLayerName = GetPenmarkFeatureLayerName();
            CreateLayer(penmarkFeatureLayerName, false);

            var eraserFeatureLayerName = GetEraserFeatureLayerName();
            CreateLayer(eraserFeatureLayerName, false);
        }
        
        /// <summary>
        /// Order matters. DrawCells fills the lists the reset pop-up's YES action is built from.
        /// DrawGrid registers the grid reference that the panel, hint button and difficulty label
        /// are placed against. DrawHintButton, DrawResetButton and DrawInfoIcon each register the
        /// reference the next one is placed from.
        /// </summary>
        private void DrawElements(SudokuCreateSettings settings)
        {
            DrawUIPanel(settings);
            DrawCells(settings);
            CreateSolutionValidation(settings.CorrectValues);
            // Grid size comes from the given grid's row count; for 9 rows the grid spans 90 units.
            DrawGrid(settings.PredefinedValues.GetLength(0));
            DrawHintButton();
            DrawResetButton();
            DrawInfoIcon();
            CreateResetPopUpWindow();
            DrawDifficultyLevel();
        }

        /// <summary>
        /// Draws the number bar, one cell per possible value, and the three tool buttons. All of
        /// them sit at negative y offsets from the grid's left-bottom corner.
        /// </summary>
        private void DrawUIPanel(SudokuCreateSettings settings)
        {
            DrawFeatureActivationElements();
            
            int textSize = 25;
            for (int i = 0; i < settings.PossibleValuesList.Count; i++)
            {
                CreateNumberBarCell(i, settings.PossibleValuesList[i], textSize);
            }

            // Each tool button gets a PribeDex icon for its inactive look and a white copy shown
            // over a filled circle while active. Every button turns the other two tool layers off,
            // so after any button click at most one tool is on.
            int fontSize = 25;
            
            // Buttons sit 30 units apart, at x = 15, 45 and 75 from the grid's left edge.
            DrawFeatureWithIcon(15, GetMagicWandFeatureLayerName(), 
                new List<string>{GetPenmarkFeatureLayerName(), GetEraserFeatureLayerName()}, 
                pdfBuilder.Add.Images().FontAwesomeSolid()
                .Magic().Size(fontSize).Color(Color.PribeDex).Build(),
                pdfBuilder.Add.Images().FontAwesomeSolid()
                    .Magic().Size(fontSize).Color(Color.White).Build());
            
            
            DrawFeatureWithIcon(45, GetPenmarkFeatureLayerName(),
                new List<string>{ GetMagicWandFeatureLayerName(), GetEraserFeatureLayerName()}, 
                pdfBuilder.Add.Images().FontAwesomeSolid()
                    .Pen().Size(fontSize).Color(Color.PribeDex).Build(),
                pdfBuilder.Add.Images().FontAwesomeSolid()
                    .Pen().Size(fontSize).Color(Color.White).Build());
            
            DrawFeatureWithIcon(75, GetEraserFeatureLayerName(),
                new List<string>{ GetMagicWandFeatureLayerName(), GetPenmarkFeatureLayerName()}, 
                pdfBuilder.Add.Images().FontAwesomeSolid()
                    .Eraser().Size(fontSize).Color(Color.PribeDex).Build(),
                pdfBuilder.Add.Images().FontAwesomeSolid()
                    .Eraser().Size(fontSize).Color(Color.White).Build());
        }

        /// <summary>
        /// Adds one invisible placeholder, a closed line from (0, 0) to (10, 10) with no stroke, to
        /// each tool layer, so every tool layer has content drawn directly on it.
        /// </summary>
        private void DrawFeatureActivationElements()
        {
            var magicWandLayerName = GetMagicWandFeatureLayerName();
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(10, 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(magicWandLayerName)
                .Build();
            
            var penmarkLayerName = GetPenmarkFeatureLayerName();
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(10, 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(penmarkLayerName)
                .Build();
            
            var eraserLayerName = GetEraserFeatureLayerName();
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(10, 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(eraserLayerName)
                .Build();
        }

        /// <summary>
        /// Draws number bar cell index as a 10 by 10 square at x index*10 to index*10+10 and y
        /// offset -12 to -2 from the grid's left-bottom corner. For index 3 (value 4) that is x 30
        /// to 40, centered at (35, -7). It stacks three pieces: a click area, the idle number, and
        /// a filled circle with a white number shown while that number is selected.
        /// </summary>
        private void CreateNumberBarCell(int index, int value, int textSize)
        {
            var sameValueLayerName = GetSameValueLayerName(value);
            // All the other same-value layers, turned off when this number is chosen so only one
            // number is selected at a time.
            var sameValueLayersToBeOff = sameValueLayerNameList.Where(s => s != sameValueLayerName).ToList();

            int midPointX = index * 10 + 5;
            int midPointY = -7;
            int insertPointX = index * 10;
            int insertPointY = -12;
            var locationRectangle = LocationRectangle.LeftBottom;

            // Invisible square click area on no layer: it always selects this value by turning its
            // same-value layer on and the others off.
            pdfBuilder.ContinueCanvas().AddShape()
                .MoveTo()
                    .RelativeToBuildReference(gridBuildReference)
                    .Offset(insertPointX, insertPointY)
                    .RectanglePosition(locationRectangle)
                .LineTo()
                    .RelativeToBuildReference(gridBuildReference)
                    .Offset(insertPointX, insertPointY + 10)
                    .RectanglePosition(locationRectangle)
                .LineTo()
                    .RelativeToBuildReference(gridBuildReference)
                    .Offset(insertPointX + 10, insertPointY + 10)
                    .RectanglePosition(locationRectangle)
                .LineTo()
                    .RelativeToBuildReference(gridBuildReference)
                    .Offset(insertPointX + 10, insertPointY)
                    .RectanglePosition(locationRectangle)
                .Close()
                .Set().Stroke(Color.None)
                .Action.SetOcgState().AddOnLayers(GetSameValueLayerName(value)).AddOffLayers(sameValueLayersToBeOff).Build().Build();

            // Idle label in PribeDex color, drawn at the cell center.
            pdfBuilder.ContinueCanvas()
                .AddText()
                    .InsertionPoint()
                        .RelativeToBuildReference(gridBuildReference)
                        .Offset(midPointX, midPointY)
                        .RectanglePosition(locationRectangle)
                    .Append(value.ToString())
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .TextStyle.Color(Color.PribeDex)
                    .Size(textSize).Bold()
                .Return()
                .AddToLayer(GetInactiveNumberBarCellLayerName(value))
                .Build();
            
            // Selected look: the filled circle sits on the same-value layer, so it appears only
            // while this value is selected. Clicking it turns that layer off again, deselecting
            // the number.
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .Circle().Center()
                    .RelativeToBuildReference(gridBuildReference)
                    .Offset(midPointX, midPointY)
                    .RectanglePosition(locationRectangle)
                .Radius(5)
                .Set()
                .Fill(Color.PribeDex)
                .AddToLayer(sameValueLayerName)
                .Action.SetOcgState().AddOffLayers(sameValueLayerName).Build()
                .Build();
            
            // White number over the circle, on the same layer, so it appears and disappears with
            // the circle.
            pdfBuilder.ContinueCanvas()
                .AddText()
                    .InsertionPoint()
                        .RelativeToBuildReference(gridBuildReference)
                        .Offset(midPointX, midPointY)
                        .RectanglePosition(locationRectangle)
                        .Append(value.ToString())
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                        .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                        .TextStyle.Color(Color.White)
                    .Size(textSize).Bold()
                .Return()
                .AddToLayer(sameValueLayerName)
                .Build();
        }

        /// <summary>
        /// Builds one tool button at offSetX, 22 units below the grid's left-bottom corner. It
        /// draws an invisible circle of radius 7 that toggles featureLayer and turns offLayers off,
        /// and the inactive icon on no layer. A filled circle and activeIcon on featureLayer cover
        /// the inactive icon while the tool is on.
        /// </summary>
        private void DrawFeatureWithIcon(int offSetX, string featureLayer, List<string> offLayers, 
            BlockElementAction inactiveIcon, BlockElementAction activeIcon)
        {
            int offSetY = -22;
            double radius = 7;
            LocationRectangle locationRectangle = LocationRectangle.LeftBottom;

            // Click target; because the action toggles, a second click on the same button turns
            // that tool off.
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .Circle().Center().RelativeToBuildReference(gridBuildReference).Offset(offSetX, offSetY)
                .RectanglePosition(locationRectangle).Radius(radius).Set().Stroke(Color.None)
                .Action.SetOcgState().AddToggleLayers(featureLayer).AddOffLayers(offLayers).Build().Build();
            
            // The inactive icon is always drawn; the active circle and icon are added after it at
            // the same spot.
            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint().RelativeToBuildReference(gridBuildReference).Offset(offSetX, offSetY)
                .RectanglePosition(locationRectangle)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Add(inactiveIcon)
                .Build();
            
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .Circle().Center().RelativeToBuildReference(gridBuildReference).Offset(offSetX, offSetY)
                .RectanglePosition(locationRectangle).Radius(radius).Set()
                .Fill(Color.PribeDex)
                .AddToLayer(featureLayer)
                .Build();
            
            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint().RelativeToBuildReference(gridBuildReference).Offset(offSetX, offSetY)
                .RectanglePosition(locationRectangle)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .AddToLayer(featureLayer)
                .Add(activeIcon)
                .Build();
        }

        /// <summary>
        /// Visits every cell row by row. A nonzero given value makes a fixed cell and 0 makes an
        /// input cell. Both callees take column before row, matching the 'column:row=value' layer
        /// names.
        /// </summary>
        private void DrawCells(SudokuCreateSettings settings)
        {
            for (int row = 0; row < settings.PredefinedValues.GetLength(0); row++)
            {
                for (int column = 0; column < settings.PredefinedValues.GetLength(1); column++)
                {
                    var predefinedValue = settings.PredefinedValues[row, column];

                    if (predefinedValue != 0) 
                    {
                        CreatePredefinedCell(column, row, predefinedValue);
                    }
                    else 
                    {
                        CreateInputCell(settings, column, row);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an empty cell: 18 hidden layers (one entered and one pencilled per value), the
        /// cell-wide eraser, then for each value the click areas of every tool, the entered number,
        /// a hint highlight if that value is wrong here, and a same-value highlight. Click areas
        /// are stacked by z-index: number bar entry 3, number bar undo 6, magic wand, pen mark and
        /// erase-all 7, erase-one 8, pen mark undo 9.
        /// </summary>
        private void CreateInputCell(SudokuCreateSettings settings, int column, int row)
        {
            var singleTextLayersForCell = CreateSingleTextLayersForCell(settings.PossibleValuesList, column, row);
            // Every layer of an input cell joins changedLayerNameList, so the reset YES button can
            // turn them all off.
            changedLayerNameList.AddRange(singleTextLayersForCell);
            var multipleTextLayersForCell = CreateMultipleTextLayersForCell(
                settings.PossibleValuesList, column, row);
            changedLayerNameList.AddRange(multipleTextLayersForCell);
            CreateEraserFunctionForCell(column, row, singleTextLayersForCell, multipleTextLayersForCell);
            
            for (int i = 0; i < settings.PossibleValuesList.Count; i++)
            {
                var value = settings.PossibleValuesList[i];
                // Layer 'column:row=value' holds the number as entered in this cell.
                var singleValueLayer = GetSingleValueLayerName(column, row, value);
                
                CreateNumberBarInputCell(column, row, value, singleTextLayersForCell, multipleTextLayersForCell);
                CreateMagicWandSelectionCell(column, row, value);
                CreatePenmarkInputCell(column, row, value, singleTextLayersForCell);
                CreateEraserFunctionForIndividualCell(column, row, value);
                // The entered number, size 12, at the cell center (column*10+5, row*10+5); for
                // column 2, row 4 that is (25, 45).
                pdfBuilder.ContinueCanvas()
                    .AddText()
                    .InsertionPoint(column * 10 + 5, row * 10 + 5)
                    .Append(value.ToString())
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .TextStyle.Color(Color.PribeDex)
                    .Size(12)
                    .Return()
                    .AddToLayer(GetSingleValueLayerName(column, row, value))
                    .SetZIndex(3)
                    .Build();
                
                // A wrong value gets a pink background at z-index 2, shown only while this value
                // is entered and HintOn is on. The value != 0 test matters only for value lists
                // that contain 0.
                if (settings.CorrectValues[row, column] != value && value != 0)
                {
                    var hintLayer = GetHintLayerMembershipName(column, row, value);
                    CreateLayerMembership(hintLayer, new List<string> {singleValueLayer, GetHintOnLayerName()});

                    pdfBuilder.ContinueCanvas()
                        .AddShape()
                        .MoveTo(column * 10, row * 10)
                            .LineTo(column * 10, row * 10 + 10)
                            .LineTo(column * 10 + 10, row * 10 + 10)
                            .LineTo(column * 10 + 10, row * 10)
                            .Close()
                        .Set()
                        .Fill(Color.Pink)
                        .AddToLayer(hintLayer)
                        .SetZIndex(2)
                        .Build();
                }

                // Drawn last for this value, at z-index 1, beneath the number and the pink hint.
                CreateSameValueBackgroundInputCell(column, row, value, singleValueLayer);
            }
        }

        /// <summary>
        /// Creates one hidden 'column:row=value' layer per value for an entered number and returns
        /// the names in value order; nine values give nine layers.
        /// </summary>
        private List<string> CreateSingleTextLayersForCell(List<int> valueList, int column, int row)
        {
            var singleValueLayersForCell = new List<string>();
            for (int i = 0; i < valueList.Count; i++)
            {
                var value = valueList[i];
                var singleValueLayerName = GetSingleValueLayerName(column, row, value);
                CreateLayer(singleValueLayerName, false);
                singleValueLayersForCell.Add(singleValueLayerName);
            }

            return singleValueLayersForCell;
        }
        
        /// <summary>
        /// Creates one hidden pencil-mark layer per value. The ';Multiple' suffix keeps it distinct
        /// from the entered-value layer of the same cell and value.
        /// </summary>
        private List<string> CreateMultipleTextLayersForCell(List<int> valueList, int column, int row)
        {
            var multipleValueLayerListForCell = new List<string>();
            for (int i = 0; i < valueList.Count; i++)
            {
                var value = valueList[i];
                var mutipleValueLayerName = GetMultipleValueLayerName(column, row, value);
                CreateLayer(mutipleValueLayerName, false);
                multipleValueLayerListForCell.Add(mutipleValueLayerName);
            }

            return multipleValueLayerListForCell;
        }

        /// <summary>
        /// Builds a given cell. Its 'column:row=value' layer is created visible and recorded in
        /// initialLayerNameList, so reset restores it. It draws a click area that selects this
        /// value, the black number, a background on the same-value layer, and a magic-wand click
        /// area.
        /// </summary>
        private void CreatePredefinedCell(int column, int row, int predefinedValue)
        {
            var sameValueLayerName = GetSameValueLayerName(predefinedValue);
            var sameValueLayersToBeOff = sameValueLayerNameList.Where(s => s != sameValueLayerName).ToList();
            var layerName = GetSingleValueLayerName(column, row, predefinedValue);
            CreateLayer(layerName, true);
            initialLayerNameList.Add(layerName);

            // Invisible diagonal shape spanning the cell, on no layer: clicking selects this
            // cell's value, turning its same-value layer on and the others off.
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .Action.SetOcgState().AddOnLayers(sameValueLayerName).AddOffLayers(sameValueLayersToBeOff)
                .Build().Build();

            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint(column * 10 + 5, row * 10 + 5)
                .Append(predefinedValue.ToString())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.Black)
                .Return()
                .AddToLayer(layerName)
                .SetZIndex(2)
                .Build();
            
            // Highlight square on the same-value layer at z-index 1, shown while this number is
            // selected, beneath the number at z-index 2.
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10, row * 10 + 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .LineTo(column * 10 + 10, row * 10)
                .Close()
                .Set()
                .Fill(Color.ToolTipBackground)
                .AddToLayer(sameValueLayerName)
                .SetZIndex(1)
                .Build();

            // Needs both the cell's number layer and the magic wand layer on; at z-index 4 it
            // repeats the selection action while the wand is active.
            var magicWandClickableCellLayerMembershipName = 
                GetMagicWandClickableCellLayerMembershipName(column, row, predefinedValue);
            CreateLayerMembership(magicWandClickableCellLayerMembershipName, 
                new List<string>{layerName, GetMagicWandFeatureLayerName()});
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(magicWandClickableCellLayerMembershipName)
                .Action.SetOcgState().AddOnLayers(sameValueLayerName).AddOffLayers(sameValueLayersToBeOff)
                .Build()
                .SetZIndex(4)
                .Build();
        }
        
        /// <summary>
        /// Entry click for one value in an empty cell. The z-index 3 area lies on the value's
        /// same-value layer, so it shows only while that number is selected in the bar. Clicking
        /// shows the number and hides the cell's other entered numbers and all its pencil marks.
        /// For value 4 in cell (2, 4) it turns '2:4=4' on, and turns off every other '2:4=v' and
        /// every '2:4=v;Multiple'.
        /// </summary>
        private void CreateNumberBarInputCell(int column, int row, int value, 
            List<string> singleTextLayers, List<string> multipleTextLayers)
        {
            List<string> layersToBeOff = new List<string>();
            var textLayerName = GetSingleValueLayerName(column, row, value);
            
            var singleTextLayersToBeOff = singleTextLayers.Where(s => s != textLayerName).ToList();
            layersToBeOff.AddRange(singleTextLayersToBeOff);
            
            layersToBeOff.AddRange(multipleTextLayers);
            
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(GetSameValueLayerName(value))
                .Action.SetOcgState().AddOnLayers(textLayerName).AddOffLayers(layersToBeOff)
                .Build().SetZIndex(3).Build();
            
            // Undo needs the value selected and that same value already entered. At z-index 6 it
            // lies above the entry area, so clicking the cell again with the same number clears
            // it.
            var numberBarUndoClickableCellLayerMembershipName = 
                GetNumberBarUndoClickableCellLayerMembershipName(column, row, value);
            CreateLayerMembership(numberBarUndoClickableCellLayerMembershipName, 
                new List<string>{GetSameValueLayerName(value), GetSingleValueLayerName(column, row, value)});
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(numberBarUndoClickableCellLayerMembershipName)
                .Action.SetOcgState().AddOffLayers(GetSingleValueLayerName(column, row, value))
                .Build()
                .SetZIndex(6)
                .Build();
        }
        
        /// <summary>
        /// When the wand is on and this cell shows value, a z-index 7 click selects that value in
        /// the bar, turning its same-value layer on and the others off. This picks a number
        /// straight from the grid.
        /// </summary>
        private void CreateMagicWandSelectionCell(int column, int row, int value)
        {
            var clickableCellLayerMembershipName = GetMagicWandClickableCellLayerMembershipName(column, row, value);
            
            CreateLayerMembership(clickableCellLayerMembershipName, 
                new List<string>{GetMagicWandFeatureLayerName(), GetSingleValueLayerName(column, row, value)});
            
            var sameValueLayerName = GetSameValueLayerName(value);
            var sameValueLayersToBeOff = sameValueLayerNameList.Where(s => s != sameValueLayerName).ToList();
            
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(clickableCellLayerMembershipName)
                .Action.SetOcgState().AddOnLayers(sameValueLayerName).AddOffLayers(sameValueLayersToBeOff)
                .Build()
                .SetZIndex(7)
                .Build();
        }
        
        /// <summary>
        /// Pen mark click area, shown while the pen tool is on and this value is selected. Clicking
        /// turns on this value's pencil mark and turns off all entered values of the cell, so the
        /// cell switches from an entered number to pencil marks.
        /// </summary>
        private void CreatePenmarkInputCell(int column, int row, int value, List<string> singleTextLayers)
        {
            var penmarkClickableCellLayerMembershipName = GetPenmarkClickableCellLayerMembershipName(column, row, value);
            CreateLayerMembership(penmarkClickableCellLayerMembershipName, 
                new List<string>{GetPenmarkFeatureLayerName(), GetSameValueLayerName(value)});
            
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(penmarkClickableCellLayerMembershipName)
                .Action.SetOcgState().AddOnLayers(GetMultipleValueLayerName(column, row, value))
                .AddOffLayers(singleTextLayers)
                .Build().SetZIndex(7).Build();

            // Places each pencil mark on a 3 by 3 sub-grid in steps of 2.5. The x offset
            // ((value-1)%3)*2.5+2.5 gives 2.5, 5 or 7.5. Integer division (value-1)/3 picks the y
            // offset 7.5, 5 or 2.5. Value 1 lands at (+2.5, +7.5), 5 at the center (+5, +5) and 9
            // at (+7.5, +2.5).
            double midPointX = (column * 10 + (((value - 1) % 3) * 2.5 + 2.5));
            double midPointY = (row * 10 + (7.5 - (((value - 1) / 3) * 2.5)));
            
            pdfBuilder.ContinueCanvas()
                .AddText().InsertionPoint(midPointX, midPointY)
                .Append(value.ToString())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.DarkGray)
                .Size(7).Return()
                .AddToLayer(GetMultipleValueLayerName(column, row, value))
                .SetZIndex(8)
                .Build();
            
            // Pen undo needs the pen on, the value selected and its pencil mark already shown. At
            // z-index 9 it sits above the set area, so a second click removes the mark.
            var penmarkUndoClickableCellLayerMembershipName = 
                GetPenmarkUndoClickableCellLayerMembershipName(column, row, value);
            CreateLayerMembership(penmarkUndoClickableCellLayerMembershipName, 
                new List<string>{GetPenmarkFeatureLayerName(), GetSameValueLayerName(value), 
                    GetMultipleValueLayerName(column, row, value)});
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(penmarkUndoClickableCellLayerMembershipName)
                .Action.SetOcgState().AddOffLayers(GetMultipleValueLayerName(column, row, value))
                .Build()
                .SetZIndex(9)
                .Build();
        }

        /// <summary>
        /// Cell-wide eraser: while the eraser layer is on, a z-index 7 click turns off all entered
        /// and pencilled layers of the cell. The AnyOn membership built here covers those same 18
        /// layers.
        /// </summary>
        private void CreateEraserFunctionForCell(int column, int row, List<string> singleTextLayersForCell, 
            List<string> multipleTextLayersForCell)
        {
            var layersToBeOff = new List<string>();
            layersToBeOff.AddRange(singleTextLayersForCell);
            layersToBeOff.AddRange(multipleTextLayersForCell);
            
            var eraseAllValuesLayerMembershipName = GetEraseAllValuesLayerMembershipName(column, row);
            CreateLayerMembershipAnyOn(eraseAllValuesLayerMembershipName, layersToBeOff);
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(GetEraserFeatureLayerName())
                .Action.SetOcgState().AddOffLayers(layersToBeOff)
                .Build()
                .SetZIndex(7)
                .Build();
        }

        /// <summary>
        /// Erase-one area, shown only with the eraser on and this value selected. At z-index 8 it
        /// lies above the cell-wide eraser and clears just this value's entered number and pencil
        /// mark. With no value selected, the erase-one areas stay hidden and the cell-wide eraser
        /// at z-index 7 remains.
        /// </summary>
        private void CreateEraserFunctionForIndividualCell(int column, int row, int value)
        {
            var eraseOneValueLayerMembershipName = GetEraseOneValueLayerMembershipName(column, row, value);
            var layersForEraseOneFunction = new List<string>{GetEraserFeatureLayerName(), GetSameValueLayerName(value)};
            CreateLayerMembership(eraseOneValueLayerMembershipName, layersForEraseOneFunction);
            
            var layersToBeOffDuringEraseFunction = new List<string>
                {GetSingleValueLayerName(column, row, value), GetMultipleValueLayerName(column, row, value)};
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .Close()
                .Set()
                .Stroke(Color.None)
                .AddToLayer(eraseOneValueLayerMembershipName)
                .Action.SetOcgState().AddOffLayers(layersToBeOffDuringEraseFunction)
                .Build()
                .SetZIndex(8)
                .Build();
        }

        /// <summary>
        /// Highlight square for an input cell, shown only while this value is both entered in the
        /// cell and selected in the bar. The membership is built inline with the same AllOn policy
        /// that CreateLayerMembership uses.
        /// </summary>
        private void CreateSameValueBackgroundInputCell(int column, int row, int value, string layerName)
        {
            var sameValueBackgroundLayerMembershipName =
                GetSameValueBackgroundLayerMembershipName(column, row, value);
                
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(sameValueBackgroundLayerMembershipName).AllOn()
                .AddLayer(GetSameValueLayerName(value)).AddLayer(layerName).Build();

            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(column * 10, row * 10)
                .LineTo(column * 10, row * 10 + 10)
                .LineTo(column * 10 + 10, row * 10 + 10)
                .LineTo(column * 10 + 10, row * 10)
                .Close()
                .Set()
                .Fill(Color.ToolTipBackground)
                .AddToLayer(sameValueBackgroundLayerMembershipName)
                .SetZIndex(1)
                .Build();
        }

        /// <summary>
        /// Lists the entered-value layer of the correct number for every cell, given cells
        /// included, since their layers start on. The 'Solution' membership needs all of them on,
        /// so the green check at (size*10+10, 5), which is (100, 5) for a 9 grid, appears once
        /// every cell shows its correct number. Zeros in the solution are skipped.
        /// </summary>
        private void CreateSolutionValidation(int[,] expectedValues)
        {
            var size = expectedValues.GetLength(0);
            var yesValueLayerList = new List<string>();
            
            for (int row = 0; row < size; row++)
            {
                for (int column = 0; column < expectedValues.GetLength(1); column++)
                {
                    var value = expectedValues[row, column];

                    if (value != 0)
                    {
                        yesValueLayerList.Add(GetSingleValueLayerName(column, row, value));
                    }
                }
            }
            
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(GetSolutionLayerMembershipName())
                .AllOn().AddLayers(yesValueLayerList).Build();
            
            var iconSize = 22;
            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint(size * 10 + 10, 5)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .AddToLayer(GetSolutionLayerMembershipName())
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular()
                    .CheckCircleRegular().Size(iconSize).Color(Color.Green).Build())
                .Build();
        }

        private void DrawGrid(int sudokuSize)
        {
            int gridSize = sudokuSize * 10;
            var quadraticsAmount = Math.Sqrt(sudokuSize);

            for (int i = 0; i < sudokuSize + 1; i++)
            {
                // Horizontal lines
                var lineWidth = 0.5;
                // Thick lines mark the box edges.
                if (i % quadraticsAmount == 0)
                {
                    lineWidth = 2;
                }
                
                pdfBuilder.ContinueCanvas()
                    .AddShape()
                    .MoveTo(0, (i * 10))
                    .LineTo(gridSize, (i * 10))
                    .Close()
                    .Set()
                    .Stroke(Color.Black)
                    .LineWidth(lineWidth)
                    .SetZIndex(10)
                    .Build();

                //Vertical lines
                pdfBuilder.ContinueCanvas()
                    .AddShape()
                    .MoveTo((i * 10), 0)
                    .LineTo((i * 10), gridSize)
                    .Close()
                    .Set()
                    .Stroke(Color.Black)
                    .LineWidth(lineWidth)
                    .SetZIndex(10)
                    .Build();
            }

            //Border
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(0, gridSize)
                .LineTo(gridSize, gridSize)
                .LineTo(gridSize, 0)
                .Close()
                .Set()
                .Stroke(Color.Black).LineWidth(2)
                .SetZIndex(10)
                .SetBuildReference(gridBuildReference)
                .Build();
        }
        
        /// <summary>
        /// Two icons share one spot, offset (10, -5) from the grid's right-top corner: eye-slash on
        /// HintOff and eye on HintOn. Each click swaps the two layers, so one icon shows at a time,
        /// and HintOn gates the pink wrong-value squares. Both register hintButtonBuildReference.
        /// </summary>
        private void DrawHintButton()
        {
            int fontSize = 22;
            
            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint().RelativeToBuildReference(gridBuildReference).Offset(10, -5)
                .RectanglePosition(LocationRectangle.RightTop)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .AddToLayer(GetHintOffLayerName())
                .Action.SetOcgState().AddOnLayers(GetHintOnLayerName())
                .AddOffLayers(GetHintOffLayerName()).Build()
                .SetBuildReference(hintButtonBuildReference)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular()
                    .EyeSlashRegular().Size(fontSize).Color(Color.Black).Build())
                .Build();

            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint().RelativeToBuildReference(gridBuildReference).Offset(10, -5)
                .RectanglePosition(LocationRectangle.RightTop)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .AddToLayer(GetHintOnLayerName())
                .Action.SetOcgState().AddOnLayers(GetHintOffLayerName())
                .AddOffLayers(GetHintOnLayerName()).Build()
                .SetBuildReference(hintButtonBuildReference)
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular()
                    .EyeRegular().Size(fontSize).Color(Color.Black).Build())
                .Build();
            
            // Label 2 units below the bottom center of the hint button reference.
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(hintButtonBuildReference).Offset(0, -2)
                .RectanglePosition(LocationRectangle.CenterBottom)
                .Append("Hint")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.Black)
                .Size(9).Return()
                .Build();
        }
        
        /// <summary>
        /// Undo icon 17 units below the hint button's center, on the Reset layer. Its click only
        /// opens the reset pop-up, which carries the actual reset action.
        /// </summary>
        private void DrawResetButton()
        {
            int fontSize = 22;
            
            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint().RelativeToBuildReference(hintButtonBuildReference).Offset(0, -17)
                .RectanglePosition(LocationRectangle.Center)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .AddToLayer(GetResetButtonLayerName())
                .Action.SetOcgState().AddOnLayers(GetAreYouSurePopUpLayerName()).Build()
                .SetBuildReference(resetButtonBuildReference)
                .Add(pdfBuilder.Add.Images().FontAwesomeSolid()
                    .Undo().Size(fontSize).Color(Color.Black).Build())
                .Build();

            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(resetButtonBuildReference).Offset(0, -2)
                .RectanglePosition(LocationRectangle.CenterBottom)
                .Append("Reset")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.Black)
                .Size(9).Return()
                .Build();
        }
        
        /// <summary>
        /// Info icon 17 units below the reset button; it carries a tooltip whose content is the
        /// table from CreateInfoToolTip.
        /// </summary>
        private void DrawInfoIcon()
        {
            int fontSize = 22;

            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint().RelativeToBuildReference(resetButtonBuildReference).Offset(0, -17)
                .RectanglePosition(LocationRectangle.Center)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .SetBuildReference(infoIconBuildReference)
                    .Action.ToolTip()
                    .Add(CreateInfoToolTip())
                .Build()
                .Add(pdfBuilder.Add.Images().FontAwesomeSolid()
                    .InfoCircle().Size(fontSize).Color(Color.Black).Build())
                .Build();
            
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(infoIconBuildReference).Offset(0, -2)
                .RectanglePosition(LocationRectangle.CenterBottom)
                .Append("Info")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.Black)
                .Size(9).Return()
                .Build();
        }

        /// <summary>
        /// Two-column table, 9 and 70 units wide, with one row per tool: a 9-point icon in the
        /// first column and its explanation in the second. The last text cell has no bottom
        /// padding.
        /// </summary>
        private IBlockElement CreateInfoToolTip()
        {
            int fontSize = 9;

            BlockElementAction magicWand = pdfBuilder.Add.Images().FontAwesomeSolid()
                                                        .Magic().Size(fontSize)
                                                        .ReferenceForThis("magicWandIcon")
                                                        .Color(Color.Black).Build();
            BlockElementAction penmark = pdfBuilder.Add.Images().FontAwesomeSolid()
                                                        .Pen().Size(fontSize).Color(Color.Black).Build();
            BlockElementAction eraser = pdfBuilder.Add.Images().FontAwesomeSolid()
                                                        .Eraser().Size(fontSize).Color(Color.Black).Build();
            
            const string magicWandText = "copy any number (predefined or defined by you) on the grid to use";
            const string penmarkText = "put multiple numbers in one cell";
            const string eraserText = "delete single values, or, when all numbers are deselected from the Number Bar," +
                                      " erase all values in a cell";
            
            var tableBuilder = pdfBuilder.Add.Table()
                .AddColumn().Width(fontSize).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                .AddColumn().Width(70).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                .Build()
                .HeaderComplete();

            int padding = 2;
            float lineSpace = 1.2f;
            
            tableBuilder.AddCell(magicWand)
                .Padding.SetTop(padding).Padding.SetBottom(padding)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top).Build();
            tableBuilder.AddCell(
                    pdfBuilder.Add.Text(magicWandText).TextStyle.Color(Color.Black)
                    .Size(fontSize).LineSpace(lineSpace).Return().Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top).Padding.SetBottom(padding).Build();

            tableBuilder.AddCell(penmark)
                .Padding.SetTop(padding).Padding.SetBottom(padding)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top).Build();
            tableBuilder.AddCell(
                    pdfBuilder.Add.Text(penmarkText).TextStyle.Color(Color.Black)
                        .Size(fontSize).LineSpace(lineSpace).Return().Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top).Padding.SetBottom(padding).Build();
            
            tableBuilder.AddCell(eraser).Padding.SetTop(padding).Padding.SetBottom(padding)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top).Build();
            tableBuilder.AddCell(
                    pdfBuilder.Add.Text(eraserText).TextStyle.Color(Color.Black)
                        .Size(fontSize).LineSpace(lineSpace).Return().Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top).Build();
            
            tableBuilder.HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Left);
            return tableBuilder.Build();
        }
        
        /// <summary>
        /// Builds the hidden confirm dialog on its own layer at z-index 15 to 18, above the grid
        /// lines. The 80 by 30 box, translated by (5, 65), spans x 5 to 85 and y 65 to 95. YES and
        /// CANCEL are 20 by 7 boxes moved right by 5, to x 14 to 34 and 54 to 74, at y 70 to 77. It
        /// must run after DrawCells, because the YES action is built from the filled layer lists.
        /// </summary>
        private void CreateResetPopUpWindow()
        {
            var resetPopUpWindowLayerName = GetAreYouSurePopUpLayerName();
            CreateLayer(resetPopUpWindowLayerName, false);
            
            int offSetX = 5;
            int offSetY = 65;
            var resetPopUpWindow = "ResetPopUpWindow";
            var resetYesButton = "ResetYesButton";
            var resetCancelButton = "ResetCancelButton";

            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(0, 30)
                .LineTo(80, 30)
                .LineTo(80, 0)
                .Close()
                .Set()
                .Stroke(Color.Black).LineWidth(1.5)
                .Fill("#e1eafc")
                .SetZIndex(15)
                .AddToLayer(resetPopUpWindowLayerName)
                .Translate(offSetX, offSetY)
                .SetBuildReference(resetPopUpWindow)
                .Build();
            
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(resetPopUpWindow).Offset(0, 7)
                .RectanglePosition(LocationRectangle.Center)
                .Append("Are you sure you want to reset?")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.Black).Bold().Return()
                .SetZIndex(16)
                .AddToLayer(resetPopUpWindowLayerName)
                .Build();

            // YES turns all given-cell layers on, turns all input-cell layers off and closes the
            // dialog. Selected-number, tool and hint layers are left as they are.
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(9, 70)
                .LineTo(9, 77)
                .LineTo(29, 77)
                .LineTo(29, 70)
                .Close()
                .Set()
                .Stroke(Color.PribeDex).LineWidth(1).Fill(Color.Cyan)
                .SetZIndex(17)
                .AddToLayer(resetPopUpWindowLayerName)
                .Action.SetOcgState().AddOnLayers(initialLayerNameList).AddOffLayers(changedLayerNameList)
                .AddOffLayers(resetPopUpWindowLayerName).Build()
                .Translate(offSetX, 0)
                .SetBuildReference(resetYesButton)
                .Build();
            
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(resetYesButton).Offset(0, 0)
                .RectanglePosition(LocationRectangle.Center)
                .Append("YES")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.White).Bold().Return()
                .SetZIndex(18)
                .AddToLayer(resetPopUpWindowLayerName)
                .Build();
            
            // CANCEL only closes the dialog.
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(49, 70)
                .LineTo(49, 77)
                .LineTo(69, 77)
                .LineTo(69, 70)
                .Close()
                .Set()
                .Stroke(Color.Black).LineWidth(1).Fill(Color.Gray)
                .SetZIndex(17)
                .AddToLayer(resetPopUpWindowLayerName)
                .Action.SetOcgState().AddOffLayers(resetPopUpWindowLayerName).Build()
                .Translate(offSetX, 0)
                .SetBuildReference(resetCancelButton)
                .Build();
            
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(resetCancelButton)
                .RectanglePosition(LocationRectangle.Center)
                .Append("CANCEL")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .TextStyle.Color(Color.White).Bold().Return()
                .SetZIndex(18)
                .AddToLayer(resetPopUpWindowLayerName)
                .Build();
        }
        
        /// <summary>
        /// Label at offset (1, 6) from the grid's left-top corner, showing the level's enum name.
        /// </summary>
        private void DrawDifficultyLevel()
        {
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToBuildReference(gridBuildReference).Offset(1, 6)
                    .RectanglePosition(LocationRectangle.LeftTop)
                    .Append("Difficulty level: " + level.ToString())
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                    .TextStyle.Color(Color.PribeDex)
                .Return()
                .Build();
        }
        
        /// <summary>
        /// When show is true, HideInView is left out, so the layer starts visible; both paths call
        /// HideInLayers.
        /// </summary>
        private void CreateLayer(string layerName, bool show)
        {
            if (show)
            {
                pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers().Build();
            }
            else
            {
                pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInView().HideInLayers().Build();
            }
        }
        
        /// <summary>
        /// Membership that is on only while every listed layer is on; elements added to it show
        /// only then.
        /// </summary>
        private void CreateLayerMembership(string layerMembershipName, List<string> layerNameList)
        {
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerMembershipName).AllOn()
                .AddLayers(layerNameList).Build();
        }
        
        /// <summary>
        /// Membership that is on while at least one listed layer is on.
        /// </summary>
        private void CreateLayerMembershipAnyOn(string layerMembershipName, List<string> layerNameList)
        {
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(layerMembershipName).AnyOn()
                .AddLayers(layerNameList).Build();
        }

        /// <summary>
        /// Layer of the idle number bar label, e.g. 'NumberBar=4;Inactive'.
        /// </summary>
        private string GetInactiveNumberBarCellLayerName(int value)
        {
            return $"NumberBar={value};Inactive";
        }

        /// <summary>
        /// Fixed tool layer names, toggled by the buttons built in DrawFeatureWithIcon.
        /// </summary>
        private string GetMagicWandFeatureLayerName()
        {
            return  $"MagicWand=ON";
        }
        
        private string GetPenmarkFeatureLayerName()
        {
            return $"Penmark=ON";
        }
        
        private string GetEraserFeatureLayerName()
        {
            return $"Eraser=ON";
        }

        /// <summary>
        /// Membership names for click areas. ';Undo' marks the area that removes what the matching
        /// set area added.
        /// </summary>
        private string GetNumberBarUndoClickableCellLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};NumberBar_ClickableCell;Undo";
        }
        
        private string GetMagicWandClickableCellLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};MagicWand_ClickableCell";
        }
        
        private string GetPenmarkClickableCellLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};Penmark_ClickableCell";
        }
        
        private string GetPenmarkUndoClickableCellLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};Penmark_ClickableCell;Undo";
        }
        
        /// <summary>
        /// Has no value part, since it covers the whole cell.
        /// </summary>
        private string GetEraseAllValuesLayerMembershipName(int column, int row)
        {
            return $"{column}:{row};Eraser_ClickableCell";
        }
        
        private string GetEraseOneValueLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};EraseOne_ClickableCell";
        }
        
        private string GetMultipleValueLayerName(int column, int row, int value)
        {
            return $"{column}:{row}={value};Multiple";
        }
        
        /// <summary>
        /// HintOn gates the wrong-value highlights; HintOff holds the eye-slash icon.
        /// </summary>
        private string GetHintOnLayerName()
        {
            return $"HintOn";
        }
        
        private string GetHintOffLayerName()
        {
            return $"HintOff";
        }

        /// <summary>
        /// Membership of the correct-value layers of every cell; see CreateSolutionValidation.
        /// </summary>
        private string GetSolutionLayerMembershipName()
        {
            return "Solution";
        }
        
        /// <summary>
        /// Membership of an entered wrong value together with HintOn.
        /// </summary>
        private string GetHintLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};WrongValue";
        }

        /// <summary>
        /// Pattern 'column:row=value', e.g. '2:4=7' for value 7 in column 2, row 4. Most other cell
        /// names append a ';...' suffix to this pattern.
        /// </summary>
        private string GetSingleValueLayerName(int column, int row, int value)
        {
            return $"{column}:{row}={value}";
        }
        
        /// <summary>
        /// Pattern 'v=Same', e.g. '7=Same'; one per number, created in CreateSameValueLayers.
        /// </summary>
        private string GetSameValueLayerName(int value)
        {
            return $"{value}=Same";
        }
        
        /// <summary>
        /// Membership of a value's same-value layer and the cell's entered-value layer.
        /// </summary>
        private string GetSameValueBackgroundLayerMembershipName(int column, int row, int value)
        {
            return $"{column}:{row}={value};SameValueBackground";
        }
        
        private string GetResetButtonLayerName()
        {
            return $"Reset";
        }
        
        /// <summary>
        /// Layer of the reset confirm dialog, created hidden in CreateResetPopUpWindow.
        /// </summary>
        private string GetAreYouSurePopUpLayerName()
        {
            return $"AreYouSurePopUpWindow";
        }

        /// <summary>
        /// Explicit interface implementation. Inside the class the simple call GetType() binds to
        /// object.GetType, not to this member, so it returns the runtime type without recursing.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
