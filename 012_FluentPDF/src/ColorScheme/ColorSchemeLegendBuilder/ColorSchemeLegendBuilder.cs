/*
 * Draws a legend for a color scheme onto the canvas: a bordered background rectangle, an optional
 * title given as text or as a block element, and either discrete color blocks or a gradient strip
 * made of many thin slices, each with value labels. The position comes from an insertion point
 * shifted by the chosen vertical and horizontal alignment. Create first decides between gradient
 * and discrete output, raises the legend height to fit the entries, shrinks the label font to fit,
 * and works out the color block width, then dispatches to one of the two drawing methods.
 * Construct must run first, because it creates the point builder that placement, validity and
 * bounds depend on.
 */
using System;
using System.Linq;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace FluentPDF.ColorScheme.ColorSchemeLegendBuilder
{
    internal sealed class ColorSchemeLegendBuilder : CanvasObjectBuilder<IColorSchemeLegendBuilder>
        , IColorSchemeLegendBuilder, IInsertionPointBuilder<IColorSchemeLegendBuilder>
    {
        /// <summary>
        /// These layout distances use the same units as LegendStyle.Width and Height, and
        /// ScaleEverythingExceptFontSize multiplies every one of them.
        /// </summary>
        private double borderMargin = 0.3;
        private double borderWidth = 0.1;
        private double minColorBlockWidth = 0.3;
        private double spacing = 0.3;
        private HorizontalAlignment horizontalAlignmentLegend = FluentPDF.Enum.HorizontalAlignment.Left;
        private PointBuilder<IColorSchemeLegendBuilder> point;
        private IPdfBuilder pdfBuilder;
        internal CanvasColorScheme CanvasColorScheme;
        internal LegendStyle LegendStyle;

        /// <summary>
        /// With Bottom and Left alignment the insertion point is the lower-left corner of the
        /// legend.
        /// </summary>
        private VerticalAlignment verticalAlignmentLegend = FluentPDF.Enum.VerticalAlignment.Bottom;

        public override PdfPoint LeftLowerCorner()
        {
            // With no insertion point the lower corner is (1e9, 1e9) and RightTopCorner is (-1e9,
            // -1e9), an inverted box far outside any real extent.
            if (!IsValid())
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            // Add changes the point it is called on, so the copy keeps the stored insertion
            // location from being moved by the alignment offset.
            return point.GetLocation().DeepCopy().Add(AlignmentOffset());
        }

        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            // Derived from LeftLowerCorner, so the alignment offset is already included.
            return LeftLowerCorner().Add(LegendStyle.Width, LegendStyle.Height);
        }

        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            // Moves the stored insertion point itself, so later placement and bounds use the
            // shifted position.
            point.Offset(x, y);
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint inputPoint)
        {
            point.Offset(inputPoint.GetX(), inputPoint.GetY());
            return this;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            // Font sizes are scaled here; the shared geometry scaling follows.
            LegendStyle.TextStyle.Size *= (float)scalingFactor;
            LegendStyle.TitleStyle.Size *= (float)scalingFactor;
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            point.Scale(scalingFactor);
            LegendStyle.Height *= scalingFactor;
            LegendStyle.Width *= scalingFactor;
            spacing *= scalingFactor;
            borderMargin *= scalingFactor;
            borderWidth *= scalingFactor;
            minColorBlockWidth *= scalingFactor;
        }

        public override bool IsValid()
        {
            // Validity depends only on an insertion point being set; the style and the color
            // values are not checked.
            if (!point.IsSet)
                return false;
            return true;
        }

        public override void Create()
        {
            // A scheme with no color stops draws nothing at all.
            if (!CanvasColorScheme.ColorValues.Any())
                return;
            var isGradient = false;
            // With MaxColors 0, the legend is a gradient when some value registered on the scheme
            // is not exactly a stop value. For stops 0 and 10 with values {0, 5}, the intersection
            // is {0}, count 1 ≠ 2, so gradient. Intersect removes duplicates, so values {0, 0}
            // with a stop at 0 also give 1 ≠ 2.
            if (CanvasColorScheme.MaxColors == 0)
                isGradient = CanvasColorScheme.Values
                                 .Intersect(CanvasColorScheme.ColorValues.Select(x => x.Value))
                                 .Count() != CanvasColorScheme.Values.Count;
            else
                isGradient = CanvasColorScheme.ColorValues.Count > CanvasColorScheme.MaxColors ||
                             CanvasColorScheme.Values.Count > CanvasColorScheme.ColorValues.Count;

            // Picks the widest label; its width sets the block width below, and its height sets
            // the row height.
            var largestSign = CanvasColorScheme.ColorValues.Select(x => Conversion.GetTextSizeInMM(
                                                                       $"{x.Value}{LegendStyle.Units}",
                                                                       LegendStyle.TextStyle.Size))
                .OrderByDescending(x => x.GetX()).First();
            var titleHeight = GetTitleHeight();
            // A title row plus spacing is reserved only when a text title or a title block element
            // exists.
            var height = LegendStyle.Title != "" || LegendStyle.TitleBlockElement != null
                ? titleHeight + spacing
                : 0;
            // Each entry needs two spacings, plus two border margins and the title row. With 3
            // entries and the defaults: 0.6 + 1.8 + 0 = 2.4.
            var MinHeight = borderMargin * 2 + CanvasColorScheme.ColorValues.Count * (2 * spacing) + height;
            LegendStyle.Height = Math.Max(MinHeight, LegendStyle.Height);
            var heightValues = CanvasColorScheme.ColorValues.Count * (largestSign.GetY() + spacing);
            // Capped at 1, so the label font only ever shrinks. For Height 2.4, margins 0.6, and 3
            // labels 0.9 tall: 3 × 1.2 = 3.6, and (2.4 − 0.6) / 3.6 = 0.5, so the font is halved.
            var sizeOffset =
                (float)Math.Min((LegendStyle.Height - borderMargin * 2 - height) / heightValues, 1);
            // The reduced size is written back into the style, and the drawing methods use that
            // stored size.
            LegendStyle.TextStyle.Size *= sizeOffset;
            largestSign.Scale(sizeOffset);

            // The block takes whatever width is left after the label, one spacing and both
            // margins, but never less than minColorBlockWidth. For Width 4 and a 1.5-wide label: 4
            // − 1.5 − 0.3 − 0.6 = 1.6.
            var colorBlockWidth = Math.Max(minColorBlockWidth,
                LegendStyle.Width - largestSign.GetX() - spacing - borderMargin * 2);

            if (isGradient)
                CreateGradientSchemeLegend(colorBlockWidth);
            else
                CreateColorLegend(colorBlockWidth);
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.ColorSchemeLegend;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            // Binds this builder to its canvas object and caches the PdfBuilder that the drawing
            // methods use.
            SetBuilder(this, canvasObject);
            CanvasObject = canvasObject;
            pdfBuilder = canvasObject.PdfBuilder;
            // Until this runs, point is null, so InsertionPoint, IsValid and the corner methods
            // all depend on Construct having been called.
            point = new PointBuilder<IColorSchemeLegendBuilder>(this, CanvasObject);
            return this;
        }

        public IColorSchemeLegendBuilder InsertionPoint(double x, double y)
        {
            point.InsertionPoint(x, y);
            return this;
        }

        /// <summary>
        /// Hands out the point builder itself for placement relative to other named objects.
        /// </summary>
        public IRelativeToName<IColorSchemeLegendBuilder> InsertionPoint()
        {
            return point;
        }

        public ILegendStyleBuilder Set()
        {
            // Each call wraps the same LegendStyle, so edits from any wrapper accumulate; Return
            // leads back to this builder.
            return new LegendStyleBuilder(LegendStyle, this);
        }

        public IColorSchemeLegendBuilder VerticalAlignment(VerticalAlignment verticalAlignment)
        {
            verticalAlignmentLegend = verticalAlignment;
            return this;
        }

        public IColorSchemeLegendBuilder HorizontalAlignment(HorizontalAlignment horizontalAlignment)
        {
            horizontalAlignmentLegend = horizontalAlignment;
            return this;
        }

        private void CreateGradientSchemeLegend(double colorBlockWidth)
        {
            // Every shape and text in this legend is added to the canvas returned here.
            var filledRectangle = pdfBuilder.ContinueCanvas();
            var leftCorner = LeftLowerCorner();
            var colorValues = CanvasColorScheme.ColorValues;
            // Half the widest label's height plus the border margin is reserved at the bottom and
            // top of the strip. This keeps the end labels, which are centred on the strip ends,
            // inside the box.
            var occupiedHeight = CanvasColorScheme.ColorValues.Select(x =>
                    Conversion.GetTextSizeInMM($"{x.Value}{LegendStyle.Units}", LegendStyle.TextStyle.Size))
                                 .OrderByDescending(x =>
                                     x.GetX()).First().GetY() / 2 +
                             borderMargin;
            // Same measurement as GetTitleHeight, repeated here with the font size already reduced
            // by Create.
            var titleHeight = Conversion.GetTextSizeInMM(LegendStyle.Title, LegendStyle.TextStyle.Size).GetY();
            var titleBlockElementHeight = LegendStyle.TitleBlockElement != null
                ? new CanvasToImageBuilder(pdfBuilder, LegendStyle.TitleBlockElement).GetSize().GetY() /
                  Conversion.PointToMillimeter
                : 0;
            var titleHeightValue = Math.Max(titleHeight, titleBlockElementHeight);
            var height = LegendStyle.Title != "" || LegendStyle.TitleBlockElement != null
                ? titleHeightValue + spacing
                : 0;
            // sizeOffset is the number of slices per unit of strip length, so gradientHeight
            // always equals max(100, Height). For Height 10, occupiedHeight 0.75 and no title, the
            // strip is 8.5 long, sizeOffset is 100 / 8.5 ≈ 11.76, and about 101 slices each 0.085
            // tall are drawn.
            var sizeOffset = Math.Max(100, LegendStyle.Height) /
                             (LegendStyle.Height - occupiedHeight * 2 - height);
            var gradientHeight = sizeOffset * (LegendStyle.Height - occupiedHeight * 2 - height);

            // The background rectangle with its border is drawn first, so the strip and labels lie
            // on top of it.
            filledRectangle.AddShape().MoveTo(leftCorner.GetX(), leftCorner.GetY()).LineTo(
                       leftCorner.GetX(), leftCorner.GetY() + LegendStyle.Height).LineTo(
                       leftCorner.GetX() + LegendStyle.Width,
                       leftCorner.GetY() + LegendStyle.Height).LineTo(leftCorner.GetX() + LegendStyle.Width,
                       leftCorner.GetY()).Close().Set()
                   .Stroke(LegendStyle.BorderColor).Fill(LegendStyle.BackgroundColor)
                   .Opacity(LegendStyle.BackgroundOpacity).LineWidth(borderWidth).Build();

            // A text title wins over a block element when both are set.
            if (LegendStyle.Title != "")
            {
                var textObject = filledRectangle.AddText()
                                               .InsertionPoint(leftCorner.GetX() + borderMargin,
                                                   leftCorner.GetY() + LegendStyle.Height - occupiedHeight +
                                                   titleHeightValue / 2)
                                               .Append(LegendStyle.Title)
                                               .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top);
                LegendStyle.TitleStyle.OverrideCanvasTextStyle(textObject);
                textObject.Build();
            }
            else if (LegendStyle.TitleBlockElement != null)
            {
                filledRectangle.AddContent()
                               .InsertionPoint(leftCorner.GetX() + borderMargin,
                                   leftCorner.GetY() + LegendStyle.Height - titleHeightValue - borderMargin)
                               .Add(LegendStyle.TitleBlockElement).Build();
            }

            // A temporary scheme named "LegendBuilder" maps slice index to color. The first stop
            // is at 0 and stop j is at j × gradientHeight / (n − 1); with 3 stops and
            // gradientHeight 100 they sit at 0, 50 and 100. A single stop leaves the loop below
            // empty.
            var schemeColorBuilder = filledRectangle.AddColorScheme()
                                                    .NewColorScheme()
                                                    .Name("LegendBuilder")
                                                    .Color(Conversion.RGBToHEX(colorValues[0]
                                                        .GetColor(colorValues[0], colorValues[0].Value)))
                                                    .Value(0);
            double j = 1;
            foreach (var color in colorValues.Skip(1))
            {
                schemeColorBuilder.Color(Conversion.RGBToHEX(color.GetColor(color, color.Value)))
                    .Value(j * gradientHeight / (colorValues.Count - 1));
                j++;
            }

            // Slice index is placed index / sizeOffset above the strip bottom and is 1 /
            // sizeOffset tall. It is filled from the temporary scheme at Value(index) with no
            // outline.
            for (var index = 0; index < gradientHeight + 1; index++)
                filledRectangle.AddShape().MoveTo(leftCorner.GetX() + borderMargin,
                           leftCorner.GetY() + occupiedHeight + index / sizeOffset).LineTo(
                           leftCorner.GetX() + borderMargin + colorBlockWidth,
                           leftCorner.GetY() + occupiedHeight + index / sizeOffset).LineTo(
                           leftCorner.GetX() + borderMargin + colorBlockWidth,
                           leftCorner.GetY() + occupiedHeight + index / sizeOffset + 1 / sizeOffset).LineTo(
                           leftCorner.GetX() + borderMargin,
                           leftCorner.GetY() + occupiedHeight + index / sizeOffset + 1 / sizeOffset).Close().Set()
                       .Opacity(LegendStyle.ColorBlockOpacity).LineWidth(0).FillColorScheme().Name("LegendBuilder")
                       .Value(index)
                       .Build();

            // Labels are evenly spaced along the gradient span. With a single stop, the only label
            // sits at the bottom of the span.
            for (var i = 0; i < colorValues.Count; i++)
            {
                // The vertical step is the strip length divided by the stop gaps, matching the
                // stop positions. With strip length 8.5 and 3 labels they sit 0, 4.25 and 8.5
                // above occupiedHeight.
                var textObject = filledRectangle.AddText().InsertionPoint(leftCorner.GetX() + borderMargin +
                                                   colorBlockWidth + spacing,
                                                   leftCorner.GetY() + occupiedHeight + i * ((LegendStyle.Height
                                                                                             - occupiedHeight *
                                                                                             2 - height) / Math.Max(1, colorValues.Count - 1)))
                                               .Append($"{colorValues[i].Value}{LegendStyle.Units}")
                                               .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                                               .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left);
                LegendStyle.TextStyle.OverrideCanvasTextStyle(textObject);
                textObject.Build();
            }
        }

        private void CreateColorLegend(double colorBlockWidth)
        {
            // Draws one solid block per stop, stacked upward from the bottom margin, each with its
            // value label to the right.
            var filledRectangle = pdfBuilder.ContinueCanvas();
            var leftCorner = LeftLowerCorner();
            var colorValues = CanvasColorScheme.ColorValues;
            var titleHeightValue = GetTitleHeight();
            var height = LegendStyle.Title != "" || LegendStyle.TitleBlockElement != null
                ? titleHeightValue + spacing
                : 0;
            // Block height is the height left after both margins, the title row and one spacing
            // per entry, split evenly. For Height 2.4, 3 entries and no title: (2.4 − 0.6 − 0.9) /
            // 3 = 0.3.
            var spacingOffset = (LegendStyle.Height - 2 * borderMargin - height - colorValues.Count * spacing)
                                / colorValues.Count;

            filledRectangle.AddShape().MoveTo(leftCorner.GetX(), leftCorner.GetY()).LineTo(
                       leftCorner.GetX(), leftCorner.GetY() + LegendStyle.Height).LineTo(
                       leftCorner.GetX() + LegendStyle.Width,
                       leftCorner.GetY() + LegendStyle.Height).LineTo(leftCorner.GetX() + LegendStyle.Width,
                       leftCorner.GetY()).Close().Set()
                   .Stroke(LegendStyle.BorderColor).Fill(LegendStyle.BackgroundColor)
                   .Opacity(LegendStyle.BackgroundOpacity).LineWidth(borderWidth).Build();

            // The title hangs down from the top margin on the left.
            if (LegendStyle.Title != "")
            {
                var textObject = filledRectangle.AddText()
                                               .InsertionPoint(leftCorner.GetX() + borderMargin,
                                                   leftCorner.GetY() + LegendStyle.Height - borderMargin)
                                               .Append(LegendStyle.Title)
                                               .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Top);
                LegendStyle.TitleStyle.OverrideCanvasTextStyle(textObject);
                textObject.Build();
            }
            else if (LegendStyle.TitleBlockElement != null)
            {
                filledRectangle.AddContent()
                               .InsertionPoint(leftCorner.GetX() + borderMargin,
                                   leftCorner.GetY() + LegendStyle.Height - titleHeightValue - borderMargin)
                               .Add(LegendStyle.TitleBlockElement).Build();
            }

            // The first stop is drawn lowest; each step moves up by one block height plus spacing.
            double blockOffset = 0;
            foreach (var colorValue in colorValues)
            {
                filledRectangle.AddShape().MoveTo(leftCorner.GetX() + borderMargin,
                                   leftCorner.GetY() + borderMargin + blockOffset).LineTo(
                                   leftCorner.GetX() + borderMargin + colorBlockWidth,
                                   leftCorner.GetY() + borderMargin + blockOffset).LineTo(
                                   leftCorner.GetX() + borderMargin + colorBlockWidth,
                                   leftCorner.GetY() + borderMargin + blockOffset + spacingOffset).LineTo(
                                   leftCorner.GetX() + borderMargin,
                                   leftCorner.GetY() + borderMargin + blockOffset + spacingOffset).Close().Set()
                               .Fill(Conversion.RGBToHEX(colorValue.GetColor(colorValue, colorValue.Value)))
                               .Opacity(LegendStyle.ColorBlockOpacity)
                               .Build();

                var textObject = filledRectangle.AddText().InsertionPoint(leftCorner.GetX() + borderMargin +
                                                   colorBlockWidth + spacing,
                                                   leftCorner.GetY() + borderMargin + spacingOffset / 2 + blockOffset)
                                               .Append($"{colorValue.Value}{LegendStyle.Units}")
                                               .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                                               .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left);
                LegendStyle.TextStyle.OverrideCanvasTextStyle(textObject);
                textObject.Build();
                blockOffset += spacing + spacingOffset;
            }
        }

        /// <summary>
        /// Returns the taller of two heights: the title text measured with the label TextStyle size
        /// (not TitleStyle), and the block element's rendered height converted with
        /// PointToMillimeter.
        /// </summary>
        private double GetTitleHeight()
        {
            var titleHeight = Conversion.GetTextSizeInMM(LegendStyle.Title, LegendStyle.TextStyle.Size).GetY();
            var titleBlockElementHeight = LegendStyle.TitleBlockElement != null
                ? new CanvasToImageBuilder(pdfBuilder, LegendStyle.TitleBlockElement).GetSize().GetY() /
                  Conversion.PointToMillimeter
                : 0;
            return Math.Max(titleHeight, titleBlockElementHeight);
        }

        /// <summary>
        /// Shifts the lower-left corner so the insertion point lands on the chosen edge. Top moves
        /// down by Height and Middle by half of it; Center moves left by half the Width and Right
        /// by the full Width. For Right and Top with Width 4, the offset is (−4, −Height). Any
        /// other enum value throws ArgumentOutOfRangeException.
        /// </summary>
        private PdfPoint AlignmentOffset()
        {
            var res = new PdfPoint(0, 0);
            switch (verticalAlignmentLegend)
            {
                case FluentPDF.Enum.VerticalAlignment.Top:
                    res.Add(0, -LegendStyle.Height);
                    break;
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    res.Add(0, -LegendStyle.Height / 2.0);
                    break;
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    res.Add(0, 0);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Not valid {verticalAlignmentLegend}");
            }

            switch (horizontalAlignmentLegend)
            {
                case FluentPDF.Enum.HorizontalAlignment.Left:
                    res.Add(0, 0);
                    break;
                case FluentPDF.Enum.HorizontalAlignment.Center:
                    res.Add(-LegendStyle.Width / 2.0, 0);
                    break;
                case FluentPDF.Enum.HorizontalAlignment.Right:
                    res.Add(-LegendStyle.Width, 0);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Not valid {horizontalAlignmentLegend}");
            }

            return res;
        }
    }
}
