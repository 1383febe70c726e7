/*
 * Searches for a place for one box that avoids forbidden areas and already-locked boxes, by
 * walking its center outward from the starting center along a square, clockwise spiral of 0.1
 * steps scaled by scalingSize. Callers register areas through InvalidateArea and ValidateArea and
 * nearby boxes through CanIntersect. UpdatePosition then keeps stepping until CheckIfUpdate
 * accepts a place. Lock fixes the box and passes control to the unlocked neighbour with the
 * highest locationNumber times MaxSize, so boxes lock one after another in a chain.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Enum;
using MoreLinq;
using System.Linq;

namespace FluentPDF.Canvas.OverLap
{
    internal class BoxOptimizer : IBoxOptimizer
    {
        private readonly PdfPoint originalCenterPlacement;
        private BoundingBox2D currentPlacement;
        private readonly PdfPoint size;
        /// <summary>
        /// Spiral position of the center in 0.1 units, changed in place by UpdatePosition and
        /// multiplied by scalingSize before use, so (0.1, 0.1) with scalingSize 32 moves the center
        /// by (3.2, 3.2).
        /// </summary>
        private readonly PdfPoint currentOffsetDirection = new PdfPoint(0, 0);
        private bool isLocked;
        private double minimumDistance = 0;
        private PdfPoint onlyThisDirection = null;
        private readonly double scalingSize;

        /// <summary>
        /// Up, right, down, left, then up and right again, indexed by order % 6; index 5 (right)
        /// closes a ring along its top side and index 0 (up) steps into the next ring.
        /// </summary>
        private readonly List<PdfPoint> directions = new List<PdfPoint>
        {
            new PdfPoint(0, 0.1),
            new PdfPoint(0.1, 0),
            new PdfPoint(0, -0.1),
            new PdfPoint(-0.1, 0),
            new PdfPoint(0, 0.1),
            new PdfPoint(0.1, 0),
        };

        /// <summary>
        /// Starts at 5 so the first turn raises it to 6, where directions[0] gives the first step
        /// upward; it only ever grows.
        /// </summary>
        private int order = 5;
        /// <summary>
        /// Raised by the first step and by most kinds of rejection, and multiplied by MaxSize for
        /// the lock ranking, so boxes that had to keep moving rank higher.
        /// </summary>
        private int locationNumber = 1;
        private readonly List<IBoxOptimizer> intersecting = new List<IBoxOptimizer>();

        private readonly List<BoundingBox2D> validAreas = new List<BoundingBox2D>();
        private readonly List<BoundingBox2D> invalidAreas = new List<BoundingBox2D>();

        public BoxOptimizer(BoundingBox2D boundingBox)
        {
            var minimumPoint = boundingBox.MinimumPoint.DeepCopy();
            size = boundingBox.Size;
            originalCenterPlacement = minimumPoint.DeepCopy().Add(size.X / 2, size.Y / 2);
            currentPlacement = new BoundingBox2D(minimumPoint, minimumPoint.DeepCopy().Add(size));
            // A 10 by 4 box gives min(min(10, 4) * 2, 10) * 4 = min(8, 10) * 4 = 32, so one 0.1
            // spiral step moves the center 3.2 units.
            scalingSize = Math.Min(Math.Min(size.X, size.Y) * 2, MaxSize()) * 4;
        }

        public bool IsLocked()
        {
            return isLocked;
        }

        public bool IsIntersecting(BoundingBox2D box)
        {
            return currentPlacement.IsIntersecting(box);
        }

        public double MaxSize()
        {
            return Math.Max(size.X, size.Y);
        }

        /// <summary>
        /// Example: a 10 by 4 box with locationNumber 3 scores 30; Lock locks the highest-scoring
        /// unlocked neighbour next.
        /// </summary>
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

        public void OnlyInDirection(PdfPoint direction)
        {
            onlyThisDirection = direction;
        }

        public void CanIntersect(IBoxOptimizer other)
        {
            // Neighbours are kept only when the two search areas, each ten times the box size
            // around its original center, overlap, so later locked checks look only at nearby
            // boxes.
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

        /// <summary>
        /// Original center minus current center, so a box moved up by 3.2 gives (0, -3.2);
        /// CheckIfUpdate compares this with onlyThisDirection.
        /// </summary>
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
            // The current placement is tested against the current areas and locked neighbours
            // before the box is locked, and moved if it fails.
            if (CheckIfUpdate())
            {
                UpdatePosition();
            }

            // Unlocked neighbours are read before the lists are cleared.
            isLocked = true;
            var sort = intersecting.Where(x => !x.IsLocked()).ToList();
            validAreas.Clear();
            invalidAreas.Clear();
            intersecting.Clear();

            if (sort.Count < 1)
            {
                return;
            }

            // Only the highest-scoring unlocked neighbour is locked here, and its own Lock
            // continues the chain; MoreLinq's descending OrderBy puts the largest score first.
            sort.OrderBy(x => x.GetOrderOfImportanceToMoveNoFurther(), OrderByDirection.Descending).First().Lock();
        }

        /// <summary>
        /// Signals a turn when the offset lies on a diagonal (|x| equals |y|, the ring corners and
        /// the origin) or on the non-negative y axis (the top middle of a ring). Example: (0.1,
        /// 0.1) is a corner, so the next step turns from right to down; (0, -0.1) is not, because y
        /// is negative.
        /// </summary>
        private bool GetNewDirection()
        {
            if (Math.Abs(Math.Abs(currentOffsetDirection.X) - Math.Abs(currentOffsetDirection.Y)) < Math.Pow(10, -6))
            {
                return true;
            }
            if (Math.Abs(currentOffsetDirection.X) < Math.Pow(10, -6) && -Math.Pow(10, -6) < (currentOffsetDirection.Y))
            {
                return true;
            }

            return false;
        }

        public void InvalidateArea(BoundingBox2D box)
        {
            // With a direction restriction, areas larger than 10^6 are skipped when they cover the
            // point one size-scaled step from the original center in the allowed direction, but
            // only for directions whose x part is about 0 or has absolute value about 1.
            if (onlyThisDirection != null && Math.Pow(10, 6) < box.Area())
            {
                PdfPoint validateDirection = onlyThisDirection.DeepCopy().ScaleByPoint(size);
                double dot = Math.Abs(onlyThisDirection.DotProduct(new PdfPoint(1, 0)));

                if (Math.Abs(dot - 1) < Math.Pow(10, -6) || dot < Math.Pow(10, -6))
                {
                    if (box.IsPointInside(originalCenterPlacement.DeepCopy().Add(validateDirection)))
                    {
                        return;
                    }
                }
            }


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

        /// <summary>
        /// One spiral step: turn if needed, add the step, rebuild the box, and repeat while
        /// CheckIfUpdate rejects. Trace from (0, 0): (0, 0.1), then right to (0.1, 0.1), down to
        /// (0.1, 0) and (0.1, -0.1), left to (0, -0.1) and (-0.1, -0.1), up to (-0.1, 0) and (-0.1,
        /// 0.1), right to (0, 0.1), then up to (0, 0.2) to start the next ring.
        /// </summary>
        public void UpdatePosition()
        {
            if (GetNewDirection())
            {
                order++;
            }

            var directionWill = directions[order % 6];
            currentOffsetDirection.Add(directionWill);
            UpdateBoxPosition();

            // order equals 6 only on the very first step, so that first position is never tested:
            // locationNumber is raised and another step is taken at once.
            if (order == 6)
            {
                locationNumber++;
                UpdatePosition();
                return;
            }

            if (CheckIfUpdate())
            {
                UpdatePosition();
            }
        }

        private bool CheckIfUpdate()
        {
            // Heading right (order % 6 == 5) at the top middle of a ring means the ring is closed,
            // so one more step is forced, which turns up into the next ring.
            if (((order % 6) == 5) && Math.Abs(currentOffsetDirection.X) < Math.Pow(10, -6) && 0.01 < currentOffsetDirection.Y)
            {
                return true;
            }


            if (invalidAreas.Any(x => x.IsIntersecting(currentPlacement)))
            {
                locationNumber++;
                return true;
            }

            // When valid areas exist the box must lie wholly inside at least one of them; with
            // none registered this test is skipped.
            if (0 < validAreas.Count && !validAreas.Any(x => x.IsBoxInside(currentPlacement)))
            {
                locationNumber++;
                return true;
            }

            // GetOffset points from the current center back to the original, so a positive dot
            // product means the box moved against the allowed direction; this rejection does not
            // raise locationNumber.
            if (onlyThisDirection != null && GetOffset().DotProduct(onlyThisDirection) > 0)
            {
                return true;
            }

            // Being too close to the original center rejects the place without raising
            // locationNumber.
            if (GetDistance() < minimumDistance)
            {
                return true;
            }

            if (IsIntersectingAnyLocked())
            {
                locationNumber++;
                return true;
            }

            return false;
        }

        private bool IsIntersectingAnyLocked()
        {
            if (intersecting.Where(x => x.IsLocked()).Where(IsIntersecting).Any())
            {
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
                originalCenterPlacement.DeepCopy().Add(currentOffsetDirection.DeepCopy().Scale(scalingSize));
            var half = size.DeepCopy().Scale(0.5);
            currentPlacement = new BoundingBox2D(
                newOriginalCenterPlacement.DeepCopy().Subtract(half),
                newOriginalCenterPlacement.DeepCopy().Add(half));

            // A box that crosses a zero-width invalid area is pushed sideways off it, replacing
            // the spiral placement.
            currentPlacement = OffsetXFromInvalidZeroArea();
        }

        /// <summary>
        /// Uses the last invalid area narrower than 10^-6, a vertical line at foundX, and moves the
        /// box to the side of the line its center is on, 10^-6 clear of it. Example: a box spanning
        /// x 0 to 10 with a line at 7 is nearer its right edge, so it becomes x -3.000001 to
        /// 6.999999.
        /// </summary>
        private BoundingBox2D OffsetXFromInvalidZeroArea()
        {
            double foundX = double.NaN;
            BoundingBox2D foundBox = null;
            foreach (var invalidArea in invalidAreas)
            {
                if (invalidArea.Size.X < Math.Pow(10, -6))
                {
                    foundX = invalidArea.MinimumPoint.X;
                    foundBox = invalidArea;
                }
            }

            if (foundBox == null || !foundBox.IsIntersecting(currentPlacement))
            {
                return currentPlacement;
            }

            double currentMinX = currentPlacement.MinimumPoint.X;
            double currentMaxX = currentPlacement.MaximumPoint.X;
            if (currentMinX > foundX && currentMaxX < foundX)
            {
                return currentPlacement;
            }

            if (Math.Abs(foundX - currentMinX) > Math.Abs(foundX - currentMaxX))
            {
                foundX -= Math.Pow(10, -6);
                return new BoundingBox2D(new PdfPoint(foundX - size.X, currentPlacement.MinimumPoint.Y),
                    new PdfPoint(foundX, currentPlacement.MaximumPoint.Y));
            }

            foundX += Math.Pow(10, -6);
            return new BoundingBox2D(new PdfPoint(foundX, currentPlacement.MinimumPoint.Y),
                new PdfPoint(foundX + size.X, currentPlacement.MaximumPoint.Y));
        }
    }
}
