using System.Windows.Input;

namespace PribeDex.Eyeshot.Command
{
	/// <summary> Handles the commands outside of the controller </summary>
	public class ProjectManagerCommandHandler : Interfaces.IProjectManagerCommandHandler
	{
		#region Constructors and Destructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProjectManagerCommandHandler()
		{
		}

		#endregion

		#region Public Properties
		
		/// <summary>
		/// Every command is a settable property, so any of them stays null until a caller assigns
		/// it, and bindings must allow for that.
		/// </summary>
		public ICommand ExportGeometryToExcel { get; set; }
		public ICommand ExportResultsToExcel { get; set; }

		/// <summary>
		/// Export analytical line (edges) to StruXML file. Only applies to shells.
		/// </summary>
		public ICommand ExportShellLineEdges { get; set; }
		public ICommand ExportDispersedElementsToStruXML { get; set; }
		public ICommand ExportPlaneToStruXML { get; set; }
		public ICommand ExportCustomSelectionToStruXML { get; set; }
		public ICommand PrintShellDesignReport { get; set; }

		/// <summary>
		/// Hide, Isolate and the UnHide commands only change visibility, while the Select commands
		/// change the current selection.
		/// </summary>
		public ICommand Hide { get; set; }
		public ICommand Isolate { get; set; }
		public ICommand IsolateAxis { get; set; }
		public ICommand SelectByElementType { get; set; }
		public ICommand SelectPlane { get; set; }
		public ICommand PrintPlaneSelection { get; set; }
		public ICommand ToggleHidden { get; set; }
		public ICommand UnHide { get; set; }
		public ICommand UnHideAll { get; set; }

		/// <summary>
		/// Select stabilizing elements in the model
		/// </summary>
		public ICommand SelectStabilizingElements { get; set; }

		#endregion
	}
}
