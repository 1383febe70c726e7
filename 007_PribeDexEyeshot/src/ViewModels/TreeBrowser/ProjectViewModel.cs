/*
 * Top node of the browser tree, with no parent and an empty name.
 */
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class ProjectViewModel : BaseDataViewModel
	{
	    public ProjectViewModel() : base(null, string.Empty, NodeType.Project)
		{
		}
	}
}
