/*
 * Turns the surface loads read from a StruXML database into ISurfaceLoad3D objects expressed in a
 * local plane frame. Convert drops loads that carry no resultant and have only near-zero
 * intensities, and loads whose region encloses no area. It then hands each remaining load to
 * ConvertSurfaceLoad. That method derives a plane from the first contour and rotates the contours
 * into the plane's frame. It moves the geometry by its XY minimum and shifts the placement and the
 * intensity plane to match. LocalLoadIntensityPlane describes the intensity as a plane over the
 * local XY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Loads;
using Domain.File.IO;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML.Loads
{
	public class SurfaceLoadConverterService : ISurfaceLoadConverterService 
	{
		private readonly IDatabaseStruXML databaseStruXML;

		private readonly StruXMLGeometryConverter struXMLGeometryConverter;
		private readonly StruXMLLoadConverter struXMLLoadConverter;
		private readonly IEdgeTypeConverter edgeTypeConverter;

		public SurfaceLoadConverterService(IDatabaseStruXML databaseStruXML, StruXMLGeometryConverter struXMLGeometryConverter, StruXMLLoadConverter struXMLLoadConverter, IEdgeTypeConverter edgeTypeConverter)
		{
			this.databaseStruXML = databaseStruXML;
			this.struXMLGeometryConverter = struXMLGeometryConverter;
			this.struXMLLoadConverter = struXMLLoadConverter;
			this.edgeTypeConverter = edgeTypeConverter;
		}

		public IEnumerable<ISurfaceLoad3D> Convert(IEnumerable<Plane> uniquePlanes)
		{
			// Returns null rather than an empty list when the database has no surface loads, so
			// callers must check for null.
			if (databaseStruXML.GetSurfaceLoads()==null) return null;

			List<Plane> planes = uniquePlanes.ToList();
			List<ISurfaceLoad3D> surfaceLoads = new List<ISurfaceLoad3D>();
			foreach (Surface_load_type struXMLSurfaceLoad in databaseStruXML.GetSurfaceLoads())
			{
				// A load is kept if it has a resultant or at least one intensity that
				// LoadIsApproximately0 rejects. With no resultant and an empty Load list, the load
				// stays marked and is skipped.
				bool notCalculate = true;
				if (struXMLSurfaceLoad.Resultant!=null)
				{
					notCalculate = false;
				}
				else
				{
					foreach (Location_value location_Value in struXMLSurfaceLoad.Load)
					{
						if (!struXMLLoadConverter.LoadIsApproximately0(location_Value.Val))
						{
							notCalculate = false;
							break;
						}
					}
				}
				if (notCalculate || SmallArea(struXMLSurfaceLoad)) continue;
				surfaceLoads.Add(ConvertSurfaceLoad(struXMLSurfaceLoad, planes));
			}

			return surfaceLoads;
		}

		/// <summary>
		/// Returns true when the region has no area: fewer than three distinct points (3-decimal
		/// comparer) and no edge radius above 0.001, or all points within 0.01 of the line through
		/// the first two.
		/// </summary>
		private bool SmallArea(Surface_load_type struXMLSurfaceLoad)
		{
			HashSet<Point3D> uniquePoints = new HashSet<Point3D>(new Point3DComparer(3));
			foreach (Contour_type contourType in struXMLSurfaceLoad.Region.Contour)
			{
				foreach (Edge_type edgeType in contourType.Edge)
				{
					// A circle or arc edge adds its points plus copies shifted by twice the radius
					// on every axis, so a circle stored as a single point still yields two points.
					// For example, (0,0,0) with radius 1 adds (2,2,2). The break then skips the
					// rest of this contour's edges.
					if (edgeType.Type == Edgetype.CIRCLE || edgeType.Type == Edgetype.ARC)
					{
						double radius = edgeType.Radius ?? 0.0;
						uniquePoints.UnionWith(edgeType.Point.Select(x => new Point3D(x.X, x.Y, x.Z)));
						uniquePoints.UnionWith(edgeType.Point.Select(x => new Point3D(x.X + radius * 2, x.Y + radius * 2, x.Z + radius * 2)));
						break;
					}

					uniquePoints.UnionWith(edgeType.Point.Select(x => new Point3D(x.X, x.Y, x.Z)));
				}
			}

			List<Point3D> updatedUniquePoints = uniquePoints.ToList();

			if (uniquePoints.Count < 3)
			{
				// Two or fewer points still count as a real area if any edge has a radius above
				// 0.001.
				if (struXMLSurfaceLoad.Region.Contour.Any(contourType => contourType.Edge.Any(x => 0.001 < x.Radius)))
				{
					return false;
				}
				return true;
			}

			Line3D firstLine = Line3D.NewLine().StartPoint(updatedUniquePoints[0]).EndPoint(updatedUniquePoints[1]);

			// One point off the line through the first two is enough to prove the region has area.
			if (updatedUniquePoints.Skip(2).Any(point3D => !firstLine.IsOn(point3D).Tolerance(Math.Pow(10, -2)))) 
			{
				return false;
			}

			return true;
		}

		private ISurfaceLoad3D ConvertSurfaceLoad(Surface_load_type surfaceLoad, IEnumerable<Plane> uniquePlanes) 
		{
			Plane plane = GetPlane(surfaceLoad.Region.Contour.First());
			// Moves the plane's point to the foot of the perpendicular from the origin, so the
			// same geometric plane gets the same point whichever contour point defined it.
			Point3D orgPoint = plane.GetIntersectionPoint(Line3D.NewLine().StartPoint(0, 0, 0).Direction(plane.NormalVector3D), 6);
			plane = Plane.NewPlane().PointOnPlane(orgPoint).NormalVector(plane.NormalVector3D);

			// When a matching unique plane exists, its normal is used, so loads on that plane
			// share its orientation.
			Plane uniquePlane = uniquePlanes.FirstOrDefault(x => x.Equals(plane));
			if (uniquePlane != null)
			{
				plane = Plane.NewPlane().PointOnPlane(orgPoint).NormalVector(uniquePlane.NormalVector3D);
			}

			// Only the Z of this locally rotated point is used, as the plane's offset along its
			// normal.
			Quaternion inverseQuaternion = plane.GetQuaternion().Inverse();
			Point3D point3D = new Point3D(plane.Point.X, plane.Point.Y, plane.Point.Z);
			point3D.TransformPoint(inverseQuaternion);

			List<Contour_type> struXMLContour = surfaceLoad.Region.Contour;
			IGeometry newGeometry = ConvertGeometry(struXMLContour, plane.GetQuaternion());
			Point2D minimumSizesXY = newGeometry.GetMinimumSizesXY();
			// The local XY minimum plus the plane offset is rotated back to global coordinates.
			// This becomes the new placement, which is the origin of the shifted geometry.
			Point3D offsetPlaneGeometry = new Point3D(minimumSizesXY.X, minimumSizesXY.Y, point3D.Z);
			offsetPlaneGeometry.TransformPoint(inverseQuaternion.DeepCopy().Inverse());
			plane = new Plane(offsetPlaneGeometry, plane.NormalVector3D);

			newGeometry.Subtract(minimumSizesXY);

			// A missing Assigned_structure becomes Guid.Empty, while Guid and Load_case must hold
			// valid GUID strings or the Guid constructor throws.
			SurfaceLoad3D surfaceLoad3D = new SurfaceLoad3D
			{
				Guid = new Guid(surfaceLoad.Guid),
				AssignedToElementGuid = surfaceLoad.Assigned_structure != null ? new Guid(surfaceLoad.Assigned_structure) : Guid.Empty,
				LoadCaseGuid = new Guid(surfaceLoad.Load_case),
				LoadType = struXMLLoadConverter.ConvertLoadType(surfaceLoad.Load_type),
				Geometry = newGeometry,
				Direction = struXMLGeometryConverter.Point3D(surfaceLoad.Direction),
				Placement = plane.Point,
				Quaternion = plane.GetQuaternion(),
				Comment = surfaceLoad.Comment
			};

			// The intensity plane is built in the unshifted local frame, so it gets the same XY
			// shift as the geometry.
			Plane loadIntensityPlane = LocalLoadIntensityPlane(surfaceLoad, plane, surfaceLoad3D.Geometry.Area());
			loadIntensityPlane.Point.Subtract(minimumSizesXY);
			surfaceLoad3D.LocalLoadIntensityPlane = loadIntensityPlane;

			return surfaceLoad3D;
		}


		private static Plane LocalLoadIntensityPlane(Surface_load_type surfaceLoad, Plane plane, double area) 
		{
			// A resultant gives a uniform intensity equal to the resultant divided by the area.
			// For example, 10 over an area of 4 gives a flat plane at z = 2.5.
			if (surfaceLoad.Resultant != null && surfaceLoad.Resultant.Any())
			{
				double specificResultant = surfaceLoad.Resultant[0].Val / area;
				return Plane.NewPlane().PointOnPlane(new Point3D(0, 0, specificResultant)).NormalVector(new Point3D(0, 0, 1));
			};

			List<Point3D> loads = new List<Point3D>();
			foreach (Location_value location_Value in surfaceLoad.Load)
			{
				// Each load location is rotated into the local frame, and its local Z is replaced
				// by the load value, so the points plot intensity over the local XY.
				Point3D point3D = new Point3D(location_Value.X, location_Value.Y, location_Value.Z).TransformPoint(plane.GetQuaternion().DeepCopy().Inverse());
				point3D.Subtract(0, 0, point3D.Z).Add(0, 0, location_Value.Val);
				loads.Add(point3D);
			}

			if (loads.Count == 1)
			{
				return Plane.NewPlane().PointOnPlane(loads[0]).NormalVector(new Point3D(0,0,1));
			}
			
			// The first three values define the intensity plane; any further values are not used.
			Plane newPlane = Plane.NewPlane().Point1(loads[0]).Point2(loads[1]).Point3(loads[2]);

			// Flips the normal to the same side as the load plane's normal.
			if (plane.NormalVector3D.DotProduct(newPlane.NormalVector3D)<0)
			{
				newPlane.NormalVector3D.Scale(-1.0);
			}

			return newPlane;
		}

		private Plane GetPlane(Contour_type contour)
		{
			// For an arc or circle, the plane comes from the edge's first point and its reversed
			// normal. Otherwise it is fitted through the distinct first points of the edges.
			Edge_type planeEdge = contour.Edge.FirstOrDefault(x => x.Type == Edgetype.CIRCLE || x.Type == Edgetype.ARC);
			if (planeEdge != null)
			{
				Point_type_3d point = planeEdge.Point.First();
				Point_type_3d normal = planeEdge.Normal;
				Point3D point3D = new Point3D(point.X, point.Y, point.Z);
				Point3D newFacesVector3D = new Point3D(normal.X, normal.Y, normal.Z).Scale(-1.0);
				return Plane.NewPlane().PointOnPlane(point3D).NormalVector(newFacesVector3D);
			}

			List<Point3D> points = contour.Edge.Select(x => new Point3D(x.Point[0].X, x.Point[0].Y, x.Point[0].Z)).Distinct(new Point3DComparer(3)).ToList();
			return Plane.NewPlane().ListOfPointOnPlane(points);
		}

		private IGeometry ConvertGeometry(IReadOnlyList<Contour_type> contour, Quaternion quaternion)
		{
			// The inverse rotation takes global contour points into the local plane frame, with
			// the first contour as the outer boundary.
			Quaternion inverseQuaternion = quaternion.DeepCopy().Inverse();
			IGeometry geometry = new Geometry
			{
				OuterGeometry = new Contour { Edges = edgeTypeConverter.CreateListOfEdges(contour[0].Edge, inverseQuaternion) },
				Holes = edgeTypeConverter.CreateListOfContours(contour, inverseQuaternion)
			};
			return geometry;
		}
	}
}
