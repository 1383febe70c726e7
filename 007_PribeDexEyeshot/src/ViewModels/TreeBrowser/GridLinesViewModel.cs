/*
 * Group node under the project that holds the grid-line nodes. It starts collapsed and takes its
 * label from the page language resources.
 */
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;
using Domain.Language.EyeshotPage;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class GridLinesViewModel : BaseDataViewModel
	{
		private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();

        public GridLinesViewModel(BaseDataViewModel parent) : base(NodeType.GridLines)
		{
			Parent = parent;
			Name = eyeshotPageLanguage.Gridlines;
			IsExpanded = false;
		}
	}
}
