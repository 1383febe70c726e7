/*
 * Collects one canvas object's no-overlap settings, such as locked directions, a direction limit,
 * valid and invalid areas, a margin, a minimum distance and a group name, and turns them into a
 * box optimizer on demand. BoxOptimizing grows the given box by the margin, creates the optimizer,
 * registers it with the group named on the shared CanvasObject, adds lock areas and hands the
 * stored areas to it. Without a group name nothing is created, and GetOffset and GetLocation then
 * fall back to a zero offset and an empty box. Scale multiplies the stored distance, areas and
 * margin in place.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Enum;

namespace FluentPDF.Canvas.OverLap
{
    internal sealed class NoOverlapBuilder<TBuilder> : INoOverlapGroupBuilder<TBuilder>, INoOverlapBuilder<TBuilder>
    {
        private readonly TBuilder builder;
        private readonly CanvasObject canvasObject;
        private readonly List<BoundingBox2D> validAreas = new List<BoundingBox2D>();
        private readonly List<BoundingBox2D> invalidAreas = new List<BoundingBox2D>();
        private readonly MarginBuilder<INoOverlapBuilder<TBuilder>, iText.Layout.Element.IElement> margin;
        private double minimumDistance;
        /// <summary>
        /// Lock flags; each one that is set adds an invalid half-plane in LockedDirections.
        /// </summary>
        private bool xLockedNegative;
        private bool xLockedPositive;
        private bool yLockedNegative;
        private bool yLockedPositive;
        /// <summary>
        /// Optimizer made by the latest BoxOptimizing call; GetOffset and GetLocation read it.
        /// </summary>
        private IBoxOptimizer box;
        private PdfPoint onlyThisDirection;
        private bool isLockedFromCenterPoint;
        private PdfPoint moveAlongThisDirection;

        public NoOverlapBuilder(TBuilder builder, CanvasObject canvasObject)
        {
            this.margin = new MarginBuilder<INoOverlapBuilder<TBuilder>, iText.Layout.Element.IElement>(this);
            this.builder = builder;
            this.canvasObject = canvasObject;
        }

        public IMarginBuilder<INoOverlapBuilder<TBuilder>> Margin => this.margin;

        public INoOverlapBuilder<TBuilder> LockNegativeX()
        {
            this.xLockedNegative = true;
            return this;
        }

        public INoOverlapBuilder<TBuilder> LockPositiveX()
        {
            this.xLockedPositive = true;
            return this;
        }

        public INoOverlapBuilder<TBuilder> LockNegativeY()
        {
            this.yLockedNegative = true;
            return this;
        }

        public INoOverlapBuilder<TBuilder> LockPositiveY()
        {
            this.yLockedPositive = true;
            return this;
        }

        public INoOverlapBuilder<TBuilder> MoveAlongThisDirection(PdfPoint direction)
        {
            // The direction limit and the move-along direction exclude each other: setting one
            // clears the other.
            this.onlyThisDirection = null;
            this.moveAlongThisDirection = direction;
            return this;
        }

        public INoOverlapBuilder<TBuilder> OnlyThisDirection(PdfPoint direction)
        {
            this.moveAlongThisDirection = null;
            this.onlyThisDirection = direction;
            return this;
        }

        public INoOverlapBuilder<TBuilder> IsLockedFromCenterPoint()
        {
            this.isLockedFromCenterPoint = true;
            return this;
        }

        public INoOverlapBuilder<TBuilder> InvalidArea(PdfPoint minimumPoint, PdfPoint maximumPoint)
        {
            this.invalidAreas.Add(new BoundingBox2D(minimumPoint, maximumPoint));
            return this;
        }

        public INoOverlapBuilder<TBuilder> ValidArea(PdfPoint minimumPoint, PdfPoint maximumPoint)
        {
            this.validAreas.Add(new BoundingBox2D(minimumPoint, maximumPoint));
            return this;
        }

        public INoOverlapBuilder<TBuilder> AddToNoOverlapGroup(string inputGroupName)
        {
            // The group name is stored on the shared CanvasObject, where BoxOptimizing reads it; a
            // null, empty or whitespace name leaves the object outside any group.
            this.canvasObject.GroupName = inputGroupName;
            return this;
        }

        public INoOverlapBuilder<TBuilder> SetMinimumDistance(double distance)
        {
            this.minimumDistance = distance;
            return this;
        }

        public TBuilder Build()
        {
            return this.builder;
        }

        public IBoxOptimizer BoxOptimizing(BoundingBox2D boundingBox)
        {
            // No group means no optimizer: null is returned and box keeps whatever value it had.
            if (string.IsNullOrWhiteSpace(this.canvasObject.GroupName))
            {
                return null;
            }

            // GetGroup creates the group when the name is new, so the first object naming a group
            // brings it into being.
            var noOverLapGroupGroup = this.canvasObject.NoOverLapGroups.GetGroup(this.canvasObject.GroupName);
            // The optimizer works on the box grown by the margin, and the lock limits below are
            // measured from that grown box.
            var finalBox = this.margin.AddMargin(boundingBox);
            this.box = new BoxOptimizer(finalBox);
            this.box.SetMinimumDistance(this.minimumDistance);
            this.box.OnlyInDirection(this.onlyThisDirection);
            noOverLapGroupGroup.AddBoxOptimizer(this.box);
            // Lock areas are added to invalidAreas before the loop, so this call applies them;
            // they stay in the list, so a later call applies them again along with its own.
            this.LockedDirections(finalBox);
            foreach (var area in this.invalidAreas)
            {
                this.box.InvalidateArea(area);
            }

            foreach (var area in this.validAreas)
            {
                this.box.ValidateArea(area);
            }

            return this.box;
        }

        public IBoxOptimizer BoxOptimizing(BoundingBox2D boundingBox, PdfPoint direction)
        {
            if (string.IsNullOrWhiteSpace(this.canvasObject.GroupName))
            {
                return null;
            }

            var noOverLapGroupGroup = this.canvasObject.NoOverLapGroups.GetGroup(this.canvasObject.GroupName);
            var finalBox = this.margin.AddMargin(boundingBox);
            // Same steps as the other overload, but a DirectionBoxOptimizer built with the given
            // direction does the optimizing.
            this.box = new DirectionBoxOptimizer(finalBox, direction);
            this.box.SetMinimumDistance(this.minimumDistance);
            this.box.OnlyInDirection(this.onlyThisDirection);
            noOverLapGroupGroup.AddBoxOptimizer(this.box);
            this.LockedDirections(finalBox);
            foreach (var area in this.invalidAreas)
            {
                this.box.InvalidateArea(area);
            }

            foreach (var area in this.validAreas)
            {
                this.box.ValidateArea(area);
            }

            return this.box;
        }

        /// <summary>
        /// Each enabled lock adds a half-plane, bounded at 1e20, as an invalid area beyond the
        /// box's edge or, with IsLockedFromCenterPoint, beyond its center. Example: for a box from
        /// (50,0) to (70,10), LockNegativeX marks all X below 50; with center locking it marks all
        /// X below 60.
        /// </summary>
        private void LockedDirections(BoundingBox2D boundingBox)
        {
            if (this.xLockedNegative)
            {
                var valueLocked = this.isLockedFromCenterPoint
                    ? boundingBox.GetLocationAt(LocationRectangle.Center).X
                    : boundingBox.MinimumPoint.X;
                var negLockedBox = new BoundingBox2D(new PdfPoint(-Math.Pow(10, 20), -Math.Pow(10, 20)),
                    new PdfPoint(valueLocked, Math.Pow(10, 20)));
                this.invalidAreas.Add(negLockedBox);
            }

            if (this.xLockedPositive)
            {
                var valueLocked = this.isLockedFromCenterPoint
                    ? boundingBox.GetLocationAt(LocationRectangle.Center).X
                    : boundingBox.MaximumPoint.X;
                var posLockedBox = new BoundingBox2D(new PdfPoint(valueLocked, -Math.Pow(10, 20)),
                    new PdfPoint(Math.Pow(10, 20), Math.Pow(10, 20)));
                this.invalidAreas.Add(posLockedBox);
            }

            if (this.yLockedNegative)
            {
                var valueLocked = this.isLockedFromCenterPoint
                    ? boundingBox.GetLocationAt(LocationRectangle.Center).Y
                    : boundingBox.MinimumPoint.Y;
                var yNegLockedBox = new BoundingBox2D(new PdfPoint(-Math.Pow(10, 20), -Math.Pow(10, 20)),
                    new PdfPoint(Math.Pow(10, 20), valueLocked));
                this.invalidAreas.Add(yNegLockedBox);
            }

            if (this.yLockedPositive)
            {
                var valueLocked = this.isLockedFromCenterPoint
                    ? boundingBox.GetLocationAt(LocationRectangle.Center).Y
                    : boundingBox.MaximumPoint.Y;
                var yPosLockedBox = new BoundingBox2D(new PdfPoint(-Math.Pow(10, 20), valueLocked),
                    new PdfPoint(Math.Pow(10, 20), Math.Pow(10, 20)));
                this.invalidAreas.Add(yPosLockedBox);
            }
        }

        public void Scale(double scale)
        {
            // Areas are scaled in place, including lock areas that BoxOptimizing has already
            // added.
            this.minimumDistance *= scale;
            foreach (var area in this.validAreas)
            {
                area.Scale(scale);
            }

            foreach (var area in this.invalidAreas)
            {
                area.Scale(scale);
            }

            this.margin.Scale(scale);
        }

        public PdfPoint GetOffset()
        {
            // Until BoxOptimizing creates an optimizer the offset is (0,0), and GetLocation
            // likewise returns an empty BoundingBox2D.
            if (this.box != null)
            {
                return this.box.GetOffset();
            }

            return new PdfPoint(0, 0);
        }

        public BoundingBox2D GetLocation()
        {
            if (this.box != null)
            {
                return this.box.GetFoundBox();
            }

            return new BoundingBox2D();
        }
    }
}
