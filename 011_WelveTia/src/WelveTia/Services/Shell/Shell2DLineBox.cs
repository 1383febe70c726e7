/*
 * Turns shell elements into plan-view rectangles for shells that appear as lines in 2D.
 * GetLineBoundingBox loads the elements and gets an adjusted cover mark for each one from
 * GetCoverMark. It then passes the element and mark to GetBox, which maps the geometry's box to a
 * global 2D line and keeps the line only when it is roughly axis-aligned. GetBox then offsets that
 * line to the shell corner and widens it by the thickness. Elements with no mark, or with a
 * rejected line, are skipped, so the result can hold fewer boxes than there are guids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Services.Element;
using LineSegment2D = Common.Geometry.LineSegment2D;

namespace WelveTia.Services.Shell
{
	public class Shell2DLineBox
	{
		#region Fields

		private readonly IUnitOfWork unitOfWork;
		private readonly IElementService elementService;

		#endregion

		#region Constructors

		public Shell2DLineBox(
			IUnitOfWork unitOfWork,
			IElementService elementService)
		{
			this.unitOfWork = unitOfWork;
			this.elementService = elementService;
		}

		#endregion

		#region Methods

		public List<BoundingBox2D> GetLineBoundingBox(IEnumerable<Guid> shellElementGuids)
		{
			var shell2DLineBoxes = new List<BoundingBox2D>();

			var elements = unitOfWork.ElementRepository.Get(shellElementGuids);

			foreach (var element in elements)
			{
				var mark = GetCoverMark(element.Guid);

				if (mark == null)
					continue;

				var definition = new ElementDefinition<ICoverMark>(unitOfWork)
					{ Element = element, Mark = mark };

				var boundingBox2D = GetBox(definition);

				if (boundingBox2D == null)
					continue;

				shell2DLineBoxes.Add(boundingBox2D);
			}

			return shell2DLineBoxes;
		}

		/// <summary>
		/// Works on the DeepCopy result, so the thickness changes below are made on that object.
		/// Fictitious shells get a thickness of 0.15, and any thickness under 0.001 is then raised
		/// to 0.001. For example, 0 becomes 0.001, so the box built in GetBox keeps a nonzero
		/// width.
		/// </summary>
		private ICoverMark GetCoverMark(Guid elementGuid)
		{
			var storedMark = elementService.GetCoverMarkFromGuid(elementGuid);

			if (storedMark == null)
				return null;

			var mark = storedMark.DeepCopy<ICoverMark>();

			if (mark.Type == ElementType.FictitiousShell)
				mark.Thickness = 0.15;

			mark.Thickness = Math.Max(mark.Thickness, Math.Pow(10, -3));

			return mark;
		}

		private BoundingBox2D GetBox(IElementDefinition<ICoverMark> elementDefinition)
		{
			var boundingBox = elementDefinition.Mark.Geometry.GetBoundingBox2D();

			var transform = elementDefinition.Element.Placement;
			var quaternion = elementDefinition.Element.Quaternion;
			LineSegment3D localLine3D = LineSegment3D.NewLineSegment()
				.Point1(boundingBox.MinimumPoint.TransformLocalToGlobal(quaternion, transform))
				.Point2(boundingBox.MaximumPoint.TransformLocalToGlobal(quaternion, transform));

			LineSegment2D globalLine2D = LineSegment2D.NewLineSegment()
				.Point1(localLine3D.Point1)
				.Point2(localLine3D.Point2);

			// Rejects a line whose direction is far from both axes: with a unit direction, |dot|
			// below 0.95 against both (1,0) and (0,1) means more than about 18 degrees off each
			// axis, and null is returned.
			var lineDirection = globalLine2D.GetDirection();
			if (Math.Abs(lineDirection.DotProduct(new Point2D(1, 0))) < 0.95 &&
				Math.Abs(lineDirection.DotProduct(new Point2D(0, 1))) < 0.95)
				return null;

			// The vector from the element's placement to the shell corner sets the offset
			// distance; its sign is negative only when that vector equals the line's
			// counter-clockwise perpendicular.
			var cornerPoint = elementDefinition.Element.GetShellCorner(elementDefinition.Mark.GetOffsetToShellCorner());
			Point2D cornerToLineVector = new Point2D(elementDefinition.Element.Placement, cornerPoint);

			var offsetValue = (cornerToLineVector.Equals(globalLine2D.GetDirectionPerpendicularCounterClockwise()))
				? -cornerToLineVector.GetLength()
				: cornerToLineVector.GetLength();

			var offset = globalLine2D
				.Offset(offsetValue);

			// The box spans the offset line and a copy shifted a further -Thickness, so its width
			// across the line equals the mark thickness.
			var minMaxBox = new BoundingBox2D(offset);
			var parallelAtOtherSide = offset.DeepCopy().Offset(-elementDefinition.Mark.Thickness);

			return minMaxBox.Add(parallelAtOtherSide);
		}

		#endregion
	}
}
