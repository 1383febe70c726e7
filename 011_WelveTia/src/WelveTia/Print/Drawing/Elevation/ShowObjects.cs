/*
 * Holds the visibility flags that the elevation drawing reads to decide what to put on a plane,
 * plus the load combination guid used for dimension results. The chapter constructors switch on
 * the chapter type and set a preset of flags. Any flag the preset does not set stays false, and
 * the guid stays Guid.Empty. An unhandled chapter value throws ArgumentOutOfRangeException. The
 * parameterless constructor leaves everything off, so the caller can set the properties one by
 * one.
 */
using System;
using FluentPDF.Canvas;
using WelveTia.Print.Enums;

namespace WelveTia.Print.Drawing.Elevation
{
	public class ShowObjects
	{
		public ShowObjects()
		{
		}

		/// <summary>
		/// This behaves like the two-argument constructor given Guid.Empty. Because the guid is
		/// empty, none of these presets lead to dimension results being drawn.
		/// </summary>
		public ShowObjects(ChapterEnum type)
		{
			switch (type)
			{
			case ChapterEnum.Summary:
				SummaryVisibleObjects();
				break;

			case ChapterEnum.Loads:
				LoadsVisibleObjects(Guid.Empty);
					break;

			case ChapterEnum.Reactions:
				ReactionsVisibleObjects(Guid.Empty);
				break;
			case ChapterEnum.MaximumValues:
				MaximumVisibleObjects();
				break;

			case ChapterEnum.SingleElementLoads:
				SingleElementLoadsVisibleObjects(Guid.Empty);
				break;

			case ChapterEnum.SingleElementReactions:
				SingleElementReactionsVisibleObjects(Guid.Empty);
				break;

			default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
		/// <summary>
		/// The guid is passed only to the Loads, Reactions and single-element presets. The Summary
		/// and MaximumValues presets ignore it.
		/// </summary>
		public ShowObjects(ChapterEnum type, Guid loadCombinationGuid)
		{
			switch (type)
			{
			case ChapterEnum.Summary:
				SummaryVisibleObjects();
				break;

			case ChapterEnum.Loads:
				LoadsVisibleObjects(loadCombinationGuid);
				break;

			case ChapterEnum.Reactions:
				ReactionsVisibleObjects(loadCombinationGuid);
				break;
			case ChapterEnum.MaximumValues:
				MaximumVisibleObjects();
				break;

			case ChapterEnum.SingleElementLoads:
				SingleElementLoadsVisibleObjects(loadCombinationGuid);
				break;

			case ChapterEnum.SingleElementReactions:
				SingleElementReactionsVisibleObjects(loadCombinationGuid);
				break;

			default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}

		public bool ShellsIsDrawn { get; set; }
		public bool ElementNameIsShown { get; set; }
		public bool CoversIsDrawn { get; set; }
		public bool BarsIntersectingPlaneIsDrawn { get; set; }
		public bool BarsOnPlaneIsDrawn { get; set; }
		public bool RebarAnchorageIsDrawn { get; set; }
		public bool GridLinesIsDrawn { get; set; }
		public bool StoreysIsDrawn { get; set; }
		public bool DimensionLinesIsDrawn { get; set; }
		public bool PointLoadIsDrawn { get; set; }
		public bool ReactionIsDrawn { get; set; }
		/// <summary>
		/// Guid.Empty turns dimension results off. The drawing code also requires ReactionIsDrawn
		/// before it uses this guid.
		/// </summary>
		public Guid DrawDimensionResultsLoadCombinationGuid { get; set; }

		public bool LineLoadIsDrawn { get; set; }
		public bool RebarAnchorageForcesIsDrawn { get; set; }
		public bool CoordinateSystem { get; set; }
		public bool PointConnectionResults { get; set; }
		public bool ForceValuesIsDrawn { get; set; }
		public bool EdgeConnectionsAreDrawn { get; set; }
		public bool EdgeConnectionsArePresent { get; set; }

		/// <summary>
		/// The summary shows geometry and annotations only and sets no load or result flags.
		/// </summary>
		private void SummaryVisibleObjects()
		{
			ShellsIsDrawn = true;
			ElementNameIsShown = true;
		DimensionLinesIsDrawn = true;
		BarsOnPlaneIsDrawn = true;
		BarsIntersectingPlaneIsDrawn = true;
		RebarAnchorageIsDrawn = true;
		StoreysIsDrawn = true;
		GridLinesIsDrawn = true;
		CoordinateSystem = true;
		EdgeConnectionsAreDrawn = true;
		EdgeConnectionsArePresent = true;
		}

		/// <summary>
		/// The guid is stored here, but ReactionIsDrawn stays false, so dimension results are not
		/// drawn for this chapter.
		/// </summary>
		private void LoadsVisibleObjects(Guid loadCombinationGuid)
		{
		    ShellsIsDrawn = true;
		    BarsOnPlaneIsDrawn = true;
		    BarsIntersectingPlaneIsDrawn = true;
		    RebarAnchorageIsDrawn = true;
		    DrawDimensionResultsLoadCombinationGuid = loadCombinationGuid;
		    PointLoadIsDrawn = true;
		    LineLoadIsDrawn = true;
		    GridLinesIsDrawn = true;
		    StoreysIsDrawn = true;
		    EdgeConnectionsArePresent = true;
		}

        /// <summary>
        /// With a non-empty guid, this preset is the one among those shown that enables dimension
        /// results for a whole plane.
        /// </summary>
        private void ReactionsVisibleObjects(Guid loadCombinationGuid)
		{
            ShellsIsDrawn = true;
		    BarsOnPlaneIsDrawn = true;
		    BarsIntersectingPlaneIsDrawn = true;
		    DrawDimensionResultsLoadCombinationGuid = loadCombinationGuid;
		    RebarAnchorageForcesIsDrawn = true;
			ReactionIsDrawn = true;
			PointConnectionResults = true;
		    GridLinesIsDrawn = true;
		    StoreysIsDrawn = true;
		    EdgeConnectionsArePresent = true;
        }
        /// <summary>
        /// No guid is set, so dimension results stay off.
        /// </summary>
        private void MaximumVisibleObjects()
		{
			ShellsIsDrawn = true;
			RebarAnchorageIsDrawn = true;
			ForceValuesIsDrawn = true;
			StoreysIsDrawn = true;
		}

		/// <summary>
		/// Shells, bars, grid lines and storeys stay off. This preset only adds names, anchorages
		/// and loads on top of the element.
		/// </summary>
		private void SingleElementLoadsVisibleObjects(Guid loadCombinationGuid)
		{
		ElementNameIsShown = true;
		RebarAnchorageIsDrawn = true;
		DrawDimensionResultsLoadCombinationGuid = loadCombinationGuid;
		PointLoadIsDrawn = true;
		LineLoadIsDrawn = true;
		}

		/// <summary>
		/// Like the reactions preset but without shells, bars, grid lines or storeys. A non-empty
		/// guid enables dimension results here too.
		/// </summary>
		private void SingleElementReactionsVisibleObjects(Guid loadCombinationGuid)
		{
			ElementNameIsShown = true;
			DrawDimensionResultsLoadCombinationGuid = loadCombinationGuid;
			RebarAnchorageForcesIsDrawn = true;
			ReactionIsDrawn = true;
			PointConnectionResults = true;
		}
	}
}
