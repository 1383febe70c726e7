/*
 * Serves shell element definitions from the building selector's shared ElementsObject, either one
 * category at a time or as combined lists. The single-category getters return the stored lists
 * themselves. The combined getters build a new list on each call by joining other getters'
 * results, so every result reflects the selector's current content.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Selector.Elements;

namespace WelveTia.Services.Shell
{
	public class ShellSelector : IShellSelector
	{
		#region Fields

		private readonly BuildingSelector buildingSelector;

		#endregion

		#region Constructors

		public ShellSelector(BuildingSelector buildingSelector)
		{
			this.buildingSelector = buildingSelector;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the stored list itself rather than a copy, so changes made through it reach the
		/// selector's ElementsObject.
		/// </summary>
		public IEnumerable<IElementDefinition<ICoverMark>> GetCovers()
		{
			return buildingSelector.ElementsObject.Covers;
		}

		/// <summary>
		/// Covers come first, then walls, plates, profiled plates and fictitious shells, in the
		/// order GetFEMMarks gives them.
		/// </summary>
		public IEnumerable<IElementDefinition<ICoverMark>> GetAll()
		{
			var shells = new List<IElementDefinition<ICoverMark>>();
			shells.AddRange(GetCovers());
			shells.AddRange(GetFEMMarks());
			return shells;
		}

		public IEnumerable<IElementDefinition<ISlabMark>> GetWalls()
		{
			return buildingSelector.ElementsObject.Walls;
		}

		public IEnumerable<IElementDefinition<ISlabMark>> GetPlates()
		{
			return buildingSelector.ElementsObject.Plates;
		}

		public IEnumerable<IElementDefinition<IPanelMark>> GetProfiledPlates()
		{
			return buildingSelector.ElementsObject.ProfiledPlates;
		}

		public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells()
		{
			return buildingSelector.ElementsObject.FictitiousShells;
		}

		public IEnumerable<IElementDefinition<ISlabMark>> GetSlabMarks()
		{
			var slabs = new List<IElementDefinition<ISlabMark>>();
			slabs.AddRange(GetWalls());
			slabs.AddRange(GetPlates());
			return slabs;
		}

		/// <summary>
		/// Profiled plate definitions are added to a slab-mark list, which compiles only because
		/// IPanelMark is an ISlabMark.
		/// </summary>
		public IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalMarks()
		{
			var panels = new List<IElementDefinition<ISlabMark>>();
			panels.AddRange(GetSlabMarks());
			panels.AddRange(GetProfiledPlates());
			return panels;
		}

		public IEnumerable<IElementDefinition<ICoverMark>> GetFEMMarks()
		{
			var femMarks = new List<IElementDefinition<ICoverMark>>();
			femMarks.AddRange(GetPhysicalMarks());
			femMarks.AddRange(GetFictitiousShells());
			return femMarks;
		}

		/// <summary>
		/// Holds the same elements as GetAll but in a different order: covers, fictitious shells,
		/// then walls, plates and profiled plates.
		/// </summary>
		public IEnumerable<IElementDefinition<ICoverMark>> SelectAll()
		{
			var selection = new List<IElementDefinition<ICoverMark>>();
			selection.AddRange(GetCovers());
			selection.AddRange(GetFictitiousShells());
			selection.AddRange(GetPhysicalMarks());
			return selection;
		}
		#endregion
	}
}
