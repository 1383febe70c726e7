/*
 * Tracks which canvas objects were placed relative to which named build reference, and spreads the
 * relative-to-canvas flag through those chains after a first build. SetObjectsRelativeToCanvas
 * walks every registered parent and flags the children of parents whose location object reports
 * relative to canvas, recursing into each newly flagged child. It then recalculates absolute force
 * values and caches the canvas box built only from objects not relative to the canvas.
 * GetCanvasBox returns null until that call has run, and PointBuilder reads it to resolve
 * canvas-relative points.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas;

namespace FluentPDF.Common.PointBuilder
{
    /// <summary>
    /// Used by the PoitnBuilder. Cannot be completly resolved in build and requires a full build before being resolved.
    /// </summary>
    internal sealed class RelativeToCanvasPoints
    {
        private readonly CanvasBuilder canvasBuilder;
        private BoundingBox2D canvasBox;
        /// <summary>
        /// Maps a parent build reference name to the objects positioned against it, in registration
        /// order. The same object may appear more than once if registered again.
        /// </summary>
        private readonly Dictionary<string, List<CanvasObject>> referencePoints = new Dictionary<string, List<CanvasObject>>();

        public RelativeToCanvasPoints(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
        }

        /// <summary>
        /// This must be calculated after a first round of build due to relative objects.
        /// </summary>
        public BoundingBox2D GetCanvasBox()
        {
            return canvasBox;
        }

        public void AddBuildReference(string parentBuildReference, CanvasObject canvasObject)
        {
            if (referencePoints.ContainsKey(parentBuildReference))
            {
                referencePoints[parentBuildReference].Add(canvasObject);
            }
            else
            {
                referencePoints.Add(parentBuildReference, new List<CanvasObject>(){canvasObject});
            }
        }

        public void SetObjectsRelativeToCanvas()
        {
            foreach (var buildReference in referencePoints.Keys.Select(x => x))
            {
                SetBuildReferenceChildrenRelativeToCanvas(buildReference);
            }
            // Runs after all flags are set, and the box is computed last so that its filter sees
            // the final flags.
            canvasBuilder.Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
            canvasBox = CanvasBox();
        }

        private void SetBuildReferenceChildrenRelativeToCanvas(string parentBuildReference)
        {
            // Children are visited only when the parent's location object reports relative to
            // canvas.
            if (!IsBuildReferenceRelativeToCanvas(parentBuildReference))
            {
                return;
            }

            if (!referencePoints.ContainsKey(parentBuildReference))
            {
                return;
            }
            // Only unflagged children are set and recursed into. An object can go from unflagged
            // to flagged once, so the recursion ends even if references form a cycle.
            foreach (var buildReference in referencePoints[parentBuildReference].Where(x => !x.RelativeToCanvas))
            {
                buildReference.RelativeToCanvas = true;
                SetBuildReferenceChildrenRelativeToCanvas(buildReference.BuildReference);
            }
        }

        private bool IsBuildReferenceRelativeToCanvas(string buildReference)
        {
            return canvasBuilder.LocationObjects[buildReference].IsRelativeToCanvas();
        }

        private BoundingBox2D CanvasBox()
        {
            // Null entries and objects relative to the canvas are left out, since those objects
            // are themselves placed from this box.
            return new BoundingBox2D(canvasBuilder.CanvasObjects.Where(x => x != null && !x.IsRelativeToCanvas()));
        }
    }
}
