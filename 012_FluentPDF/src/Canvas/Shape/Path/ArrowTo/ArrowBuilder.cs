/*
 * Configures one ArrowToCommand and appends it to the owning path. SetPoint must run first,
 * because it creates the command from the point and ArrowStyle; the option methods then set fields
 * on that command, and DefaultArrowSize or SetArrowSize adds it to the path and returns the
 * PathBuilder.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using System.Collections.Generic;

namespace FluentPDF.Canvas.Shape.Path.ArrowTo
{
    internal sealed class ArrowBuilder : IArrowBuilder
    {
        private PointBuilder<IArrowBuilder> point;
        private readonly PathBuilder pathBuilder;
        /// <summary>
        /// The same list as pathBuilder.Path, so adding here adds to the path.
        /// </summary>
        private readonly List<IPathCommand> paths;

        internal ArrowStyle ArrowStyle;

        /// <summary>
        /// Replaced on each SetPoint call, so options set before that call are not kept.
        /// </summary>
        private ArrowToCommand arrowCommand;

        public ArrowBuilder(PathBuilder pathBuilder, ArrowStyle arrowStyle)
        {
            this.pathBuilder = pathBuilder;
            ArrowStyle = arrowStyle;
            paths = pathBuilder.Path;
        }

        public IPathBuilder DefaultArrowSize()
        {
            paths.Add(arrowCommand);
            return pathBuilder;
        }

        public IPathBuilder SetArrowSize(double size)
        {
            // The given size is multiplied by Conversion.PointToMillimeter before it is stored.
            arrowCommand.ArrowSize = size * Conversion.PointToMillimeter;
            paths.Add(arrowCommand);
            return pathBuilder;
        }

        public IArrowBuilder ToWardOtherPoint()
        {
            arrowCommand.ToWardsPreviouslyPoint = true;
            return this;
        }

        public IArrowBuilder ArrowComesFromNextPoint()
        {
            arrowCommand.ArrowComesFromNextPoint = true;
            return this;
        }

        public IArrowBuilder ArrowLineWidth(double lineWidth)
        {
            arrowCommand.LineWidthArrowUnitPoints = lineWidth;
            return this;
        }

        public IArrowBuilder ArrowLineWidthMillimeter(double lineWidth)
        {
            arrowCommand.LineWidthArrowUnitPoints = lineWidth * Conversion.PointToMillimeter;
            return this;
        }

        public IArrowBuilder Offset(double x, double y)
        {
            // Adds to the existing offset, so repeated calls accumulate.
            arrowCommand.ArrowOffset.Add(x, y);
            return this;
        }

        public void SetPoint(PointBuilder<IArrowBuilder> inputPoint)
        {
            point = inputPoint;
            arrowCommand = new ArrowToCommand(pathBuilder, point, ArrowStyle);
        }
    }
}
