/*
 * Holds the reactions and results collected for a selection. These include 2D edge connection
 * reactions split into normal, shear and combined segments, 3D reactions from elements in other
 * planes, loads on the plane, and bar-shell results. The four edge reaction setters drop each item
 * whose Location has zero length and store the remaining items in a new list. Assignment therefore
 * both filters the input and detaches the stored list from the caller's list. DeepCopy goes
 * through those setters, and Clear empties each list in place.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Interfaces.Common;
using Domain.Models.Dimension.BarShellResult;
using Domain.Rotation2D.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;

namespace WelveTia.Services.Selector
{
	internal class ReactionInformationObject : ICloneable<ReactionInformationObject>, IClear<ReactionInformationObject>
	{
		#region Fields

		/// <summary>
		/// The setter runs Where and then ToList, so a null value throws ArgumentNullException, and
		/// items added later through the getter skip the zero-length check. For example, assigning
		/// segments of lengths 2.0, 0 and 0.5 stores two of them.
		/// </summary>
		internal IList<ReactionSegment2D> NormalAndShearEdgeConnectionReaction
		{
			get => normalAndShearEdgeConnectionReaction;
			set => normalAndShearEdgeConnectionReaction = value
				.Where(x => x.Location.GetLength() > 0)
				.ToList();
		}
		internal IList<ReactionShearLoad2D> ShearEdgeConnectionReactions
		{
			get => shearEdgeConnectionReactions;
			set => shearEdgeConnectionReactions = value
				.Where(x => x.Location.GetLength() > 0)
				.ToList();
		}
		internal IList<ReactionNormalLoad2D> AllNormalEdgeConnectionReaction
		{
			get => allNormalEdgeConnectionReaction;
			set => allNormalEdgeConnectionReaction = value
				.Where(x => x.Location.GetLength() > 0)
				.ToList();
		}
		internal IList<ReactionShearLoad2D> AllShearEdgeConnectionReactions
		{
			get => allShearEdgeConnectionReactions;
			set => allShearEdgeConnectionReactions = value
				.Where(x => x.Location.GetLength() > 0)
				.ToList();
		}

		/// <summary>
		/// The backing lists start empty, so the getters and Clear work before any assignment.
		/// </summary>
		private IList<ReactionSegment2D> normalAndShearEdgeConnectionReaction = new List<ReactionSegment2D>();
		private IList<ReactionShearLoad2D> shearEdgeConnectionReactions = new List<ReactionShearLoad2D>();
		private IList<ReactionNormalLoad2D> allNormalEdgeConnectionReaction = new List<ReactionNormalLoad2D>();
		private IList<ReactionShearLoad2D> allShearEdgeConnectionReactions = new List<ReactionShearLoad2D>();

		/// <summary>
		/// These three lists are plain auto-properties, so they keep whatever is assigned,
		/// including zero-length entries.
		/// </summary>
		internal IList<DimensionResult3D> ElementReactionsOtherPlanes { get; set; } = new List<DimensionResult3D>();
		internal IList<DimensionResult3D> LoadsOnPlane { get; set; } = new List<DimensionResult3D>();
		internal IList<IBarShellResult> BarShellResults { get; set; } = new List<IBarShellResult>();

		#endregion

		#region Methods

		/// <summary>
		/// Each edge list is deep copied and then passes through its setter again, so the copy
		/// holds only items whose Location length is nonzero.
		/// </summary>
		public ReactionInformationObject DeepCopy()
		{
			return new ReactionInformationObject()
			{
				NormalAndShearEdgeConnectionReaction = NormalAndShearEdgeConnectionReaction.DeepCopy(),
				ShearEdgeConnectionReactions = ShearEdgeConnectionReactions.DeepCopy(),
				AllNormalEdgeConnectionReaction = AllNormalEdgeConnectionReaction.DeepCopy(),
				AllShearEdgeConnectionReactions = AllShearEdgeConnectionReactions.DeepCopy(),
				ElementReactionsOtherPlanes = ElementReactionsOtherPlanes.DeepCopy(),
				BarShellResults = BarShellResults.DeepCopy(),
				LoadsOnPlane = LoadsOnPlane.DeepCopy(),
			};
		}

		/// <summary>
		/// The copy shares all seven list objects with this instance, so Clear on either instance
		/// empties both.
		/// </summary>
		public ReactionInformationObject ShallowCopy()
		{
			return (ReactionInformationObject)MemberwiseClone();
		}

		public ReactionInformationObject Clear()
		{
			NormalAndShearEdgeConnectionReaction.Clear();
			ShearEdgeConnectionReactions.Clear();
			AllNormalEdgeConnectionReaction.Clear();
			AllShearEdgeConnectionReactions.Clear();
			ElementReactionsOtherPlanes.Clear();
			LoadsOnPlane.Clear();
			BarShellResults.Clear();
			return this;
		}
		#endregion
	}
}
