/*
 * Describes where a selection sits: its plane, its storey guid, 2D and 3D bounding boxes with and
 * without anchorage, and a rotation quaternion. Clear sets every reference to null and the guid to
 * Guid.Empty, so code that reads these properties must handle a cleared instance.
 */
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Common;

namespace WelveTia.Services.Selector
{
	public class LocationObject : ICloneable<LocationObject>, IClear<LocationObject>
	{
		#region Properties

		public Plane Plane { get; set; }

		public Guid StoreyGuid { get; set; }

		public BoundingBox2D BoundingBox2D { get; set; }

		public BoundingBox3D BoundingBox3D { get; set; }

		public BoundingBox2D BoundingBoxExcludingAnchorage2D { get; set; }
		public BoundingBox3D BoundingBoxExcludingAnchorage3D { get; set; }

		public Quaternion Quaternion { get; set; }

		#endregion

		#region Methods

		public LocationObject DeepCopy()
		{
			return new LocationObject()
			{
				Plane = Plane.DeepCopy(),
				StoreyGuid = StoreyGuid,
				BoundingBox2D = BoundingBox2D.DeepCopy(),
				BoundingBoxExcludingAnchorage2D = BoundingBoxExcludingAnchorage2D.DeepCopy(),
				Quaternion = Quaternion.DeepCopy()
			};
		}

		/// <summary>
		/// Only references are copied, but Clear assigns null rather than changing the objects, so
		/// clearing the copy leaves this instance's properties set.
		/// </summary>
		public LocationObject ShallowCopy()
		{
			return (LocationObject)MemberwiseClone();
		}

		public LocationObject Clear()
		{
			Plane = null;
			StoreyGuid = Guid.Empty;
			BoundingBox2D = null;
			BoundingBox3D = null;
			BoundingBoxExcludingAnchorage2D = null;
			BoundingBoxExcludingAnchorage3D = null;
			Quaternion = null;
			return this;
		}
		#endregion
	}
}
