/*
 * Stores one object's scaling options and turns them into a single factor. The precedence is a
 * non-zero explicit ScalingFactor first, then ScaleToSize, then MaxSize, and otherwise 1.
 * Size-based modes measure the object's current corners at each call, so the result depends on the
 * object's size at the time it is asked.
 */
using System;
using FluentPDF.Canvas;

namespace FluentPDF.Common.Scaling
{
    internal class Scaling<TFacade>
    {
        private readonly ICanvasObject canvasObject;

        internal bool ExcludeFromGlobalScaling;
        internal double ScalingFactor;
        internal ObjectSize<TFacade> ScaleToSize;
        internal ObjectSize<TFacade> MaxSize;

        public Scaling(ICanvasObject canvasObject)
        {
            this.canvasObject = canvasObject;
        }

        public double GetScaleFactor()
        {
            // 0 means unset, so ScaleBy(0) falls through to the size options.
            if (ScalingFactor != 0)
            {
                return ScalingFactor;
            }

            if (ScaleToSize != null)
            {
                var boundingBox2D = new BoundingBox2D(canvasObject.LeftLowerCorner(), canvasObject.RightTopCorner());
                var heightRatio = ScaleToSize.ObjectHeight / boundingBox2D.Size.GetY();
                var widthRatio = ScaleToSize.ObjectWidth / boundingBox2D.Size.GetX();
                // The smaller ratio keeps the aspect ratio and fits both sides. For example, a box
                // 200 wide and 100 high with a 100 by 100 target gives ratios 1 and 0.5 and
                // returns 0.5. This can enlarge the object as well as shrink it.
                return Math.Min(heightRatio, widthRatio);
            }

            if (MaxSize != null)
            {
                var boundingBox2D = new BoundingBox2D(canvasObject.LeftLowerCorner(), canvasObject.RightTopCorner());
                var heightRatio = MaxSize.ObjectHeight / boundingBox2D.Size.GetY();
                var widthRatio = MaxSize.ObjectWidth / boundingBox2D.Size.GetX();
                // MaxSize only shrinks. A 50 by 50 box in a 100 by 100 limit returns 1, while a
                // box 200 wide and 50 high returns min(2, 0.5) = 0.5.
                if (heightRatio >= 1 && widthRatio >= 1)
                {
                    return 1;
                }
                return Math.Min(heightRatio, widthRatio);
            }
            return 1;
        }
    }
}
