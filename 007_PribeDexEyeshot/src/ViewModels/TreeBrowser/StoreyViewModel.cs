/*
 * Tree node for one storey, labelled with the localized floor word, capitalized, plus the storey
 * value. It has one category child per element category of the storey.
 */
using Domain.Language.EyeshotPage;
using PribeDex.Eyeshot.TreeBrowserData;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;
using Common.ExtensionMethods;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class StoreyViewModel : BaseDataViewModel
	{
		private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();

        public StoreyViewModel(StoreyData storeyData, BaseDataViewModel parent, bool autoExpandLevels) : base(NodeType.Storey)
		{
			Parent = parent;
			Name = $"{eyeshotPageLanguage.Floor.UppercaseFirst()} : {storeyData.Storey}";
			StoreyData = storeyData;

			foreach (var ec in storeyData.ElementCategories)
			{
				Children.Add(new ElementCategoryDataViewModel(ec, this));
			}
			// Set after the children are built; an object initializer at the call site overrides
			// it.
			IsExpanded = autoExpandLevels;
		}

		public StoreyData StoreyData { get; }
	}
}
