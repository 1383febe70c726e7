/*
 * Carries the loads gathered for one selection: 3D point, line and surface loads, the line loads
 * resolved into 2D components, the load case and combination guids, and a self-weight factor.
 * DeepCopy rebuilds the three 3D lists and copies the scalar values, while ShallowCopy shares
 * every list. Clear empties the lists in place, resets both guids to Guid.Empty and sets the
 * factor back to 1.0.
 */
using System;
using System.Collections.Generic;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Interfaces.Common;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Rotation2D.Loads.Line;

namespace WelveTia.Services.Selector
{
	internal class LoadInformationObject : ICloneable<LoadInformationObject>, IClear<LoadInformationObject>
	{
		#region Fields

		internal IList<IPointLoad> PointLoads { get; set; } = new List<IPointLoad>();
		internal IList<ILineLoad3D> LineLoads { get; set; } = new List<ILineLoad3D>();
		internal IList<ISurfaceLoad3D> SurfaceLoads { get; set; } = new List<ISurfaceLoad3D>();
		
		/// <summary>
		/// These lists hold line loads split against a 2D axis: normal components, parallel
		/// components and parallel moments for the current plane, then loads from other planes.
		/// </summary>
		internal IList<NormalLineLoad2D> LineLoads2DNormalToAxis { get; set; } = new List<NormalLineLoad2D>();
		internal IList<LoadParallelToLine2D> LineLoads2DParallelToAxis { get; set; } = new List<LoadParallelToLine2D>();
		internal IList<LoadParallelToLine2D> LineMoments2DParallelToAxis { get; set; } = new List<LoadParallelToLine2D>();
		internal IList<NormalLineLoad2D> LineLoads2DNormalToAxisOtherPlanes { get; set; } = new List<NormalLineLoad2D>();
		/// <summary>
		/// Unlike its normal-load counterpart for other planes, this list holds 3D line loads.
		/// </summary>
		internal IList<ILineLoad3D> LineLoads2DParallelToAxisOtherPlanes { get; set; } = new List<ILineLoad3D>();

		internal Guid LoadCaseGuid;
		internal Guid LoadCombinationGuid;
		/// <summary>
		/// Self-weight factor; 1.0 is both its starting value and the value Clear restores.
		/// </summary>
		internal double GammaSelfWeight = 1.0;

		#endregion

		#region Methods

		/// <summary>
		/// The guids and the factor are value types, so assigning them copies them; the three 3D
		/// load lists come from the DeepCopy extension.
		/// </summary>
		public LoadInformationObject DeepCopy()
		{
			return new LoadInformationObject
			{
				PointLoads = PointLoads.DeepCopy(),
				LineLoads = LineLoads.DeepCopy(),
				SurfaceLoads = SurfaceLoads.DeepCopy(),
				LoadCaseGuid = LoadCaseGuid,
				LoadCombinationGuid = LoadCombinationGuid,
				GammaSelfWeight = GammaSelfWeight
			};
		}

		/// <summary>
		/// The copy shares all eight list objects with this instance, so clearing one instance also
		/// clears the other's lists.
		/// </summary>
		public LoadInformationObject ShallowCopy()
		{
			return (LoadInformationObject)MemberwiseClone();
		}

		public LoadInformationObject Clear()
		{
			PointLoads.Clear();
			LineLoads.Clear();
			SurfaceLoads.Clear();
			LineLoads2DNormalToAxis.Clear();
			LineLoads2DParallelToAxis.Clear();
			LineMoments2DParallelToAxis.Clear();
			LineLoads2DNormalToAxisOtherPlanes.Clear();
			LineLoads2DParallelToAxisOtherPlanes.Clear();
			LoadCaseGuid = Guid.Empty;
			LoadCombinationGuid = Guid.Empty;
			GammaSelfWeight = 1.0;
			return this;
		}
		#endregion
	}
}
