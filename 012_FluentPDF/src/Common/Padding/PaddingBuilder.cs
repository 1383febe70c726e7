using iText.IO.Font.Constants;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Layout.Element;
using iText.Layout.Properties;
using MoreLinq;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using iText.Kernel.Colors;
using FluentPDF.Enum;
using iText.Layout.Borders;
using FluentPDF.Common.Margin;

namespace FluentPDF.Common.Padding {
    /// <summary>
    /// Class that is used to set padding that is used in different fluent builders.
    /// Implements the IPaddingBuilder interface to set that.
    /// </summary>
    public class PaddingBuilder<T, TElement> : IPaddingBuilder<T>
    where TElement : IElement{
        /// <summary>
        /// Returned by every Set method so a fluent chain goes back to the owning builder instead
        /// of staying on this padding builder.
        /// </summary>
        private readonly T builder;
        /// <summary>
        /// May be null when only the builder was given; the Set methods then only store the value
        /// and NotConstructorElement must apply it later.
        /// </summary>
        private readonly BlockElement<TElement> blockElement;
        /// <summary>
        /// The four paddings are stored already multiplied by Conversion.PointToMillimeterFloat,
        /// not in the point values the caller passed.
        /// </summary>
        private float paddingLeft;
        private float paddingTop;
        private float paddingRight;
        private float paddingBottom;

        public PaddingBuilder(T builder) {
            this.builder = builder;
        }

        /// <summary>
        /// Use this overload when the element exists at build time, so each Set call pushes the
        /// padding onto it straight away.
        /// </summary>
        public PaddingBuilder(T builder, BlockElement<TElement> blockElement) : this(builder) {
            this.blockElement = blockElement;
        }

        /// <summary>
        /// Set padding to be used in element that has been built.
        /// This will overwrite previous padding.
        /// </summary>
        /// <param name="paddingAll">Desired padding in all directions (in point unit)</param>
        /// <returns>This paddingObject</returns>
        public T SetAll(double paddingAll) {
            // Each side is converted and applied on its own, so the order of these calls does not
            // change the result.
            SetBottom(paddingAll);
            SetTop(paddingAll);
            SetLeft(paddingAll);
            SetRight(paddingAll);

            return builder;
        }

        /// <summary>
        /// Set padding to be used in element that has been built.
        /// This will overwrite previous padding.
        /// </summary>
        /// <param name="leftRightPadding">Desired padding in the left and right direction (in point unit)</param>
        /// <param name="topBottomPadding">Desired padding in top and bottom directions (in point unit)</param>
        /// <returns>This paddingObject</returns>
        public T SetAll(double leftRightPadding, double topBottomPadding) {
            SetBottom(topBottomPadding);
            SetTop(topBottomPadding);
            SetLeft(leftRightPadding);
            SetRight(leftRightPadding);

            return builder;
        }

        /// <summary>
        /// Set padding left to be used in element that has been built.
        /// This will overwrite previous padding.
        /// </summary>
        /// <param name="paddingLeftInput">Desired padding in the left direction (in point unit)</param>
        /// <returns>This paddingObject</returns>
        public T SetLeft(double paddingLeftInput) {           
            // The input is narrowed to float before the multiply, so very large or very precise
            // point values lose precision here.
            paddingLeft = (float)paddingLeftInput * Conversion.PointToMillimeterFloat;
            // Without an element the value is only kept in the field for a later
            // NotConstructorElement call.
            if (blockElement != null) {
                blockElement.SetPaddingLeft(paddingLeft);
            }
            return builder;
        }

        /// <summary>
        /// Set padding top to be used in element that has been built.
        /// This will overwrite previous padding.
        /// </summary>
        /// <param name="paddingTopInput">Desired padding in the top direction (in point unit)</param>
        /// <returns>This paddingObject</returns>
        public T SetTop(double paddingTopInput) {           
            paddingTop = (float)paddingTopInput * Conversion.PointToMillimeterFloat;
            if (blockElement != null) {
                blockElement.SetPaddingTop(paddingTop);
            }
            return builder;
        }

        /// <summary>
        /// Set padding right to be used in element that has been built.
        /// This will overwrite previous padding.
        /// </summary>
        /// <param name="paddingRightInput">Desired padding in the right direction (in point unit)</param>
        /// <returns>This paddingObject</returns>
        public T SetRight(double paddingRightInput) {
            paddingRight = (float)paddingRightInput * Conversion.PointToMillimeterFloat;
            if (blockElement != null) {
                blockElement.SetPaddingRight(paddingRight);
            }
            return builder;
        }

        /// <summary>
        /// Set padding bottom to be used in element that has been built.
        /// This will overwrite previous padding.
        /// </summary>
        /// <param name="paddingBottomInput">Desired padding in the bottom direction (in point unit)</param>
        /// <returns>This paddingObject</returns>
        public T SetBottom(double paddingBottomInput) {
            paddingBottom = (float)paddingBottomInput * Conversion.PointToMillimeterFloat;
            if (blockElement != null) {
                blockElement.SetPaddingBottom(paddingBottom);
            }
            return builder;
        }

        /// <summary>
        /// The And variants return this builder rather than the owner, so several sides can be set
        /// in one chain before returning.
        /// </summary>
        public IPaddingBuilder<T> SetAllAnd(double paddingAll) {
            SetAll(paddingAll);
            return this;
        }

        public IPaddingBuilder<T> SetAllAnd(double leftRightPadding, double topBottomPadding) {
            SetAll(leftRightPadding, topBottomPadding);
            return this;
        }

        public IPaddingBuilder<T> SetLeftAnd(double paddingLeftInput) {
            SetLeft(paddingLeftInput);
            return this;
        }

        public IPaddingBuilder<T> SetTopAnd(double paddingTopInput) {
            SetTop(paddingTopInput);
            return this;
        }

        public IPaddingBuilder<T> SetRightAnd(double paddingRightInput) {
            SetRight(paddingRightInput);
            return this;
        }
        public IPaddingBuilder<T> SetBottomAnd(double paddingBottomInput) {
            SetBottom(paddingBottomInput);
            return this;
        }

        /// <summary>
        /// Get the padding left that has been set.
        /// </summary>
        /// <returns>Padding left value</returns>
        public double GetLeft() {
            // Returns the converted value held in the field, not the point value that was passed
            // to SetLeft.
            return paddingLeft;
        }

        /// <summary>
        /// Get the padding top that has been set.
        /// </summary>
        /// <returns>Padding top value</returns>
        public double GetTop() {
            return paddingTop;
        }

        /// <summary>
        /// Get the padding right that has been set.
        /// </summary>
        /// <returns>Padding right value</returns>
        public double GetRight() {
            return paddingRight;
        }

        /// <summary>
        /// Get the padding bottom that has been set.
        /// </summary>
        /// <returns>Padding bottom value</returns>
        public double GetBottom() {
            return paddingBottom;
        }

        /// <summary>
        /// Method that is used when working with a non constructor deriving of blockelement such as List.
        /// Instead of the object deriving paddingbuilder it is a member.
        /// This method set all the padding of the element builded with this paddingbuilder with its own padding builder.
        /// </summary>
        /// <param name="notConstructor">The element that does not derive from this paddingbuilder but instead from block element</param>
        public void NotConstructorElement(BlockElement<TElement> notConstructor) {
            // Copies the already converted fields as they are, so no second unit conversion
            // happens here.
            notConstructor.SetPaddingLeft(paddingLeft);
            notConstructor.SetPaddingTop(paddingTop);
            notConstructor.SetPaddingRight(paddingRight);
            notConstructor.SetPaddingBottom(paddingBottom);
        }

        /// <summary>
        /// Method that is used when working with a non constructor deriving of blockelement such as List.
        /// Instead of the object deriving paddingbuilder it is a member.
        /// This method set all the padding of the element builded with this paddingbuilder with its own padding builder.
        /// </summary>
        /// <param name="notConstructor">The element that does not derive from this paddingbuilder but instead from block element</param>
        public void NotConstructorElement(Image notConstructor) {
            // Separate overload because Image is not taken as a BlockElement here; it receives the
            // same four stored values.
            notConstructor.SetPaddingLeft(paddingLeft);
            notConstructor.SetPaddingTop(paddingTop);
            notConstructor.SetPaddingRight(paddingRight);
            notConstructor.SetPaddingBottom(paddingBottom);
        }
    }

}
