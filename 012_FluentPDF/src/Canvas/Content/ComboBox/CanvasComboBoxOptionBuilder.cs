/*
 * Builds one combo box entry: a label for the selected value over the header, and a clickable row
 * in the opened list. The label goes on the option's own text layer, which starts visible only for
 * the selected option. Clicking the row sets optional content states so that this text layer shows
 * while the other options' text layers and the drop-down's open layer switch off. Geometry comes
 * from the build reference that the parent DropDownCreator gives this option, shifted one row up
 * or down by direction. SetDropDown must be called before the geometry and layer methods, since
 * they read the drop-down. ComboBoxOptionBuildReferenceBox exposes the combo box's header
 * rectangle under its build reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Content.ComboBox.SubHeader;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Text;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.ComboBox
{
    internal sealed class CanvasComboBoxOptionBuilder :
        IComboBoxOptionBuilder<IComboBoxBuilder>,IScaleCanvasObjects, IComboBoxOption, IBoundingBox
    {
        private readonly CanvasComboBoxBuilder canvasComboBoxBuilder;
        private readonly string optionText;
        private readonly FluentPDF.Action.Action<IComboBoxOptionBuilder<IComboBoxBuilder>> actionObject;

        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// These names are random for each instance, so the text layer, membership and last-row
        /// reference names are distinct for each option.
        /// </summary>
        private readonly string textLayerName = Guid.NewGuid().ToString();
        private readonly string textLayerMembershipName = Guid.NewGuid().ToString();
        private readonly string lastReference = Guid.NewGuid().ToString();
        /// <summary>
        /// Guards CreateWhenSelectedText so the label and its layer are built only once per option.
        /// </summary>
        private bool selectedTextIsBuild;
        private DropDownCreator dropDownParent;
        /// <summary>
        /// Compared with the combo box's SelectedGuid to decide which text layer starts visible,
        /// and its string form is the row's usual build reference.
        /// </summary>
        public Guid Guid { get; } = Guid.NewGuid();
        /// <summary>
        /// Stays empty for a plain option, since nothing here adds to it. The combo box's Create
        /// uses this to tell plain options from ones with children.
        /// </summary>
        public List<IComboBoxOption> Options { get; } = new List<IComboBoxOption>();

        public IAction<IComboBoxOptionBuilder<IComboBoxBuilder>> Action => actionObject;

        public CanvasComboBoxOptionBuilder(CanvasComboBoxBuilder canvasComboBoxBuilder,
            string optionText)
        {
            this.canvasComboBoxBuilder = canvasComboBoxBuilder;
            this.optionText = optionText;
            pdfBuilder = canvasComboBoxBuilder.PdfBuilder;
            actionObject = new FluentPDF.Action.Action<IComboBoxOptionBuilder<IComboBoxBuilder>>(this, pdfBuilder);
        }

        public int Length()
        {
            // Returns the larger of the largest nested Length and the direct child count. A plain
            // option returns 0, and one holding three plain entries returns 3.
            var maxLength = 0;
            foreach (var option in Options)
            {
                maxLength = Math.Max(maxLength, option.Length());
            }

            return Math.Max(Options.Count, maxLength);
        }

        public string GetTextLayerMemberShip()
        {
            // When the drop-down is on a layer, the label goes into the membership that ties its
            // text layer to the combo box's layer. Otherwise it goes straight onto the text layer.
            return dropDownParent.IsOnLayer() ? textLayerMembershipName : textLayerName;
        }

        public string GetTextLayer()
        {
            return textLayerName;
        }

        public IEnumerable<string> GetTextLayerNames()
        {
            return new List<string>{textLayerName};
        }

        public string GetLastReference()
        {
            return lastReference;
        }

        public void SetDropDown(DropDownCreator dropDown)
        {
            dropDownParent = dropDown;
        }
        public void AddSubHeaderAction(FluentPDF.Action.Action<IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder>> subHeaderAction)
        {
            // Attaches the sub-header's action to this option's action through
            // AddThisToOtherAction.
            subHeaderAction.AddThisToOtherAction(Action);
        }

        public PdfPoint LeftLowerCorner()
        {
            // The position is taken at the left-bottom corner of the build reference that the
            // drop-down gives this option. It is then moved one row height up for Up, or down for
            // Down.
            var p = new PointBuilder<CanvasComboBoxOptionBuilder>(this, canvasComboBoxBuilder.CanvasObject);
            p.RelativeToBuildReference(dropDownParent.GetLeftTopOptionPositionOpen(this))
                .RectanglePosition(LocationRectangle.LeftBottom);

            switch (canvasComboBoxBuilder.ComboBoxDirection)
            {
                case ComboBoxDirection.Up:
                    return p.GetLocation().Add(0, canvasComboBoxBuilder.GetDropDownBuilder()
                        .Height);
                case ComboBoxDirection.Down:
                    return p.GetLocation().Subtract(0, canvasComboBoxBuilder.GetDropDownBuilder()
                        .Height);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public PdfPoint RightTopCorner()
        {
            // The row spans the combo box width and one row height.
            return LeftLowerCorner().Add(canvasComboBoxBuilder.ComboBoxWidth,
                canvasComboBoxBuilder.GetDropDownBuilder()
                    .Height);
        }

        public void Create()
        {
            // CreateWhenSelectedText returns at once after its first run, so calling Create again
            // only adds another row.
            CreateWhenSelectedText();
            CreateDropDownItem();
        }

        public void CreateAction()
        {
            // Corners are scaled by Conversion.PointToMillimeter and shifted back by the canvas
            // offset before the clickable area is registered on the combo box's layer.
            var leftLowerPoint =
                LeftLowerCorner().Scale(Conversion.PointToMillimeter)
                    .Subtract(canvasComboBoxBuilder.CanvasObject.CanvasBuilder.Offset);

            var topRightPoint =
                RightTopCorner().Scale(Conversion.PointToMillimeter)
                    .Subtract(canvasComboBoxBuilder.CanvasObject.CanvasBuilder.Offset);
            var boundingBox = new BoundingBox2D(leftLowerPoint, topRightPoint);

            actionObject.CreateAction(boundingBox, canvasComboBoxBuilder.CanvasObject.GetLayerService(),
                canvasComboBoxBuilder.CanvasObject.LayerName, 6);
        }

        public double TextWidth()
        {
            return TextWidth(optionText);
        }

        public double TextWidth(string text)
        {
            // Each line is measured at the full drop-down font size and the widest line counts.
            // Padding of 1.5 times the font size is added and the sum is divided by
            // Conversion.PointToMillimeter, the same formula HeaderWidth uses, so SetWidth can
            // compare the two.
            var maxWidth = Convert.ToSingle(0);
            var split = new[]
            {
                Environment.NewLine,
                "\n"
            };
            foreach (var line in text.Split(split, StringSplitOptions.None))
            {
                maxWidth = Math.Max(maxWidth, Fonts.Regular.GetWidth(line,
                    canvasComboBoxBuilder.GetDropDownBuilder()
                        .FontSize));
            }

            maxWidth += canvasComboBoxBuilder.GetDropDownBuilder().FontSize * 1.5f;
            return maxWidth / Conversion.PointToMillimeter;
        }

        private void CreateDropDownItem()
        {
            // These are the text layers of every entry in the combo box's Options list except this
            // one; clicking the row turns them off.
            var restOfTextLayerNames = canvasComboBoxBuilder.Options.SelectMany(x => x.GetTextLayerNames())
                .Where(x => !Equals(x, textLayerName)).ToList();

            var dropDownLayerName = dropDownParent.GetDropDownLayer(this);
            var leftLowerPoint =
                LeftLowerCorner();

            var topRightPoint = RightTopCorner();

            // While the drop-down is creating its last row, the reference is lastReference instead
            // of the Guid.
            var refName = GetReference();

            // A closed rectangle, traced from the top-left corner around through the other three,
            // placed on the row layer that the drop-down picks.
            var action = pdfBuilder.ContinueCanvas().AddShape()
                .MoveTo(leftLowerPoint.X, topRightPoint.Y)
                .LineTo(topRightPoint.X, topRightPoint.Y)
                .LineTo(topRightPoint.X, leftLowerPoint.Y)
                .LineTo(leftLowerPoint.X, leftLowerPoint.Y)
                .Close()
                .Set()
                .AddToLayer(dropDownLayerName).Action;
            
            // Passes the shape's action to AddThisToOtherAction so the option's configured action
            // is joined to the clickable shape.
            actionObject.AddThisToOtherAction(action);
            
            // On click, the other options' text layers and the open layer go off and this option's
            // text layer goes on. The shape then takes refName as its build reference, which the
            // row text below is placed against.
            action.SetOcgState().AddOffLayers(restOfTextLayerNames).AddOffLayers(dropDownParent.OpenLayerName)
                .AddOnLayers(textLayerName)
                .Build().SetBuildReference(refName).Build();

            // The row text starts one tenth of the font size right of the row's left edge, is
            // centred vertically, and sits at z-index 3.
            var offset = canvasComboBoxBuilder.GetDropDownBuilder().FontSize / 10f;
            
            pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToBuildReference(refName)
                .Offset(offset, 0).RectanglePosition(LocationRectangle.LeftMiddle).Append(GetOptionText())
                .SetZIndex(3).TextStyle.Size(canvasComboBoxBuilder.GetDropDownBuilder().FontSize)
                .Return().AddToLayer(dropDownLayerName)
                .VerticalAlignment(VerticalAlignment.Middle);
        }

        public string GetOptionText()
        {
            // Without an explicit width the full text is used. Otherwise the text is shortened
            // from its full length: the first try has no ellipsis and every later one appends
            // "...". For "Banana" that is too wide, the tries are "Banana", "Banan...", "Bana..."
            // and so on down to two characters. If none fits, or the text has fewer than two
            // characters, the full text is returned.
            if (!canvasComboBoxBuilder.WidthIsSet)
            {
                return optionText;
            }

            var nextTrial = false;
            for (var i = optionText.Length; 1 < i; i--)
            {
                var trialText = nextTrial ? optionText.Substring(0, i) + "..." : optionText.Substring(0, i);
                if (canvasComboBoxBuilder.ComboBoxWidth < TextWidth(trialText))
                {
                    nextTrial = true;
                    continue;
                }

                return trialText;
            }

            return optionText;
        }

        public void CreateWhenSelectedText()
        {
            if (selectedTextIsBuild)
            {
                return;
            }

            TextLayer();

            // The label is placed from the left-bottom point of the header reference with top
            // vertical alignment. It goes on the layer or membership that GetTextLayerMemberShip
            // returns.
            pdfBuilder.ContinueCanvas().AddText().InsertionPoint()
                .RelativeToBuildReference(canvasComboBoxBuilder.GetDropDownBuilder().HeaderBuildReference)
                .RectanglePosition(LocationRectangle.LeftBottom)
                .Append(GetOptionText()).VerticalAlignment(VerticalAlignment.Top).TextStyle
                .Size(canvasComboBoxBuilder.GetDropDownBuilder().FontSize).Return().SetZIndex(3)
                .AddToLayer(GetTextLayerMemberShip());
            selectedTextIsBuild = true;
        }

        public void TextLayer()
        {
            // The text layer is hidden from the layer list. It is also hidden in view unless this
            // option is the selected one, so only the selected label shows at first.
            var mainTextLayer = canvasComboBoxBuilder.PdfBuilder.ContinueCanvas().Layer.Name(textLayerName)
                .HideInLayers();
            if (canvasComboBoxBuilder.SelectedGuid != Guid)
            {
                mainTextLayer.HideInView();
            }

            mainTextLayer.Build();

            // Without a drop-down layer no membership is needed. Otherwise an AllOn membership
            // combines the text layer with the combo box's layer.
            if (!dropDownParent.IsOnLayer())
            {
                return;
            }

            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(textLayerMembershipName).AllOn()
                .AddLayer(textLayerName)
                .AddLayer(canvasComboBoxBuilder.GetLayerName()).Build();
        }

        public IComboBoxOptionBuilder<IComboBoxBuilder> SetAsDefault()
        {
            // Makes this option the one Create keeps and the one whose text layer starts visible.
            canvasComboBoxBuilder.SelectedGuid = Guid;
            return this;
        }

        public string GetPreviouslyReference()
        {
            // Needs an index of at least one, because the previous entry in the drop-down's
            // Options supplies the reference.
            var index = dropDownParent.GetOptionIndex(this);
            return dropDownParent.Options[index - 1].GetReference();
        }

        public string GetReference()
        {
            // IsCreatingLast is read at call time, so the same option returns different names
            // depending on the drop-down's state.
            return dropDownParent.IsCreatingLast ? GetLastReference() : Guid.ToString();
        }

        public void ScaleEverything(double scalingFactor)
        {
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }

        public void ScaleCanvasObject()
        {
        }

        public IComboBoxBuilder Build()
        {
            // Returns to the combo box step of the fluent chain.
            return canvasComboBoxBuilder;
        }
    }

    /// <summary>
    /// SetBuildReference registers this under the combo box's name so that relative positioning
    /// resolves to the header rectangle. Only the corner and canvas-relation queries are answered,
    /// each forwarded to the combo box; every other member throws NotSupportedException.
    /// </summary>
    internal sealed class ComboBoxOptionBuildReferenceBox : ICanvasObject
    {
        private readonly CanvasComboBoxBuilder canvasComboBoxBuilder;

        public ComboBoxOptionBuildReferenceBox(CanvasComboBoxBuilder canvasComboBoxBuilder)
        {
            this.canvasComboBoxBuilder = canvasComboBoxBuilder;
        }

        public PdfPoint LeftLowerCorner()
        {
            // Forwards to the header rectangle, not the full box that the combo box's
            // LeftLowerCorner describes.
            return canvasComboBoxBuilder.LeftLowerOpenBoxAction();
        }

        public PdfPoint RightTopCorner()
        {
            return canvasComboBoxBuilder.RightTopOpenBoxAction();
        }

        public bool IsRelativeToCanvas()
        {
            return canvasComboBoxBuilder.IsRelativeToCanvas();
        }

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            throw new NotSupportedException();
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            throw new NotSupportedException();
        }

        public void ScaleEverything(double scalingFactor)
        {
            throw new NotSupportedException();
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            throw new NotSupportedException();
        }

        public void ScaleCanvasObject()
        {
            throw new NotSupportedException();
        }

        public void Create()
        {
            throw new NotSupportedException();
        }

        public void CreateAction()
        {
            throw new NotSupportedException();
        }

        public bool IsValid()
        {
            throw new NotSupportedException();
        }

        public void SetGroup()
        {
            throw new NotSupportedException();
        }

        public CanvasType GetCanvasType()
        {
            throw new NotSupportedException();
        }

        public long GetZIndex()
        {
            throw new NotSupportedException();
        }

        public string GetBuildReference()
        {
            throw new NotSupportedException();
        }

        public string GetLayerName()
        {
            throw new NotSupportedException();
        }

        public string GetGroupName()
        {
            throw new NotSupportedException();
        }

        public bool IsExcludeFromGlobalScaling()
        {
            throw new NotSupportedException();
        }

        public ICanvasObject Construct(CanvasObject canvasObject)
        {
            throw new NotSupportedException();
        }
    }
}
