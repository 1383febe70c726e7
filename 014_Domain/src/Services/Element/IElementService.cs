/*
 * Declares element-level queries and two model updates. It looks up material, marks, type and
 * shell thickness by element Guid. It finds the distinct planes that elements lie on, optionally
 * limited to horizontal, vertical or physical ones. It walks an element's geometries, contours and
 * edges through an edge connection line index. Unlike the joined-mark service, it works mostly
 * with IElement and Guid rather than element definitions. SetStoreyForElementsWithNone and
 * FixGridlines return void, so they act by changing state.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;

namespace Domain.Services.Element
{
    // Inside Domain.Services the name Plane is also the namespace Domain.Services.Plane.
    using Plane = global::Common.Geometry.Plane;
	public interface IElementService
	{
		bool IsPlane(Guid elementGuid);
		IGeometry GetGeometry(IElement element);
		IMaterial GetMaterial(Guid elementGuid);
		double GetShellThickness(Guid elementGuid);
		void SetStoreyForElementsWithNone();
		void FixGridlines();
		ICoverMark GetCoverMarkFromMark(Guid markGuid);
		ICoverMark GetCoverMarkFromGuid(Guid elementGuid);
		IElementMark GetElementMark(Guid elementGuid);
		IEnumerable<IElementMark> GetElementMarks(IEnumerable<Guid> elementGuids);
		bool AnyElementsOnPlane(Plane plane);
		/// <summary>
		/// The overloads that take an IEnumerable&lt;IElement&gt; restrict the test to that set.
		/// </summary>
		bool AnyElementsOnPlane(Plane plane, IEnumerable<IElement> elements);
		ElementType GetElementType(Guid elementGuid);
		IEnumerable<IElement> GetElementsOnPlane(Plane plane);
		IEnumerable<IElement> GetElementsOnPlane(Plane plane, IEnumerable<IElement> elements);
		ISlabMark GetPhysicalShellMarks(Guid elementGuid);
		IEnumerable<Plane> GetUniquePlanes();
		IEnumerable<Plane> GetUniquePlanesWithPhysicalElements();
		IEnumerable<Plane> GetUniquePlanesToPrintWithPhysicalElements();
		IEnumerable<Plane> GetUniqueHorizontalPlanes();
		IEnumerable<Plane> GetUniqueVerticalPlanes();

		IGeometry GetGeometry(IElement element, int edgeConnectionIndex);
		IGeometry GetGeometry(IElement element, IEdge edge);

		/// <summary>
		/// GetEdgeConnectionLineIndex and GetEdge convert between an IEdge and its edge connection
		/// line index, which is the value GetContour also takes.
		/// </summary>
		int GetEdgeConnectionLineIndex(IElement element, IEdge edge);
		IContour GetContour(IElement element, int edgeConnectionLineIndex);
		IEdge GetEdge(IElement element, int edgeConnectionLineIndex);
		IEnumerable<IGeometry> GetGeometries(IElement element);
		IEnumerable<IEdge> GetAllEdges(IElement element);
		IEnumerable<IEdge> GetEdgeWithEdgeConnections(IElement element);
		int GetNumberOfEdgeConnections(IElement element);
		bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(IElement element, Point2D point);

		ICoverMark GetFEMShellMark(Guid elementGuid);
	}
}
