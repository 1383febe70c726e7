using FluentPDF.Common.Margin;
using FluentPDF.Enum;
using iText.IO.Font.Constants;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace FluentPDF.Common.Margin {
    /// <summary>
    /// Class that is used to set margin that is used in different fluent builders.
    /// Implements the IMarginBuilder interface to set that.
    /// </summary>
    internal class MarginBuilder<T, TElement> : IMarginBuilder<T>
    where TElement : IElement {
        /// <summary>
        /// Returned by the Set methods so a fluent chain goes back to the owning builder.
        /// </summary>
        private readonly T builder;
        /// <summary>
        /// Null when built with the single-argument constructor; margins then live only in the
        /// fields until NotConstructorElement or AddMargin reads them.
        /// </summary>
        private readonly BlockElement<TElement> blockElement;
        /// <summary>
        /// Margins are stored after multiplying by Conversion.PointToMillimeterFloat, and AddMargin
        /// divides by Conversion.PointToMillimeter to get back to box units.
        /// </summary>
        private float marginLeft;
        private float marginTop;
        private float marginRight;
        private float marginBottom;

        public MarginBuilder(T builder) {
            this.builder = builder;
        }

        public MarginBuilder(T builder, BlockElement<TElement> blockElement) : this(builder) {
            this.blockElement = blockElement;
        }

        /// <summary>
        /// Set margin to be used in element that has been built.
        /// This will overwrite previous margin.
        /// </summary>
        /// <param name="marginAll">Desired margin in all directions (in point unit)</param>
        /// <returns>This marginObject</returns>
        public T SetAll(double marginAll) {
            SetBottom(marginAll);
            SetTop(marginAll);
            SetLeft(marginAll);
            SetRight(marginAll);

            return builder;
        }

        /// <summary>
        /// Set margin to be used in element that has been built.
        /// This will overwrite previous margin.
        /// </summary>
        /// <param name="leftRightMargin">Desired margin in the left and right direction (in point unit)</param>
        /// <param name="topBottomMargin">Desired margin in top and bottom directions (in point unit)</param>
        /// <returns>This marginObject</returns>
        public T SetAll(double leftRightMargin, double topBottomMargin) {
            SetBottom(topBottomMargin);
            SetTop(topBottomMargin);
            SetLeft(leftRightMargin);
            SetRight(leftRightMargin);

            return builder;
        }

        /// <summary>
        /// Set margin left to be used in element that has been built.
        /// This will overwrite previous margin.
        /// </summary>
        /// <param name="marginLeftInput">Desired margin in the left direction (in point unit)</param>
        /// <returns>This marginObject</returns>
        public T SetLeft(double marginLeftInput) {
            // The input is cast to float before scaling, so precision is that of float.
            marginLeft = (float)marginLeftInput * Conversion.PointToMillimeterFloat;
            // Margins are applied immediately only when an element was supplied to the
            // constructor.
            if (blockElement != null) {
                blockElement.SetMarginLeft(marginLeft);
            }
            return builder;
        }

        /// <summary>
        /// Set margin top to be used in element that has been built.
        /// This will overwrite previous margin.
        /// </summary>
        /// <param name="marginTopInput">Desired margin in the top direction (in point unit)</param>
        /// <returns>This marginObject</returns>
        public T SetTop(double marginTopInput) {
            marginTop = (float)marginTopInput * Conversion.PointToMillimeterFloat;
            if (blockElement != null) {
                blockElement.SetMarginTop(marginTop);
            }
            return builder;
        }

        /// <summary>
        /// Set margin right to be used in element that has been built.
        /// This will overwrite previous margin.
        /// </summary>
        /// <param name="marginRightInput">Desired margin in the right direction (in point unit)</param>
        /// <returns>This marginObject</returns>
        public T SetRight(double marginRightInput) {
            marginRight = (float)marginRightInput * Conversion.PointToMillimeterFloat;
            if (blockElement != null) {
                blockElement.SetMarginRight(marginRight);
            }
            return builder;
        }

        /// <summary>
        /// Set margin bottom to be used in element that has been built.
        /// This will overwrite previous margin.
        /// </summary>
        /// <param name="marginBottomInput">Desired margin in the bottom direction (in point unit)</param>
        /// <returns>This marginObject</returns>
        public T SetBottom(double marginBottomInput) {
            marginBottom = (float)marginBottomInput * Conversion.PointToMillimeterFloat;
            if (blockElement != null) {
                blockElement.SetMarginBottom(marginBottom);
            }
            return builder;
        }

        /// <summary>
        /// The And variants return this margin builder so more sides can be set before going back
        /// to the owner.
        /// </summary>
        public IMarginBuilder<T> SetAllAnd(double marginAll) {
            SetAll(marginAll);
            return this;
        }

        public IMarginBuilder<T> SetAllAnd(double leftRightMargin, double topBottomMargin) {
            SetAll(leftRightMargin, topBottomMargin);
            return this;
        }

        public IMarginBuilder<T> SetLeftAnd(double marginLeftInput) {
            SetLeft(marginLeftInput);
            return this;
        }

        public IMarginBuilder<T> SetTopAnd(double marginTopInput) {
            SetTop(marginTopInput);
            return this;
        }

        public IMarginBuilder<T> SetRightAnd(double marginRightInput) {
            SetRight(marginRightInput);
            return this;
        }
        public IMarginBuilder<T> SetBottomAnd(double marginBottomInput) {
            SetBottom(marginBottomInput);
            return this;
        }

        /// <summary>
        /// Get the margin left that has been set.
        /// </summary>
        /// <returns>Margin left value</returns>
        public double GetLeft() {
            // Returns the converted stored value, not the original point input.
            return marginLeft;
        }

        /// <summary>
        /// Get the margin top that has been set.
        /// </summary>
        /// <returns>Margin top value</returns>
        public double GetTop() {
            return marginTop;
        }

        /// <summary>
        /// Get the margin right that has been set.
        /// </summary>
        /// <returns>Margin right value</returns>
        public double GetRight() {
            return marginRight;
        }

        /// <summary>
        /// Get the margin bottom that has been set.
        /// </summary>
        /// <returns>Margin bottom value</returns>
        public double GetBottom() {
            return marginBottom;
        }
        /// <summary>
        /// Method that takes a boundingbox and takes the margin into account when calculating its new bouning box.
        /// </summary>
        /// <param name="box"> The boundingbox which should get margin</param>
        /// <returns>The boundingbox with margin added</returns>
        public BoundingBox2D AddMargin(BoundingBox2D box) {
            // Extra points are placed at the centre on the other axis, so each added point grows
            // the box along one axis only.
            PdfPoint centerPoint = box.GetLocationAt(LocationRectangle.Center);
            // A copy is grown so the caller's box is left unchanged.
            BoundingBox2D outbox = box.DeepCopy();

            // Margins at or below 1e-6, including zero and negative ones, are skipped, so the box
            // never shrinks.
            if (marginLeft > System.Math.Pow(10, -6)) {
                // Dividing by the conversion factor undoes the one applied in SetLeft; with factor
                // f, a 10-point input stored as 10f adds back 10 units to the left.
                outbox.Add(new PdfPoint(box.MinimumPoint.X - marginLeft / Conversion.PointToMillimeter, centerPoint.Y));
            }
            if (marginRight > System.Math.Pow(10, -6)) {
                outbox.Add(new PdfPoint(box.MaximumPoint.X + marginRight / Conversion.PointToMillimeter, centerPoint.Y));
            }
            if (marginBottom > System.Math.Pow(10, -6)) {
                outbox.Add(new PdfPoint(centerPoint.X, box.MinimumPoint.Y - marginBottom / Conversion.PointToMillimeter));
            }
            if (marginTop > System.Math.Pow(10, -6)) {
                // Top margin extends the maximum Y, which treats Y as growing upward.
                outbox.Add(new PdfPoint(centerPoint.X, box.MaximumPoint.Y +marginTop / Conversion.PointToMillimeter));
            }
            return outbox;          
        }

        /// <summary>
        /// Method that is used when working with a non constructor deriving of blockelement such as List.
        /// Instead of the object deriving marginbuilder it is a member.
        /// This method set all the margins of the element builded with this marginbuilder with its own margin builder.
        /// </summary>
        /// <param name="notConstructor">The element that does not derive from this marginbuilder but instead from block element</param>
        public void NotConstructorElement(BlockElement<TElement> notConstructor) {
            // Applies the stored converted values as they are, so Scale calls made earlier are
            // included.
            notConstructor.SetMarginLeft(marginLeft);
            notConstructor.SetMarginTop(marginTop);
            notConstructor.SetMarginRight(marginRight);
            notConstructor.SetMarginBottom(marginBottom);
        }

        /// <summary>
        /// Method that is used when working with a non constructor deriving of blockelement such as List.
        /// Instead of the object deriving marginbuilder it is a member.
        /// This method set all the margins of the element builded with this marginbuilder with its own margin builder.
        /// </summary>
        /// <param name="notConstructor">The element that does not derive from this marginbuilder but instead from block element</param>
        public void NotConstructorElement(Image notConstructor) {
            notConstructor.SetMarginLeft(marginLeft);
            notConstructor.SetMarginTop(marginTop);
            notConstructor.SetMarginRight(marginRight);
            notConstructor.SetMarginBottom(marginBottom);
        }

        /// <summary>
        /// Method that scales the inner values of the margin
        /// </summary>
        /// <param name="scale">Scale factor</param>
        public void Scale(double scale) {
            // Scales only the stored fields; an element that already got its margin from a Set
            // call is not updated.
            float floatScale = (float)scale;
            marginLeft *= floatScale;
            marginTop *= floatScale;
            marginRight *= floatScale;
            marginBottom *= floatScale;
        }
    }
}
