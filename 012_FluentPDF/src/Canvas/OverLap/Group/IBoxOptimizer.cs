/*
 * Contract for an internal object that tests a BoundingBox2D for intersection, moves by an offset
 * and can be locked. Directions and offsets are passed as PdfPoint values.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap.Group
{
    /// <summary>
    /// Interface for moving boxes so that they do not overlap
    /// </summary>
    internal interface IBoxOptimizer
    {
        bool IsLocked();

        bool IsIntersecting(BoundingBox2D currentPlacement);

        void UpdatePosition();

        double GetOrderOfImportanceToMoveNoFurther();

        void Lock();

        BoundingBox2D GetIntersectingSearchingArea();

        void SetMinimumDistance(double minimum);

        void OnlyInDirection(PdfPoint direction);

        void InvalidateArea(BoundingBox2D box);

        void ValidateArea(BoundingBox2D box);

        /// <summary>
        /// Takes another optimizer of the same contract, so optimizers can be linked to one
        /// another.
        /// </summary>
        void CanIntersect(IBoxOptimizer other);

        PdfPoint GetOffset();

        BoundingBox2D GetFoundBox();
    }
}
