/*
 * Keeps named groups of box optimizers and settles their positions together. NoOverLapGroups hands
 * out one group per name, creating it on first request, and passes OptimizeLocation and Scale on
 * to every group. A group's OptimizeLocation first marks everything left of the canvas as invalid
 * for each box, lets every box check against every other, applies the group's own invalidate and
 * validate boxes, and then locks boxes one at a time, most important first, until none are left.
 * An exception in those steps is written to the console and not rethrown.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common;
using MoreLinq;

namespace FluentPDF.Canvas.OverLap.Group
{
    internal sealed class NoOverLapGroupGroup : INoOverLapGroup
    {
        private readonly string groupName;
        private readonly CanvasBuilder canvasBuilder;
        /// <summary>
        /// Optimizers still waiting to be placed; LockBoxes empties this list as boxes get locked.
        /// </summary>
        private readonly List<IBoxOptimizer> boxes = new List<IBoxOptimizer>();
        /// <summary>
        /// Group-wide areas built through InvalidateBox and ValidateBox, applied to every optimizer
        /// in AddAreas.
        /// </summary>
        private readonly List<BoxBuilder<INoOverLapGroup>> invalidateBoxes = new List<BoxBuilder<INoOverLapGroup>>();
        private readonly List<BoxBuilder<INoOverLapGroup>> validateBoxes = new List<BoxBuilder<INoOverLapGroup>>();

        public NoOverLapGroupGroup(string groupName, CanvasBuilder canvasBuilder)
        {
            this.groupName = groupName;
            this.canvasBuilder = canvasBuilder;
        }

        public string GetGroupName()
        {
            return this.groupName;
        }

        public void AddBoxOptimizer(IBoxOptimizer boxOptimizer)
        {
            this.boxes.Add(boxOptimizer);
        }

        public void OptimizeLocation(BoundingBox2D canvasBox)
        {
            // Runs outside the try, so an exception here reaches the caller instead of being
            // printed.
            this.LockCanvasBox(canvasBox);
            try
            {
                this.JoinIntersectingBoxes();
                this.AddAreas();
                this.LockBoxes();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Scales only the group-wide areas; the optimizers in boxes are not touched here.
        /// </summary>
        public void Scale(double scale)
        {
            foreach (var invalidateBox in invalidateBoxes)
            {
                invalidateBox.Scale(scale);
            }
            foreach (var validBox in validateBoxes)
            {
                validBox.Scale(scale);
            }
        }

        private void JoinIntersectingBoxes()
        {
            // Visits every ordered pair with i different from j, so each pair is checked in both
            // directions: 3 boxes make 6 calls.
            for (var i = 0; i < this.boxes.Count; i++)
            {
                for (var j = 0; j < this.boxes.Count; j++)
                {
                    if (j == i)
                    {
                        continue;
                    }

                    this.boxes[i].CanIntersect(this.boxes[j]);
                }
            }
        }

        private void AddAreas()
        {
            foreach (var invalidateBox in this.invalidateBoxes)
            {
                foreach (var optimizeBox in this.boxes)
                {
                    optimizeBox.InvalidateArea(invalidateBox.GetBoundingBox());
                }
            }

            foreach (var validateBox in this.validateBoxes)
            {
                foreach (var optimizeBox in this.boxes)
                {
                    optimizeBox.ValidateArea(validateBox.GetBoundingBox());
                }
            }
        }

        private void LockCanvasBox(BoundingBox2D canvasBox)
        {
            for (var i = 0; i < this.boxes.Count; i++)
            {
                // Region from far left up to the canvas's minimum X across all Y; it is rebuilt
                // for each box.
                var belowCanvasBox = new BoundingBox2D(
                    new PdfPoint(
                        -System.Math.Pow(10, 20),
                        -System.Math.Pow(10, 20)
                    ),
                    new PdfPoint(
                        canvasBox.MinimumPoint.X,
                        System.Math.Pow(10, 20)
                    )
                );
                this.boxes[i].InvalidateArea(belowCanvasBox);
            }
        }

        private void LockBoxes()
        {
            // The list shrinks only through RemoveLockedBoxes, so the loop ends once every box
            // reports IsLocked.
            while (0 < this.boxes.Count)
            {
                // Picks the box with the highest GetOrderOfImportanceToMoveNoFurther value.
                this.boxes.OrderBy(
                    boxOptimizer => boxOptimizer.GetOrderOfImportanceToMoveNoFurther(),
                    OrderByDirection.Descending).First().Lock();

                this.RemoveLockedBoxes();
            }
        }

        private void RemoveLockedBoxes()
        {
            for (var i = 0; i < this.boxes.Count; i++)
            {
                if (!this.boxes[i].IsLocked())
                {
                    continue;
                }

                // Stepping i back re-checks the element that slid into this index; every box
                // reporting IsLocked is removed, not just the one locked last.
                this.boxes.RemoveAt(i);
                i--;
            }
        }

        public ICanvasBuilder Build()
        {
            return this.canvasBuilder;
        }

        public IStartPointBuilder<IEndPointBuilder<INoOverLapGroup>> InvalidateBox()
        {
            // Each group-wide box gets a fresh CanvasObject on the same canvas builder.
            var box = new BoxBuilder<INoOverLapGroup>(this.GetCanvasObject(), this);
            this.invalidateBoxes.Add(box);
            return box;
        }

        public IStartPointBuilder<IEndPointBuilder<INoOverLapGroup>> ValidateBox()
        {
            var box = new BoxBuilder<INoOverLapGroup>(this.GetCanvasObject(), this);
            this.validateBoxes.Add(box);
            return box;
        }

        private CanvasObject GetCanvasObject()
        {
            return new CanvasObject(this.canvasBuilder);
        }
    }

    internal sealed class NoOverLapGroups
    {
        private readonly CanvasBuilder canvasBuilder;
        private readonly List<NoOverLapGroupGroup> groups = new List<NoOverLapGroupGroup>();

        public NoOverLapGroups(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
        }

        public NoOverLapGroupGroup GetGroup(string groupName)
        {
            // Static string.Equals compares ordinally and case-sensitively, so "A" and "a" make
            // separate groups.
            var group = this.groups.FirstOrDefault(x => string.Equals(x.GetGroupName(), groupName));
            if (group != null)
                return group;

            group = new NoOverLapGroupGroup(groupName, this.canvasBuilder);
            this.groups.Add(group);

            return group;
        }

        public void OptimizeLocation(BoundingBox2D box)
        {
            foreach (var group in this.groups)
            {
                group.OptimizeLocation(box);
            }
        }

        public void Scale(double scale)
        {
            foreach (var group in groups)
            {
                group.Scale(scale);
            }
        }

        public void Clear()
        {
            // Drops every group, so the next GetGroup for any name creates a new, empty group.
            this.groups.Clear();
        }
    }
}
