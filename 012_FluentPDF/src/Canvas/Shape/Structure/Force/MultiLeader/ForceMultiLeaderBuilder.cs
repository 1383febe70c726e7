/*
 * Collects the text of a force's leader label through the Unicode text builder and, on request,
 * draws it as a multileader pointing at a given point. The owning force fills InvalidAreas before
 * calling AddToCanvas, and each area is passed on as a region the label must avoid. Build hands
 * back the owning force builder so its chain can continue.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.MultiLeader
{
    using System.Collections.Generic;
    using FluentPDF.Common;
    using Content.MultiLeader;
    using File;
    using Text.Unicode;

    internal class ForceMultiLeaderBuilder<TBuilder> : UnicodeTextBuilder<IForceMultiLeaderBuilder<TBuilder>>, IForceMultiLeaderBuilder<TBuilder>
    {
        private readonly CanvasObject canvasObject;
        private readonly TBuilder builder;
        private readonly string groupName;
        private string layerName;
        /// <summary>
        /// Boxes the label must keep out of, filled by the owning force before AddToCanvas.
        /// </summary>
        public List<BoundingBox2D> InvalidAreas = new List<BoundingBox2D>();

        public ForceMultiLeaderBuilder(CanvasObject canvasObject, TBuilder builder, string groupName)
        {
            this.canvasObject = canvasObject;
            this.builder = builder;
            // A null or empty group name is replaced by a new Guid, giving the leader a group of
            // its own.
            if (string.IsNullOrEmpty(groupName))
            {
                groupName = System.Guid.NewGuid().ToString();
            }

            this.groupName = groupName;
            PdfBuilder = canvasObject.PdfBuilder;
            SetBuilder(this);
        }

        public IForceMultiLeaderBuilder<TBuilder> AddToLayer(string inputLayer)
        {
            layerName = inputLayer;
            return this;
        }

        public TBuilder Build()
        {
            return builder;
        }

        public void AddToCanvas(PdfPoint arrowHead, PdfPoint direction)
        {
            string text = GetText();
            // With no text, or only whitespace, no leader is drawn and InvalidAreas goes unused.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            // The arrowhead sits exactly on the given point with no minimum gap. The text is size
            // 7, on the chosen layer (null if AddToLayer was never called), at the canvas object's
            // z-index.
            IMultiLeaderBuilder multiLeader = canvasObject.CanvasBuilder.AddMultiLeader().ArrowHeadLocation(arrowHead.X, arrowHead.Y).MinimumDistanceToArrowHead(0).Append(text).TextStyle.Size(7).Return().AddToLayer(layerName).SetZIndex(canvasObject.ZIndex);
            var noOverlapMultiLeader = multiLeader.NoOverLapGroupBuilder.AddToNoOverlapGroup(groupName).IsLockedFromCenterPoint().OnlyThisDirection(direction);
            if (direction != null)
            {
                // For a near-vertical direction (|x| below 0.001), one side of y is locked:
                // pointing to positive y locks negative y, and pointing to negative y locks
                // positive y.
                if (System.Math.Abs(direction.X) < System.Math.Pow(10, -3) && 0 < direction.Y)
                {
                    noOverlapMultiLeader.LockNegativeY();
                }

                if (System.Math.Abs(direction.X) < System.Math.Pow(10, -3) && direction.Y < 0)
                {
                    noOverlapMultiLeader.LockPositiveY();
                }
            }

            foreach (var invalidArea in InvalidAreas)
            {
                noOverlapMultiLeader.InvalidArea(invalidArea.MinimumPoint, invalidArea.MaximumPoint);
            }

            // Both builders in the chain are closed with Build.
            noOverlapMultiLeader.Build().Build();
        }
    }
}
