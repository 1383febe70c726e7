/*
 * Holds the selected building elements sorted by kind into separate lists, plus the intersecting
 * bars and anchorages, so selector code can read each category directly. DeepCopy builds a new
 * instance list by list, while ShallowCopy shares the same list objects with the original. Clear
 * empties every list in place and returns the same instance, so calls can be chained.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Interfaces.Common;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;

namespace WelveTia.Services.Selector
{
	public class ElementsObject : ICloneable<ElementsObject>, IClear<ElementsObject>
	{
		#region Fields

		/// <summary>
		/// Intersecting bars are kept apart from the main bar categories, but Clear and DeepCopy
		/// handle them like every other list.
		/// </summary>
		public IList<IElementDefinition<IFictitiousBarMark>> IntersectingFictitiousBars = new List<IElementDefinition<IFictitiousBarMark>>();
		public IList<IElementDefinition<IBarMark>> IntersectingBars = new List<IElementDefinition<IBarMark>>();
		public IList<IElementDefinition<IFictitiousBarMark>> FictitiousBars = new List<IElementDefinition<IFictitiousBarMark>>();
		/// <summary>
		/// Beams, Columns and Trusses share the bar mark type, so the list a definition sits in is
		/// what tells these categories apart.
		/// </summary>
		public IList<IElementDefinition<IBarMark>> Beams = new List<IElementDefinition<IBarMark>>();
		public IList<IElementDefinition<IBarMark>> Columns = new List<IElementDefinition<IBarMark>>();
		public IList<IElementDefinition<IBarMark>> Trusses = new List<IElementDefinition<IBarMark>>();
		public IList<IElementDefinition<ICoverMark>> Covers = new List<IElementDefinition<ICoverMark>>();
		public IList<IElementDefinition<ISlabMark>> Walls = new List<IElementDefinition<ISlabMark>>();
		public IList<IElementDefinition<ISlabMark>> Plates = new List<IElementDefinition<ISlabMark>>();
		public IList<IElementDefinition<IPanelMark>> ProfiledPlates = new List<IElementDefinition<IPanelMark>>();
		public IList<IElementDefinition<IFictitiousShellMark>> FictitiousShells = new List<IElementDefinition<IFictitiousShellMark>>();
		public IList<IAnchorage> Anchorage = new List<IAnchorage>();

		#endregion

		#region Methods

		/// <summary>
		/// Builds a new instance whose twelve lists each come from the DeepCopy extension, so
		/// adding to or removing from the copy's lists leaves this instance's lists untouched.
		/// </summary>
		public ElementsObject DeepCopy()
		{
			return new ElementsObject
			{
				FictitiousBars = FictitiousBars.DeepCopy(),
				Beams = Beams.DeepCopy(),
				Columns = Columns.DeepCopy(),
				Trusses = Trusses.DeepCopy(),
				Covers = Covers.DeepCopy(),
				Walls = Walls.DeepCopy(),
				Plates = Plates.DeepCopy(),
				ProfiledPlates = ProfiledPlates.DeepCopy(),
				FictitiousShells = FictitiousShells.DeepCopy(),
				IntersectingBars = IntersectingBars.DeepCopy(),
				IntersectingFictitiousBars = IntersectingFictitiousBars.DeepCopy(),
				Anchorage = Anchorage.DeepCopy()
			};
		}

		/// <summary>
		/// MemberwiseClone copies only the field references, so the copy and this instance share
		/// the same twelve list objects, and calling Clear on either one empties both.
		/// </summary>
		public ElementsObject ShallowCopy()
		{
			return (ElementsObject)MemberwiseClone();
		}

		/// <summary>
		/// Empties the existing lists rather than replacing them, so any caller or shallow copy
		/// that holds one of these list references sees it emptied too.
		/// </summary>
		public ElementsObject Clear()
		{
			IntersectingFictitiousBars.Clear();
			IntersectingBars.Clear();
			FictitiousBars.Clear();
			Beams.Clear();
			Columns.Clear();
			Trusses.Clear();
			Covers.Clear();
			Walls.Clear();
			Plates.Clear();
			ProfiledPlates.Clear();
			FictitiousShells.Clear();
			Anchorage.Clear();
			return this;
		}
		#endregion
	}
}
