/*
 * Group node under the project that holds the storey nodes. It starts collapsed and is labelled
 * from the page language resources.
 */
using Domain.Language.EyeshotPage;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class StoreysViewModel : BaseDataViewModel
	{
		private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();

		public StoreysViewModel(BaseDataViewModel parent) : base(NodeType.Storeys)
		{
			Parent = parent;
			Name = eyeshotPageLanguage.Storeys;
			IsExpanded = false;
		}
	}
}
