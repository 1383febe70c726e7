/*
 * Extends the generic force leader with a flag for where the leader sits on a point force. The
 * flag is set through InsertionPointAtLineEnd and read back with GetIsInsertionPointAtLineEnd. The
 * unnamed constructor supplies a new Guid as the group name.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
    using System;
    using MultiLeader;
    using FluentPDF.Common;
    using File;

    internal sealed class PointForceMultiLeaderBuilder : ForceMultiLeaderBuilder<IPointForceBuilder>, IPointForceMultiLeaderBuilder
    {
        /// <summary>
        /// False until InsertionPointAtLineEnd is called; calling it with no argument sets it to
        /// true.
        /// </summary>
        private bool insertionPointAtLineEnd;

        public PointForceMultiLeaderBuilder(CanvasObject canvasObject, IPointForceBuilder builder) : base(canvasObject, builder, Guid.NewGuid().ToString())
        {
        }

        public PointForceMultiLeaderBuilder(CanvasObject canvasObject, IPointForceBuilder builder, string groupName) : base(canvasObject, builder, groupName)
        {
        }

        public IPointForceMultiLeaderBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true)
        {
            insertionPointAtLineEnd = isInsertionPointAtLineEnd;
            return this;
        }

        internal bool GetIsInsertionPointAtLineEnd()
        {
            return insertionPointAtLineEnd;
        }
    }
}
