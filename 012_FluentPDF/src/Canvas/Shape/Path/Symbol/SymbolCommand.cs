/*
 * Base class for symbol path commands, holding the path builder, a shared centre point and a size.
 * It gives every symbol an axis-aligned square bounding box of side Size around the centre.
 * Translation, rotation and scaling act on that centre and the size. Subclasses must override
 * Create to emit their outline through PathBuilder, because the base Create throws.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path.Symbol {
    internal class SymbolCommand : IPathCommand {
        #region Fields

        protected readonly PathBuilder PathBuilder;
        protected readonly PointBuilder<ISizeBuilder<IPathBuilder>> Center;
        protected double Size;

        #endregion

        #region Constructors

        public SymbolCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) {
            this.PathBuilder = pathBuilder;
            this.Center = center;
            this.Size = size;
        }

        #endregion

        #region IBoundingBox Methods

        /// <summary>
        /// For example, centre (10,20) with size 4 gives a lower corner of (8,18).
        /// </summary>
        public PdfPoint LeftLowerCorner() => this.Center.GetLocation().DeepCopy().Subtract(this.Size / 2.0, this.Size / 2.0);

        /// <summary>
        /// With the same values the upper corner is (12,22).
        /// </summary>
        public PdfPoint RightTopCorner() => this.Center.GetLocation().DeepCopy().Add(this.Size / 2.0, this.Size / 2.0);

        #endregion

        #region IPathCommand Methods

        public IPathCommand Translate(double x, double y) {
            this.Center.Offset(x, y);
            return this;
        }

        public IPathCommand Translate(PdfPoint offset) => this.Translate(offset.GetX(), offset.GetY());

        /// <summary>
        /// Only the centre is rotated. The subclasses draw their outlines from the centre, so the
        /// symbol's orientation does not change.
        /// </summary>
        public IPathCommand Rotate(double rotationAngle) {
            this.Center.Rotate(rotationAngle);
            return this;
        }

        /// <summary>
        /// Calling Create on a bare SymbolCommand throws, so only subclasses can be drawn.
        /// </summary>
        public virtual void Create() {
            throw new System.Exception();
        }

        public void FinishDrawing() { }

        /// <summary>
        /// The end point is a copy of the centre, so callers cannot move the centre through it.
        /// </summary>
        public PdfPoint GetEndPoint() => this.Center.GetLocation().DeepCopy();

        #endregion

        #region IScale Methods

        public void Scale(double scalingFactor) {
            this.Center.Scale(scalingFactor);
            // The size is scaled along with the centre's position, so scaling by 2 turns a size of
            // 4 into 8.
            this.Size *= scalingFactor;
        }

        #endregion
    }
}
