/*
 * Tree node for one grid line, labelled with the localized grid-line word, capitalized, plus the
 * grid line's value. It has one category child per element category of that grid line.
 */
using PribeDex.Eyeshot.TreeBrowserData;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;
using Common.ExtensionMethods;
using Common.Language.Architecture;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class GridLineViewModel : BaseDataViewModel
	{
		private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public GridLineViewModel(GridLineData gridLineData, BaseDataViewModel parent, bool autoExpandLevels)
            : base(NodeType.GridLine)
		{
			Parent = parent;
			Name = $"{architectureLanguage.GridLine.UppercaseFirst()} : {gridLineData.GridLine}";
			GridLineData = gridLineData;

			foreach (var ec in gridLineData.ElementCategories)
			{
				Children.Add(new ElementCategoryDataViewModel(ec, this));
			}

            // Set last, after the children exist; a caller's object initializer overrides this
            // value.
            IsExpanded = autoExpandLevels;
		}

		public GridLineData GridLineData { get; }
	}
}
