/*
 * Builds a marker symbol on a path in three steps: choose a shape, set the centre, then give the
 * size. The shape methods only record a PointStyle. Center stores the location in a point builder,
 * and Size creates the matching symbol command and appends it to the PathBuilder's Path. The
 * centre point builder object itself goes into the command, so the command and this builder share
 * one centre point.
 */
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using System;
using System.Collections.Generic;

namespace FluentPDF.Canvas.Shape.Path.Symbol {
    public sealed class SymbolBuilder : ISymbolBuilder<ICenterBuilder<ISizeBuilder<IPathBuilder>>>, ICenterBuilder<ISizeBuilder<IPathBuilder>>, ISizeBuilder<IPathBuilder> {
        #region Fields

        private readonly PointBuilder<ISizeBuilder<IPathBuilder>> center;
        private double size;
        private readonly PathBuilder pathBuilder;
        /// <summary>
        /// Set by the shape methods and read only by Size.
        /// </summary>
        private PointStyle pointStyle;

        #endregion

        #region Constructors

        internal SymbolBuilder(PathBuilder pathBuilder) {
            this.pathBuilder = pathBuilder;
            this.center = new PointBuilder<ISizeBuilder<IPathBuilder>>(this, pathBuilder.CanvasObject);
        }

        #endregion

        #region ISymbolBuilder Methods

        /// <summary>
        /// Each shape method returns this builder, so the shape chosen last before Size is the one
        /// that is used.
        /// </summary>
        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Circle() {
            this.pointStyle = PointStyle.Circle;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Diamond() {
            this.pointStyle = PointStyle.Diamond;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Plus() {
            this.pointStyle = PointStyle.Plus;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Square() {
            this.pointStyle = PointStyle.Square;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Star() {
            this.pointStyle = PointStyle.Star;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Triangle() {
            this.pointStyle = PointStyle.Triangle;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> TriangleDown() {
            this.pointStyle = PointStyle.TriangleDown;
            return this;
        }

        public ICenterBuilder<ISizeBuilder<IPathBuilder>> Cross() {
            this.pointStyle = PointStyle.Cross;
            return this;
        }
        #endregion

        #region ICenterBuilder Methods

        /// <summary>
        /// The InsertionPoint result is ignored and this builder is returned, so Size is the next
        /// step.
        /// </summary>
        public ISizeBuilder<IPathBuilder> Center(double x, double y) {
            this.center.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<ISizeBuilder<IPathBuilder>> Center() => this.center;

        #endregion

        #region IBuildSizeAndPath Methods

        /// <summary>
        /// The command is created only here. A chain that stops before Size adds nothing to the
        /// path.
        /// </summary>
        public IPathBuilder Size(double symbolSize) {
            this.size = symbolSize;
            List<IPathCommand> path = this.pathBuilder.Path;
            switch (this.pointStyle) {
                case PointStyle.Circle:
                    path.Add(new CircleSymbolCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.Diamond:
                    path.Add(new DiamondCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.Plus:
                    path.Add(new PlusCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.Square:
                    path.Add(new SquareCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.Star:
                    path.Add(new StarCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.Triangle:
                    path.Add(new TriangleCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.TriangleDown:
                    path.Add(new TriangleDownCommand(this.pathBuilder, this.center, this.size));
                    break;
                case PointStyle.Cross:
                    path.Add(new CrossCommand(this.pathBuilder, this.center, this.size));
                    break;
                default:
                    // Any PointStyle without a case above throws, so a new style needs its own
                    // case here.
                    throw new ArgumentOutOfRangeException($"Not implemented point style. Point style: {this.pointStyle}");
            }

            // Control returns to the path builder, so more commands can follow the symbol.
            return this.pathBuilder;
        }
        #endregion
    }
}
