/*
 * Builds the pop-up list of a PDF combo box from optional-content layers and click actions, either
 * for the main box (Create) or for a sub-header nested inside another list (SubHeader). A hidden
 * "open" layer holds everything shown while the list is open, and a click area over the box
 * toggles it. The options are split into pages of at most maxNumberVisibleDropDownOption rows,
 * each on its own hidden layer, with arrow buttons that switch one page off and the next on. When
 * the combo box sits on a layer of its own, content goes into layer memberships instead, so it
 * shows only while all of its layers are on. SetBox must be called before Create or SubHeader, and
 * the options ask back through GetDropDownLayer and GetLeftTopOptionPositionOpen while
 * CreateOptions runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Layer.Membership;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.ComboBox
{
    internal sealed class DropDownCreator : IBoundingBox, IScaleCanvasObjects
    {
        /// <summary>
        /// Taken from the combo box builder in the constructor. Every shape, text and layer here is
        /// added through it.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        private readonly CanvasComboBoxBuilder canvasComboBoxBuilder;
        /// <summary>
        /// Optional action that OpenComboBoxAction attaches to its toggle action. It may be null.
        /// </summary>
        private readonly FluentPDF.Action.Action<IPdfBuilder> actionObject;
        /// <summary>
        /// Area of the closed box. It is set by SetBox and read by Header, the border lines, the
        /// open action and the corner methods.
        /// </summary>
        private BoundingBox2D box;
        private readonly string header;
        /// <summary>
        /// Name of the membership that joins the open layer with the combo box's own layer. It is
        /// created only when IsOnLayer is true.
        /// </summary>
        private readonly string openLayerMembershipName = Guid.NewGuid().ToString();

        /// <summary>
        /// Membership names ("M" plus the raw layer name), one per page of options, in page order.
        /// Index 0 is the page shown first.
        /// </summary>
        private readonly List<string> dropDownVisibleLayers = new List<string>();

        /// <summary>
        /// Row height in canvas units. It sets where the border line sits below the box top and how
        /// far the open box reaches per visible row.
        /// </summary>
        internal double Height { private set; get; } = 8;
        internal float FontSize { private set; get; } = 11;
        /// <summary>
        /// Rows per page, the smaller of the configured maximum and the option count. It is set at
        /// the start of Create or SubHeader and must be set before the layer and option steps run.
        /// </summary>
        private int maxNumberVisibleDropDownOption;
        private double iconFontSize = 8;

        /// <summary>
        /// The list is shared with the caller, so options added to it later are seen here.
        /// </summary>
        internal readonly List<IComboBoxOption> Options;
        public string HeaderBuildReference { get; } = Guid.NewGuid().ToString();
        /// <summary>
        /// Raw layer that is hidden at first and toggled by the open action. Everything drawn while
        /// the list is open depends on it.
        /// </summary>
        public string OpenLayerName { get; } = Guid.NewGuid().ToString();
        /// <summary>
        /// Build reference of an unpainted line one row below the box top. The chevrons and each
        /// page's first option are placed relative to it.
        /// </summary>
        private readonly string selectedOptionLineBuildReference = Guid.NewGuid().ToString();
        /// <summary>
        /// Build reference of the click area made in OpenComboBoxAction. The sub-header text is
        /// placed relative to it.
        /// </summary>
        private readonly string actionBoxBuildReference = Guid.NewGuid().ToString();

        internal DropDownCreator(CanvasComboBoxBuilder canvasComboBoxBuilder, FluentPDF.Action.Action<IPdfBuilder> actionObject,
            List<IComboBoxOption> options, string header)
        {
            this.canvasComboBoxBuilder = canvasComboBoxBuilder;
            this.actionObject = actionObject;
            this.header = header;
            Options = options;
            pdfBuilder = canvasComboBoxBuilder.PdfBuilder;
        }

        /// <summary>
        /// True once CreateOptions starts the final page. While it is set, GetDropDownLayer returns
        /// the last page, and the last page's first row is placed at the top again.
        /// </summary>
        public bool IsCreatingLast { private set; get; }

        /// <summary>
        /// The combo box counts as layered when its layer name is neither null nor empty.
        /// </summary>
        public bool IsOnLayer()
        {
            return !String.IsNullOrEmpty(canvasComboBoxBuilder.GetLayerName());
        }

        /// <summary>
        /// When layered, open-state content goes into the membership so it shows only while both
        /// layers are on. Otherwise it goes into the raw open layer.
        /// </summary>
        private string GetOpenLayerMembershipName()
        {
            if (IsOnLayer())
            {
                return openLayerMembershipName;
            }

            return OpenLayerName;
        }


        /// <summary>
        /// Line width scales with the font, e.g. 11 / 10 = 1.1 at the default size.
        /// </summary>
        private double GetLineWidth()
        {
            return FontSize / 10f;
        }

        /// <summary>
        /// Returns the page membership an option being created belongs to.
        /// </summary>
        public string GetDropDownLayer(IComboBoxOption option)
        {
            if (IsCreatingLast)
            {
                return dropDownVisibleLayers.Last();
            }

            // Page = floor(index / rows + 1e-6). With 3 rows, index 4 gives floor(1.333) = 1. The
            // small epsilon keeps exact quotients such as 6 / 3 from dropping to 1 through
            // rounding.
            var step = Convert.ToInt32(Math.Floor(
                (double) GetOptionIndex(option) / (double) maxNumberVisibleDropDownOption +
                Math.Pow(10, -6)));
            // With a single page, every option goes to that page, whatever its computed step.
            if (dropDownVisibleLayers.Count < 2)
            {
                return dropDownVisibleLayers.First();
            }
            else
            {
                return dropDownVisibleLayers[step];
            }
        }

        /// <summary>
        /// Copies the given bounds, so later changes to the source box are not seen here.
        /// </summary>
        public void SetBox(IBoundingBox inputBox)
        {
            box = new BoundingBox2D(inputBox);
        }

        /// <summary>
        /// The open layer is hidden in the layer panel and hidden in view at first, so the list
        /// starts closed until the open action toggles it.
        /// </summary>
        private void CreateOpenLayer()
        {
            pdfBuilder.ContinueCanvas().Layer.Name(OpenLayerName).HideInLayers().HideInView().Build();
            // The AllOn membership makes open-state content need both the open layer and the combo
            // box's own layer.
            if (IsOnLayer())
            {
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(openLayerMembershipName).AllOn()
                    .AddLayer(OpenLayerName).AddLayer(canvasComboBoxBuilder.GetLayerName()).Build();
            }
        }


        /// <summary>
        /// Matches by Guid, not by reference, and returns -1 when no option matches.
        /// </summary>
        public int GetOptionIndex(IComboBoxOption comboBoxOptionBuilder)
        {
            for (int i = 0; i < Options.Count; i++)
            {
                if (Options[i].Guid == comboBoxOptionBuilder.Guid)
                {
                    return i;
                }
            }

            return -1;
        }


        /// <summary>
        /// Draws a sub-header row inside the parent list on the parent's page layer. The row also
        /// carries its own nested list with open and close actions. CreateOpenLayer and the row
        /// count must come first, because the later steps rely on them.
        /// </summary>
        public void SubHeader(string layer)
        {
            CreateOpenLayer();
            maxNumberVisibleDropDownOption = Math.Min(canvasComboBoxBuilder.SetMaxNumberVisibleDropDownOption,
                Options.Count);
            CreateWhenSelectedText(layer);
            BorderLineNotSelected(layer);
            ChevronIconNotOpen(layer);
            OpenComboBoxAction(layer);
            BorderBoxOpen();
            CloseSubHeaderComboBoxAction();

            BorderLineSelectedOption();
            CreateDropDownLayers();
            CreateOptions();
            HeaderSelected();
            UpDownIconsAndActions();
        }

        /// <summary>
        /// Draws the main combo box: the gray header, border lines, chevron and open action on the
        /// combo box's layer, then the open box, the page layers, the options and the paging
        /// arrows.
        /// </summary>
        public void Create()
        {
            CreateOpenLayer();
            maxNumberVisibleDropDownOption = Math.Min(Options.Count, canvasComboBoxBuilder.SetMaxNumberVisibleDropDownOption);
            Header();
            BorderLineNotSelected(canvasComboBoxBuilder.GetLayerName());
            BorderLineSelectedOption();
            ChevronIconRightNextToSelectedOption();
            OpenComboBoxAction(canvasComboBoxBuilder.GetLayerName());

            BorderBoxOpen();
            CreateDropDownLayers();
            CreateOptions();
            UpDownIconsAndActions();
        }

        /// <summary>
        /// Sub-header label, shown while the parent list is open. It is placed just right of the
        /// left middle of the click area and drawn at z-index 10 so it lies above the other row
        /// content.
        /// </summary>
        private void CreateWhenSelectedText(string layer)
        {
            float scale = FontSize / 10f;
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint()
                .RelativeToBuildReference(actionBoxBuildReference)
                .Offset(scale, 0)
                .RectanglePosition(LocationRectangle.LeftMiddle)
                .Append(header)
                .VerticalAlignment(VerticalAlignment.Middle)
                .TextStyle
                .Size(FontSize)
                .Return()
                .AddToLayer(layer)
                .SetZIndex(10);
        }

        /// <summary>
        /// Scales font size, row height and icon size by the same factor. A factor of 2 turns the
        /// defaults 11, 8 and 8 into 22, 16 and 16.
        /// </summary>
        public void ScaleEverything(double scalingFactor)
        {
            FontSize *= Convert.ToSingle(scalingFactor);
            Height *= scalingFactor;
            iconFontSize *= scalingFactor;
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            ScaleEverything(scalingFactor);
        }

        public void ScaleCanvasObject()
        {
        }

        /// <summary>
        /// Picks the build reference that an option's top left corner is placed against. The first
        /// row of a page hangs from the main list's selected-option line, and any other row hangs
        /// from the option before it.
        /// </summary>
        public string GetLeftTopOptionPositionOpen(CanvasComboBoxOptionBuilder option)
        {
            var optionIndex = GetOptionIndex(option);
            // The last option, unless it is also the first, always follows the option before it,
            // even when it would start a page.
            if (optionIndex != 0 && optionIndex == Options.Count - 1)
            {
                return Options[optionIndex].GetPreviouslyReference();
            }

            // A row starts a page when it is option 0. On the last page it starts at Count - rows
            // (e.g. 7 options and 3 rows gives 4). On the earlier pages it starts at each multiple
            // of the row count.
            if (optionIndex == 0 || (Options.Count - maxNumberVisibleDropDownOption == optionIndex && IsCreatingLast) ||
                optionIndex % maxNumberVisibleDropDownOption == 0 && !IsCreatingLast)
            {
                return canvasComboBoxBuilder.GetDropDownBuilder().selectedOptionLineBuildReference;
            }

            return Options[optionIndex].GetPreviouslyReference();
        }

        /// <summary>
        /// Gray header at half font size, inset by FontSize / 10 from the box's top left corner.
        /// Its build reference is public so other code can refer to it.
        /// </summary>
        private void Header()
        {
            var scale = FontSize / 10f;
            var leftTopCorner = box.GetLocationAt(LocationRectangle.LeftTop)
                .Add(scale, -scale);
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint(leftTopCorner.X, leftTopCorner.Y)
                .Append(header)
                .VerticalAlignment(VerticalAlignment.Top)
                .TextStyle
                .Color(Color.Gray)
                .Size(FontSize / 2)
                .Return()
                .AddToLayer(canvasComboBoxBuilder.GetLayerName())
                .SetBuildReference(HeaderBuildReference)
                .Build();
            HeaderSelected();
        }

        /// <summary>
        /// Header shown above the open list in the highlight colour, placed over the action area
        /// from the combo box builder.
        /// </summary>
        private void HeaderSelected()
        {
            var printHeader = header;
            // A non-primary (sub-header) list puts the parent header text in front of its own. It
            // falls back to its own header when that combined text is wider than the combo box.
            if (!IsPrimaryBox())
            {
                printHeader = canvasComboBoxBuilder.HeaderText + " ̇ " + header;
                var width = canvasComboBoxBuilder.HeaderWidth(printHeader);
                if (canvasComboBoxBuilder.ComboBoxWidth < width)
                {
                    printHeader = header;
                }
            }
            
            var scale = FontSize / 10f;
            
            // The text is inset by FontSize / 10 right and down from the top left corner of the
            // open-box action area.
            var leftTopCorner = new BoundingBox2D(canvasComboBoxBuilder.LeftLowerOpenBoxAction(),
                    canvasComboBoxBuilder.RightTopOpenBoxAction())
                .GetLocationAt(LocationRectangle.LeftTop)
                .Add(scale,
                    -scale);
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint(leftTopCorner.X, leftTopCorner.Y)
                .Append(printHeader)
                .VerticalAlignment(VerticalAlignment.Top)
                .TextStyle
                .Color(Color.PribeDex)
                .Size(FontSize / 2)
                .Return()
                .AddToLayer(GetOpenLayerMembershipName())
                .SetZIndex(2)
                .Build();
        }

        /// <summary>
        /// The list that the combo box builder returns as its drop-down is the primary one. Any
        /// other instance, such as a sub-header's, is not.
        /// </summary>
        private bool IsPrimaryBox()
        {
            return String.Equals(OpenLayerName, canvasComboBoxBuilder.GetDropDownBuilder().OpenLayerName);
        }

        /// <summary>
        /// The first shape only records selectedOptionLineBuildReference, one row below the box
        /// top. The second draws the visible gray line.
        /// </summary>
        private void BorderLineNotSelected(string layer)
        {
            var leftTopCorner = box.GetLocationAt(LocationRectangle.LeftTop).Subtract(0, Height);
            var rightTopCorner = box.GetLocationAt(LocationRectangle.RightTop).Subtract(0, Height);
            var lineWidth = GetLineWidth();
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftTopCorner.X, leftTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .Set()
                .SetBuildReference(selectedOptionLineBuildReference)
                .Build();

            // Going down, the line sits one row below the top. Going up, it is raised by half the
            // line width.
            double yOffset;
            switch (canvasComboBoxBuilder.ComboBoxDirection)
            {
                case ComboBoxDirection.Up:
                    yOffset = lineWidth / 2 - Height;
                    break;
                case ComboBoxDirection.Down:
                    yOffset = -Height;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            leftTopCorner = box.GetLocationAt(LocationRectangle.LeftTop).Add(0, yOffset);
            rightTopCorner = box.GetLocationAt(LocationRectangle.RightTop).Add(0, yOffset);
            var zIndex = 0;
            // A sub-header's line lies inside the parent's open list. Z-index 2 lifts it above the
            // white fill at z-index 1 from BorderBoxOpen.
            if (!IsPrimaryBox())
            {
                zIndex = 2;
            }
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftTopCorner.X, leftTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .Set()
                .Stroke(Color.Gray)
                .LineWidth(lineWidth)
                .SetZIndex(zIndex)
                .AddToLayer(layer)
                .Build();
        }

        /// <summary>
        /// Highlight-coloured line in the open layer at the open-box action area. It is one row
        /// below that area's top when opening down, and at its top when opening up.
        /// </summary>
        private void BorderLineSelectedOption()
        {
            double yOffset;
            switch (canvasComboBoxBuilder.ComboBoxDirection)
            {
                case ComboBoxDirection.Up:
                    yOffset = 0;
                    break;
                case ComboBoxDirection.Down:
                    yOffset = -Height;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            var actionArea = new BoundingBox2D(canvasComboBoxBuilder.LeftLowerOpenBoxAction(),
                canvasComboBoxBuilder.RightTopOpenBoxAction());
            var leftTopCorner = actionArea.GetLocationAt(LocationRectangle.LeftTop)
                .Add(0, yOffset);
            var rightTopCorner = actionArea.GetLocationAt(LocationRectangle.RightTop).Add(0, yOffset);
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftTopCorner.X, leftTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .Set()
                .Stroke(Color.PribeDex)
                .AddToLayer(GetOpenLayerMembershipName())
                .SetZIndex(3)
                .LineWidth(GetLineWidth())
                .Build();
        }

        /// <summary>
        /// Gray down-chevron for a sub-header row, at the right end of the selected-option line.
        /// </summary>
        private void ChevronIconNotOpen(string layer)
        {
            float leftOffset = FontSize / 20;
            float rightOffset = FontSize / 4;
            float widthOffset = FontSize / 2;
            // The chevron moves left by half the font size only when the parent has more options
            // than fit on one page. This leaves room for the paging arrow buttons, which are
            // FontSize / 2 wide at the right edge.
            if (canvasComboBoxBuilder.Options.Count <= canvasComboBoxBuilder.SetMaxNumberVisibleDropDownOption)
            {
                widthOffset = 0;
            }

            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint()
                .RelativeToBuildReference(selectedOptionLineBuildReference)
                .Offset(-rightOffset - widthOffset, leftOffset)
                .RectanglePosition(LocationRectangle.RightTop)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .SetZIndex(2)
                .AddToLayer(layer)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .Add(pdfBuilder.Add.Images()
                    .FontAwesomeSolid()
                    .ChevronDown()
                    .Color(Color.Gray)
                    .Size(iconFontSize)
                    .Build())
                .Build();
            ChevronIconOpen();
        }

        /// <summary>
        /// Gray down-chevron for the closed main box, then the open-state up-chevron.
        /// </summary>
        private void ChevronIconRightNextToSelectedOption()
        {
            float leftOffset = FontSize / 20;
            float rightOffset = FontSize / 4;

            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint()
                .RelativeToBuildReference(selectedOptionLineBuildReference)
                .Offset(-rightOffset, leftOffset)
                .RectanglePosition(LocationRectangle.RightTop)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToLayer(canvasComboBoxBuilder.GetLayerName())
                .Add(pdfBuilder.Add.Images()
                    .FontAwesomeSolid()
                    .ChevronDown()
                    .Color(Color.Gray)
                    .Size(iconFontSize)
                    .Build())
                .Build();
            ChevronIconOpen();
        }

        /// <summary>
        /// The up-chevron is placed against the primary list's selected-option line, so a
        /// sub-header's open chevron lines up with the main box.
        /// </summary>
        private void ChevronIconOpen()
        {
            float leftOffset = FontSize / 20;
            float rightOffset = FontSize / 4;

            pdfBuilder.ContinueCanvas()
                .AddContent()
                .InsertionPoint()
                .RelativeToBuildReference(canvasComboBoxBuilder.GetDropDownBuilder().selectedOptionLineBuildReference)
                .Offset(-rightOffset, leftOffset)
                .RectanglePosition(LocationRectangle.RightTop)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToLayer(GetOpenLayerMembershipName())
                .SetZIndex(2)
                .Add(pdfBuilder.Add.Images()
                    .FontAwesomeSolid()
                    .ChevronUp()
                    .Color(Color.PribeDex)
                    .Size(iconFontSize)
                    .Build())
                .Build();
        }

        /// <summary>
        /// Invisible rectangle over the whole box whose click toggles the primary list's open
        /// layer.
        /// </summary>
        private void OpenComboBoxAction(string layer)
        {
            var firstCorner = box.GetLocationAt(LocationRectangle.LeftBottom);
            var secondCorner = box.GetLocationAt(LocationRectangle.RightTop);
            var action = pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(firstCorner.X, firstCorner.Y)
                .LineTo(secondCorner.X, secondCorner.Y)
                .Close()
                .Set()
                .Action;

            // When an extra action object is given, it is attached to this same click, so one
            // click can do more than the toggle.
            actionObject?.AddThisToOtherAction(action);

            action.SetOcgState()
                .AddToggleLayers(canvasComboBoxBuilder.GetDropDownBuilder().OpenLayerName)
                .Build()
                .AddToLayer(layer)
                .SetZIndex(2)
                .SetBuildReference(actionBoxBuildReference)
                .Build();
        }

        /// <summary>
        /// Click area over the open-box action region in the open state, at z-index 12 so it sits
        /// above the rest. Clicking it toggles this list's own open layer, which closes it.
        /// </summary>
        private void CloseSubHeaderComboBoxAction()
        {
            var leftTopCorner = canvasComboBoxBuilder.LeftLowerOpenBoxAction();
            var rightTopCorner = canvasComboBoxBuilder.RightTopOpenBoxAction();
            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftTopCorner.X, leftTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .Close()
                .Set()
                .Action
                .SetOcgState()
                .AddToggleLayers(OpenLayerName)
                .Build()
                .SetZIndex(12)
                .AddToLayer(GetOpenLayerMembershipName())
                .Build();
        }

        /// <summary>
        /// White background and black outline of the open list. The fill at z-index 1 lies below
        /// the open-state content given z-index 2 and 3 here, and the outline at 4 is drawn over
        /// that content.
        /// </summary>
        private void BorderBoxOpen()
        {
            var leftTopCorner = canvasComboBoxBuilder.LeftLowerOpenBoxAction();
            var rightTopCorner = canvasComboBoxBuilder.RightTopOpenBoxAction();
            // The rectangle is meant to reach rows × Height beyond the action area: above it when
            // opening up, below it when opening down.
            switch (canvasComboBoxBuilder.ComboBoxDirection)
            {
                case ComboBoxDirection.Up:
                    rightTopCorner.Add(0, maxNumberVisibleDropDownOption * Height);
                    break;
                case ComboBoxDirection.Down:
                    leftTopCorner.Subtract(0, maxNumberVisibleDropDownOption * Height);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftTopCorner.X, leftTopCorner.Y)
                .LineTo(leftTopCorner.X, rightTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .LineTo(rightTopCorner.X, leftTopCorner.Y)
                .Close()
                .Set()

                .AddToLayer(GetOpenLayerMembershipName())
                .Fill(Color.White)
                .SetZIndex(1)
                .Build();

            pdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftTopCorner.X, leftTopCorner.Y)
                .LineTo(leftTopCorner.X, rightTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .LineTo(rightTopCorner.X, leftTopCorner.Y)
                .Close()
                .Set()
                .AddToLayer(GetOpenLayerMembershipName())
                .Stroke(Color.Black)
                .SetZIndex(4)
                .Build();
        }

        /// <summary>
        /// Makes ceil(count / rows - 1e-6) pages, e.g. 7 options and 3 rows gives 3 and 6 options
        /// gives 2. The epsilon keeps exact multiples from adding an empty page. With no options,
        /// no pages are made.
        /// </summary>
        private void CreateDropDownLayers()
        {
            var maxCountOptionLayers = Math.Ceiling(
                (double)Options.Count / (double)maxNumberVisibleDropDownOption - Math.Pow(10, -6));
            for (var numberLayer = 0; numberLayer < maxCountOptionLayers; numberLayer++)
            {
                var newLayerRef = Guid.NewGuid().ToString();
                // The "M" prefix names the membership. The raw layer keeps the bare guid, and the
                // paging actions recover it with Substring(1).
                var updatedLayerName = "M" + newLayerRef;
                dropDownVisibleLayers.Add(updatedLayerName);
                var dropDownLayer =
                    pdfBuilder.ContinueCanvas().Layer.Name(newLayerRef).HideInLayers();
                // Only the first page starts visible. The others wait for a paging action to turn
                // them on.
                if (numberLayer != 0)
                {
                    dropDownLayer.HideInView();
                }

                dropDownLayer.Build();
                // A page's content shows only while its own layer, the open layer (or membership)
                // and, when layered, the combo box's layer are all on.
                var dropDownMembership = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(updatedLayerName)
                    .AllOn().AddLayer(newLayerRef).AddLayer(GetOpenLayerMembershipName());
                if (IsOnLayer())
                {
                    dropDownMembership.AddLayer(canvasComboBoxBuilder.GetLayerName());
                }

                dropDownMembership.Build();
            }
        }

        /// <summary>
        /// All pages but the last take full blocks of rows, e.g. options 0 to 5 for 7 options and 3
        /// rows. The last page then takes the final rows, options 4 to 6, so options 4 and 5 are
        /// created twice, once on each page.
        /// </summary>
        private void CreateOptions()
        {
            for (int i = 0; i < (dropDownVisibleLayers.Count - 1) * maxNumberVisibleDropDownOption; i++)
            {
                Options[i].Create();
            }

            // Set before the final loop so that GetDropDownLayer and GetLeftTopOptionPositionOpen
            // treat these options as the last page.
            IsCreatingLast = true;
            for (int i = Options.Count - maxNumberVisibleDropDownOption; i < Options.Count; i++)
            {
                Options[i].Create();
            }
        }

        /// <summary>
        /// Every page restarts at the selected-option line, so the rows of options 0 and rows - 1
        /// give the top and bottom row positions for every page. The paging buttons are placed
        /// against them.
        /// </summary>
        private void UpDownIconsAndActions()
        {
            for (var i = 0; i < dropDownVisibleLayers.Count; i++)
            {
                var updatedLayerName = dropDownVisibleLayers[i];
                var xOffset = FontSize / 2;
                var yOffset = FontSize / 20;
                if (i != 0)
                {
                    // The topmost row is option 0 when opening down and option rows - 1 when
                    // opening up.
                    var previousOption =
                        canvasComboBoxBuilder.ComboBoxDirection == ComboBoxDirection.Down
                            ? Options.First().Guid.ToString()
                            : Options[maxNumberVisibleDropDownOption - 1].Guid.ToString();
                    // Holds the page before this one, which the up-arrow button switches back to.
                    var nextLayer = dropDownVisibleLayers[i - 1];
                    var buildReference = updatedLayerName + "arrowDown";
                    // Clickable strip FontSize / 2 wide at the right end of the top row. Clicking
                    // it turns this page's raw layer off and the previous page's on, and an
                    // up-arrow icon is drawn inside it.
                    pdfBuilder.ContinueCanvas()
                        .AddShape()
                        .MoveTo()
                        .RelativeToBuildReference(previousOption)
                        .RectanglePosition(LocationRectangle.RightTop)
                        .LineTo()
                        .RelativeToBuildReference(previousOption)
                        .RectanglePosition(LocationRectangle.RightBottom)
                        .LineTo()
                        .RelativeToBuildReference(previousOption)
                        .Offset(-xOffset, 0)
                        .RectanglePosition(LocationRectangle.RightBottom)
                        .LineTo()
                        .RelativeToBuildReference(previousOption)
                        .Offset(-xOffset, 0)
                        .RectanglePosition(LocationRectangle.RightTop)
                        .Close()
                        .AddToLayer(updatedLayerName)
                        .Action
                        .SetOcgState()
                        .AddOffLayers(updatedLayerName.Substring(1))
                        .AddOnLayers(nextLayer.Substring(1))
                        .Build()
                        .SetZIndex(2)
                        .SetBuildReference(buildReference)
                        .Set()
                        .Build();
                    pdfBuilder.ContinueCanvas()
                        .AddContent()
                        .InsertionPoint()
                        .RelativeToBuildReference(buildReference)
                        .Offset(0, -yOffset)
                        .RectanglePosition(LocationRectangle.CenterTop)
                        .VerticalAlignment(VerticalAlignment.Top)
                        .HorizontalAlignment(HorizontalAlignment.Center)
                        .AddToLayer(updatedLayerName)
                        .SetZIndex(2)
                        .Add(pdfBuilder.Add.Images()
                            .FontAwesomeSolid()
                            .ArrowUp()
                            .Color(Color.PribeDex)
                            .Size(iconFontSize)
                            .Build())
                        .Build();
                }

                // Every page except the last gets a button on its bottom row that moves to the
                // following page.
                if (i < dropDownVisibleLayers.Count - 1)
                {
                    // The bottom row is option rows - 1 when opening down and option 0 when
                    // opening up.
                    var option = canvasComboBoxBuilder.ComboBoxDirection == ComboBoxDirection.Up
                        ? Options.First().Guid.ToString()
                        : Options[maxNumberVisibleDropDownOption - 1].Guid.ToString();
                    var nextLayer = dropDownVisibleLayers[i + 1];
                    var buildReference = updatedLayerName + "arrowUp";
                    // Same strip shape as above, on the bottom row. It hides this page, shows the
                    // next one and holds a down-arrow icon.
                    pdfBuilder.ContinueCanvas()
                        .AddShape()
                        .MoveTo()
                        .RelativeToBuildReference(option)
                        .RectanglePosition(LocationRectangle.RightTop)
                        .LineTo()
                        .RelativeToBuildReference(option)
                        .RectanglePosition(LocationRectangle.RightBottom)
                        .LineTo()
                        .RelativeToBuildReference(option)
                        .Offset(-xOffset, 0)
                        .RectanglePosition(LocationRectangle.RightBottom)
                        .LineTo()
                        .RelativeToBuildReference(option)
                        .Offset(-xOffset, 0)
                        .RectanglePosition(LocationRectangle.RightTop)
                        .Close()
                        .AddToLayer(updatedLayerName)
                        .Action
                        .SetOcgState()
                        .AddOffLayers(updatedLayerName.Substring(1))
                        .AddOnLayers(nextLayer.Substring(1))
                        .Build()
                        .SetBuildReference(buildReference)
                        .SetZIndex(2)
                        .Set()
                        .Build();
                    pdfBuilder.ContinueCanvas()
                        .AddContent()
                        .InsertionPoint()
                        .RelativeToBuildReference(buildReference)
                        .Offset(0, yOffset)
                        .RectanglePosition(LocationRectangle.CenterBottom)
                        .VerticalAlignment(VerticalAlignment.Bottom)
                        .HorizontalAlignment(HorizontalAlignment.Center)
                        .AddToLayer(updatedLayerName)
                        .SetZIndex(2)
                        .Add(pdfBuilder.Add.Images()
                            .FontAwesomeSolid()
                            .ArrowDown()
                            .Color(Color.PribeDex)
                            .Size(iconFontSize)
                            .Build())
                        .Build();
                }
            }
        }


        /// <summary>
        /// Together with RightTopCorner, gives a zero-height edge where the open list attaches: the
        /// top of the box when opening down, and one row above its bottom when opening up.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            var leftLowerCorner = box.LeftLowerCorner();
            var rightTopCorner = box.RightTopCorner();
            switch (canvasComboBoxBuilder.ComboBoxDirection)
            {
                case ComboBoxDirection.Up:
                    return new PdfPoint(leftLowerCorner.X, leftLowerCorner.Y + Height);
                case ComboBoxDirection.Down:
                    return new PdfPoint(leftLowerCorner.X, rightTopCorner.Y);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public PdfPoint RightTopCorner()
        {
            var leftLowerCorner = box.LeftLowerCorner();
            var rightTopCorner = box.RightTopCorner();
            switch (canvasComboBoxBuilder.ComboBoxDirection)
            {
                case ComboBoxDirection.Up:
                    return new PdfPoint(rightTopCorner.X, leftLowerCorner.Y + Height);
                case ComboBoxDirection.Down:
                    return new PdfPoint(rightTopCorner.X, rightTopCorner.Y);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
