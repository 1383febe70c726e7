/*
 * Searches for a place for one box by moving its center back and forth along one fixed direction,
 * switching sides on each step and reaching farther as rejections add up. It follows the same
 * IBoxOptimizer flow as the spiral optimizer: areas and neighbours are registered first, rejected
 * places trigger another UpdatePosition, and Lock fixes the box, pushes overlapping unlocked
 * neighbours and then locks the highest-ranked one. Every rejection raises locationNumber, and
 * once it passes 2000 CheckIfUpdate stops rejecting, which bounds the repeated steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Enum;
using MoreLinq;

namespace FluentPDF.Canvas.OverLap
{
    internal class DirectionBoxOptimizer : IBoxOptimizer
    {
        private readonly PdfPoint originalCenterPlacement;
        private BoundingBox2D currentPlacement;
        private readonly PdfPoint direction;
        private readonly PdfPoint size;
        private bool isLocked;
        private double minimumDistance = 0;
        private readonly double scalingSize;

        private PdfPoint onlyThisDirection = null;
        private int locationNumber = 1;
        private readonly List<IBoxOptimizer> intersecting = new List<IBoxOptimizer>();

        private readonly List<BoundingBox2D> validAreas = new List<BoundingBox2D>();
        private readonly List<BoundingBox2D> invalidAreas = new List<BoundingBox2D>();
        
        public DirectionBoxOptimizer(BoundingBox2D boundingBox, PdfPoint direction)
        {
            // Stored with length 0.1: (3, 4) becomes (0.6, 0.8) and then (0.06, 0.08). Its sign is
            // flipped in place on every UpdatePosition.
            this.direction = direction.ConvertToUnitVector().Scale(0.1);
            var minimumPoint = boundingBox.MinimumPoint.DeepCopy();
            size = boundingBox.Size;
            originalCenterPlacement = minimumPoint.DeepCopy().Add(size.X / 2, size.Y / 2);
            currentPlacement = new BoundingBox2D(minimumPoint, minimumPoint.DeepCopy().Add(size));
            // A 10 by 4 box gives min(min(10, 4) * 2, 10) = 8, a quarter of the spiral optimizer's
            // factor for the same box.
            scalingSize = Math.Min(Math.Min(size.X, size.Y) * 2, MaxSize());
        }

        public bool IsLocked()
        {
            return isLocked;
        }

        public bool IsIntersecting(BoundingBox2D box)
        {
            return currentPlacement.IsIntersecting(box);
        }

        /// <summary>
        /// The explicit interface member exposes the private UpdatePosition to other optimizers,
        /// which Lock uses to push neighbours.
        /// </summary>
        void IBoxOptimizer.UpdatePosition()
        {
            UpdatePosition();
        }

        public double MaxSize()
        {
            return Math.Max(size.X, size.Y);
        }

        public double GetOrderOfImportanceToMoveNoFurther()
        {
            return locationNumber * MaxSize();
        }

        public bool IsIntersecting(IBoxOptimizer other)
        {
            return other.IsIntersecting(currentPlacement);
        }

        public void SetMinimumDistance(double minimum)
        {
            minimumDistance = minimum;
        }

        public void OnlyInDirection(PdfPoint inputDirection)
        {
            onlyThisDirection = inputDirection;
        }

        public void CanIntersect(IBoxOptimizer other)
        {
            if (!other.GetIntersectingSearchingArea().IsIntersecting(GetIntersectingSearchingArea()))
            {
                return;
            }

            intersecting.Add(other);
        }

        public double GetDistance()
        {
            return currentPlacement.DistanceToPoint(originalCenterPlacement);
        }

        public PdfPoint GetOffset()
        {
            return originalCenterPlacement.DeepCopy().Subtract(currentPlacement.GetLocationAt(LocationRectangle.Center));
        }


        public BoundingBox2D GetFoundBox()
        {
            return currentPlacement;
        }

        public void Lock()
        {
            if (CheckIfUpdate())
            {
                UpdatePosition();
            }

            isLocked = true;
            var sort = intersecting.Where(x => !x.IsLocked()).ToList();

            if (sort.Count < 1)
            {
                return;
            }

            // Unlocked neighbours are stepped until they no longer overlap this box, or stop moving
            // farther, before the next lock.
            foreach (var o in sort)
            {
                while (IsIntersecting(o))
                {
                    var before = o.GetOrderOfImportanceToMoveNoFurther();
                    o.UpdatePosition();
                    // An unchanged score means the neighbour's UpdatePosition counted no
                    // rejection; breaking here stops the loop when such a neighbour still
                    // overlaps.
                    if (before == o.GetOrderOfImportanceToMoveNoFurther())
                    {
                        break;
                    }
                }
            }

            sort.OrderBy(x => x.GetOrderOfImportanceToMoveNoFurther(), OrderByDirection.Descending).First().Lock();
        }

        private void GetNewDirection()
        {
            // Reverses the stored direction in place, so successive steps alternate sides.
            direction.Scale(-1);
        }

        public void InvalidateArea(BoundingBox2D box)
        {
            invalidAreas.Add(box);
        }

        public void ValidateArea(BoundingBox2D box)
        {
            validAreas.Add(box);
        }

        public BoundingBox2D GetIntersectingSearchingArea()
        {
            var p1 = originalCenterPlacement.DeepCopy().Subtract(size.DeepCopy().Scale(5));
            var p2 = originalCenterPlacement.DeepCopy().Add(size.DeepCopy().Scale(5));
            return new BoundingBox2D(p1, p2);
        }


        private void UpdatePosition()
        {
            GetNewDirection();
            // A step pointing against onlyThisDirection is flipped once more, so the box stays on
            // the allowed side; a perpendicular restriction (dot product 0) lets both sides
            // through.
            if (onlyThisDirection != null && onlyThisDirection.DotProduct(direction) < 0)
            {
                UpdatePosition();
                return;
            }

            UpdateBoxPosition();


            if (CheckIfUpdate())
            {
                UpdatePosition();
            }
        }

        private bool IsIntersectingAnyLocked()
        {
            if (intersecting.Where(x => x.IsLocked()).Where(IsIntersecting).Any())
            {
                return true;
            }

            return false;
        }

        private bool CheckIfUpdate()
        {
            // Past 2000 counted rejections any place is accepted, which ends the chain of
            // UpdatePosition calls.
            if (2000 < locationNumber)
            {
                return false;
            }

            if (invalidAreas.Any(x => x.IsIntersecting(currentPlacement)))
            {
                locationNumber++;
                return true;
            }

            if (0 < validAreas.Count && !validAreas.Any(x => x.IsBoxInside(currentPlacement)))
            {
                locationNumber++;
                return true;
            }

            // Unlike the spiral optimizer, a too-close place counts as a rejection here and so
            // pushes later steps farther out.
            if (GetDistance() < minimumDistance)
            {
                locationNumber++;
                return true;
            }

            if (IsIntersectingAnyLocked())
            {
                locationNumber++;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the box placement position of box.
        /// </summary>
        private void UpdateBoxPosition()
        {
            var newOriginalCenterPlacement =
                originalCenterPlacement.DeepCopy().Add(direction.DeepCopy().Scale(OffsetValue()));
            var half = size.DeepCopy().Scale(0.5);
            currentPlacement = new BoundingBox2D(
                newOriginalCenterPlacement.DeepCopy().Subtract(half),
                newOriginalCenterPlacement.DeepCopy().Add(half));
        }

        /// <summary>
        /// The reach grows by one scalingSize every two rejections: locationNumber 1 and 2 give 1,
        /// 3 and 4 give 2. With the flip on each step, a box first rejected in Lock tries -1, +2,
        /// -2, +3, -3 units of 0.1 * scalingSize along the direction.
        /// </summary>
        private double OffsetValue()
        {
            return Math.Ceiling(locationNumber / 2d) * scalingSize;
        }
    }
}
