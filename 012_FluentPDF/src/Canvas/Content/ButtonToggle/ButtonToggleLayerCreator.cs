/*
 * Lays out and draws a toggle button made of an eye icon, an optional image and a description, and
 * wires PDF optional-content actions that switch between a visible layer and its hidden partner.
 * SetTextHeight measures the box lazily from the icon size, eye gap and description lines, and the
 * corner methods derive the box from the anchor and vertical alignment. Create draws the eyes, the
 * icon, a half-transparent white cover and the description. It then adds either a single toggle
 * link or, when layers to hide or show were given, two explicit on/off links. VisibleLayer and
 * HiddenLayer must be set before Create, as every drawing step uses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Content.ButtonToggle.Content;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using FluentPDF.Layer;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Style;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;
using PdfPoint = FluentPDF.Common.PdfPoint;

namespace FluentPDF.Canvas.Content.ButtonToggle
{
    internal abstract class ButtonToggleLayerCreator : CanvasObjectBuilder<IButtonBuilder>
    {
        protected readonly List<string> NamesOfLayersToToggle = new List<string>();
        /// <summary>
        /// If either of these lists is non-empty, Create uses the two explicit links of
        /// AddLayerActionComplex instead of the single toggle; the second link switches
        /// LayersToHide off and LayersToShowOnHide on.
        /// </summary>
        protected readonly List<string> LayersToHide = new List<string>();
        protected readonly List<string> LayersToShowOnHide = new List<string>();

        protected readonly PdfPoint IconSize = new PdfPoint(0, 0);
        /// <summary>
        /// Total button extent, null until SetTextHeight first runs; LeftLowerCorner and
        /// RightTopCorner compute it on demand.
        /// </summary>
        protected PdfPoint Size;

        protected iText.Layout.Element.IBlockElement ButtonIcon;
        protected string ImageFromStream;
        protected string ButtonDescription;
        private float textHeight = 0;

        protected TextStyle HiddenStyleObject = new TextStyle(FluentPDF.Enum.Color.LightGray);
        protected TextStyle VisibleStyleObject = new TextStyle();
        protected VerticalAlignment VerticalAlignmentButton = VerticalAlignment.Bottom;
        private const float LineSpace = 1.5f;

        private double offsetFromEye;

        protected Layer.Layer VisibleLayer;
        protected Layer.Layer HiddenLayer;
        protected PointBuilder<IButtonBuilder> Anchor;

        public override PdfPoint LeftLowerCorner()
        {
            // An invalid button reports a corner at 10^9 in both axes. textHeight is set only once
            // a non-empty description has been measured, so a button without a description never
            // becomes valid.
            if (!IsValid()) return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            if (Size == null) SetTextHeight();
            return Anchor.GetLocation()
                .DeepCopy()
                .Add(AlignmentOffset());
        }

        public override PdfPoint RightTopCorner()
        {
            if (Size == null) SetTextHeight();
            return LeftLowerCorner()
                .Add(Size);
        }

        public override bool IsValid()
        {
            if (Size != null && Size.IsAnyZero()) return false;
            if (textHeight <= 0) return false;

            return true;
        }

        public override void Create()
        {
            // Eye-to-content gap scaled with the visible font size relative to 12: size 24 doubles
            // it to 60 / PointToMillimeter.
            offsetFromEye = 30f * VisibleStyleObject.Size / 12f / Conversion.PointToMillimeter;
            // Drawing order matters: the white cover from FadeOut lands on top of the eyes and
            // icon but below the description, so the description keeps its own colour while the
            // artwork is dimmed.
            AddEyes();
            AddIcon();
            FadeOut();
            SetDescription();

            if (LayersToHide.Any() || LayersToShowOnHide.Any())
                AddLayerActionComplex();
            else
                AddLayerToggleAction();
        }

        private PdfPoint AlignmentOffset()
        {
            switch (VerticalAlignmentButton)
            {
                // Shifts the anchor from the box's bottom to its top or middle: with Size.Y = 20,
                // Top moves the box down by 20 and Middle by 10.
                case VerticalAlignment.Top:
                    return new PdfPoint(0, -Size.GetY());
                case VerticalAlignment.Middle:
                    return new PdfPoint(0, -Size.GetY() / 2);
                case VerticalAlignment.Bottom:
                    return new PdfPoint(0, 0);
                default:
                    throw new ArgumentOutOfRangeException($"Not valid {VerticalAlignmentButton}");
            }
        }

        private void SetTextHeight()
        {
            offsetFromEye = 30f * VisibleStyleObject.Size / 12f / Conversion.PointToMillimeter;
            // Width starts as the icon width plus the eye gap; each description line can only
            // widen it.
            Size = IconSize.DeepCopy().Add(offsetFromEye, 0);
            if (string.IsNullOrEmpty(ButtonDescription)) return;
            // Both the platform newline and a bare \n split lines, so text written with either
            // line ending is counted the same.
            var newlineSeparators = new string[] {Environment.NewLine, "\n"};
            var split = ButtonDescription.Split(newlineSeparators, StringSplitOptions.None);
            var splits = split.ToList();
            var maxFontSize = GetMaxFontSize();
            var font = Fonts.Regular;

            foreach (var s in splits)
            {
                // Line width is taken in font units at the larger font size. Half a font size of
                // padding and the eye gap (converted back) are added, then the total is scaled
                // into Size's units.
                double width = font.GetWidth(s, maxFontSize);
                width += maxFontSize* 0.5f;
                width += offsetFromEye * Conversion.PointToMillimeter;
                width /= Conversion.PointToMillimeter;
                    
                Size.MaximumSize(new PdfPoint(width, 0));
            }

            // Height is lines × size × 1.5 minus a quarter of the size: 2 lines at size 12 give 36
            // − 3 = 33 before conversion, and Size then grows by that result times 1.5 again.
            textHeight = splits.Count * GetMaxFontSize() * LineSpace - GetMaxFontSize() * 0.5f / 2f;
            textHeight /= Conversion.PointToMillimeterFloat;
            Size.Add(0, textHeight * LineSpace);
        }

        private void SetDescription()
        {
            // The text starts right of the eye gap, with its top a quarter of the larger font size
            // below the box top.
            var addText = LeftLowerCorner()
                .Add(offsetFromEye, Size.Y - (GetMaxFontSize() * 0.5f / 2f / Conversion.PointToMillimeter));

            // The text is written once per layer, each time in that layer's style, so switching
            // layers swaps the text's colour and size.
            CanvasObject.PdfBuilder.ContinueCanvas().AddText().InsertionPoint(addText.GetX(), addText.GetY())
                .Append(ButtonDescription).VerticalAlignment(VerticalAlignment.Top).AddToLayer(VisibleLayer.GetName()).TextStyle
                .Color(VisibleStyleObject.Color.RGBToHEX()).Size(VisibleStyleObject.Size).Return().Build();
            
            CanvasObject.PdfBuilder.ContinueCanvas().AddText()
                .InsertionPoint(addText.GetX(), addText.GetY()).Append(ButtonDescription)
                .VerticalAlignment(VerticalAlignment.Top).AddToLayer(HiddenLayer.GetName()).TextStyle
                .Color(HiddenStyleObject.Color.RGBToHEX()).Size(HiddenStyleObject.Size).Return().Build();
        }

        private void AddLayerToggleAction()
        {
            // The collected groups, the hidden layer and the visible layer all share one Toggle
            // state, so each click flips them all and the eye and slashed eye alternate.
            var pdf = NamesOfLayersToToggle.Select(layer => CanvasObject.GetLayerService().GetLayerWithName(layer).GetPdfLayer().GetPdfObject()).ToList();
            pdf.Add(HiddenLayer.GetPdfLayer().GetPdfObject());
            pdf.Add(VisibleLayer.GetPdfLayer().GetPdfObject());
            ActionCreator.CreateActionLink(PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
                {
                    new PdfActionOcgState(iText.Kernel.Pdf.PdfName.Toggle, pdf)
                }), ActionBoundingBox(),
                null, 6);
        }

        private void AddLayerActionComplex()
        {
            var listOfObjectWhenButtonPushed = new List<PdfDictionary>();
            foreach (var layer in NamesOfLayersToToggle.Select(nameOfLayersToToggle =>
                CanvasObject.GetLayerService().GetLayerWithName(nameOfLayersToToggle).GetPdfLayer()))
            {
                listOfObjectWhenButtonPushed.Add(layer.GetPdfObject());
            }

            // The copy is taken before listOfObjectWhenButtonPushed gains the visible layer and
            // the show-on-hide layers, so those later additions do not reach instructionOne.
            var onListObjectWhenButtonPushed =
                new List<PdfDictionary>(listOfObjectWhenButtonPushed) {VisibleLayer.GetPdfLayer().GetPdfObject()};
            var listObjectWhenRollOverButtonPushedLayers = new List<PdfDictionary>();
            foreach (var layerToHide in LayersToHide)
            {
                listObjectWhenRollOverButtonPushedLayers.Add(CanvasObject.GetLayerService().GetLayerWithName(layerToHide).GetPdfLayer()
                    .GetPdfObject());
            }

            // instructionOne turns the toggled groups and the visible layer off and the hidden
            // layer on.
            var instructionOne = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
            {
                new PdfActionOcgState(PdfName.OFF, onListObjectWhenButtonPushed),
                new PdfActionOcgState(PdfName.ON, new List<PdfDictionary>
                {
                    HiddenLayer.GetPdfLayer().GetPdfObject()
                })
            });

            listOfObjectWhenButtonPushed.Add(VisibleLayer.GetPdfLayer().GetPdfObject());
            foreach (var layerToShow in LayersToShowOnHide)
            {
                var nameOfLayersToToggle = CanvasObject.GetLayerService().GetLayerWithName(layerToShow);
                // Names that resolve to null are skipped.
                if (nameOfLayersToToggle != null)
                    listOfObjectWhenButtonPushed.Add(nameOfLayersToToggle.GetPdfLayer().GetPdfObject());
            }

            // instructionTwo reverses the first: it turns the toggled groups, the visible layer
            // and LayersToShowOnHide on, and turns LayersToHide and the hidden layer off.
            var instructionTwo = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>
            {
                new PdfActionOcgState(PdfName.ON, listOfObjectWhenButtonPushed),
                new PdfActionOcgState(PdfName.OFF, new List<PdfDictionary>(listObjectWhenRollOverButtonPushedLayers)
                {
                    HiddenLayer.GetPdfLayer().GetPdfObject()
                })
            });

            // Both links cover the same box from ActionBoundingBox.
            ActionCreator.CreateActionLink(instructionOne, ActionBoundingBox(),
                null, 6);
            ActionCreator.CreateActionLink(instructionTwo, ActionBoundingBox(),
                null, 6);
        }

        /// <summary>
        /// Uses the larger of the two style sizes, so measurements fit whichever layer is showing.
        /// </summary>
        private float GetMaxFontSize()
        {
            var hiddenSize = HiddenStyleObject.Size;
            var visibleSize = VisibleStyleObject.Size;
            return Math.Max(visibleSize, hiddenSize);
        }


        private BoundingBox2D ActionBoundingBox()
        {
            // Corners are scaled by PointToMillimeter and shifted by the canvas offset, giving the
            // link rectangle in the coordinates ActionCreator receives.
            var leftLowerCorner = LeftLowerCorner().Scale(Conversion.PointToMillimeter)
                .Subtract(CanvasObject.CanvasBuilder.Offset);
            var lastPosition = RightTopCorner().Scale(Conversion.PointToMillimeter)
                .Subtract(CanvasObject.CanvasBuilder.Offset);
            return new BoundingBox2D(leftLowerCorner, lastPosition);
        }

        private void AddEyes()
        {
            // The eyes sit at the box's left edge, vertically centred.
            var iconLocation = LeftLowerCorner().Add(new PdfPoint(0, Size.Y / 2d));

            var eyes = new EyesIcons(CanvasObject.PdfBuilder, VisibleLayer.GetName(), HiddenLayer.GetName(),
                VisibleStyleObject, HiddenStyleObject, iconLocation);
            eyes.AddEye();
            eyes.AddEyeSlash();
        }

        private void AddIcon()
        {
            // No image is drawn when ImageFromStream is null or blank, although IconSize still
            // widens the box.
            if (!string.IsNullOrWhiteSpace(ImageFromStream))
            {
                ButtonIcon = CanvasObject.PdfBuilder.Add.Images().ImageFromStream()
                    .ReadCanvas(ImageFromStream)
                    .Height(IconSize.GetY())
                    .Width(IconSize.GetX()).Build().Build();

                // The icon is placed after the eye gap and middle-aligned half its height above
                // the box bottom, so its lower edge meets the box bottom.
                var iconLocation = LeftLowerCorner().Add(offsetFromEye, IconSize.Y / 2d);

                CanvasObject.CanvasBuilder.AddContent().InsertionPoint(iconLocation.X, iconLocation.Y)
                    .VerticalAlignment(VerticalAlignment.Middle).Add(ButtonIcon).Build();
            }
        }

        private void FadeOut()
        {
            var leftLowerCorner = LeftLowerCorner();
            var rightTopCorner = RightTopCorner();
            // A rectangle over the whole box, filled white at 50% opacity on the hidden layer,
            // greys out the button while that layer is on.
            CanvasObject.CanvasBuilder.AddShape().MoveTo(leftLowerCorner.X, leftLowerCorner.Y)
                .LineTo(rightTopCorner.X, leftLowerCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y).LineTo(leftLowerCorner.X, RightTopCorner().Y).Close()
                .Set().Opacity(0.5).Fill(FluentPDF.Enum.Color.White).AddToLayer(HiddenLayer.GetName()).Build();
        }
    }
}
