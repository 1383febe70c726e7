using System.Windows.Input;

namespace PribeDex.Eyeshot.Interfaces
{
	/// <summary> Interface file for the ProjectManagerCommandHandler.cs file (Commands outside the controller) </summary>
	public interface IProjectManagerCommandHandler
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the export geometry to excel command
		/// </summary>
		ICommand ExportGeometryToExcel { get; set; }

		/// <summary>
		/// Gets or sets the export results to excel command
		/// </summary>
		ICommand ExportResultsToExcel { get; set; }

		/// <summary>
		/// Gets or sets the export shell line edges command
		/// </summary>
		ICommand ExportShellLineEdges { get; set; }

		/// <summary>
		/// Gets or sets the export dispersed elements to struXML command
		/// </summary>
		ICommand ExportDispersedElementsToStruXML { get; set; }

		/// <summary>
		/// Gets or sets the export plane to struXML command
		/// </summary>
		ICommand ExportPlaneToStruXML { get; set; }

		/// <summary>
		/// Gets or sets the export custom selection to struXML command
		/// </summary>
		ICommand ExportCustomSelectionToStruXML { get; set; }

		/// <summary>
		/// Gets or sets the export drawing report command
		/// </summary>
		ICommand PrintShellDesignReport { get; set; }

		/// <summary>
		/// Gets or sets the hide command
		/// </summary>
		ICommand Hide { get; set; }

		/// <summary>
		/// Gets or sets the toggle hidden command
		/// </summary>
		ICommand ToggleHidden { get; set; }
		
		/// <summary>
		/// Gets or sets the isolate command
		/// </summary>
		ICommand Isolate { get; set; }

		/// <summary>
		/// Gets or sets the select stabilizing command 
		/// </summary>
		ICommand SelectStabilizingElements { get; set; }
		
		/// <summary>
		/// Gets or sets the isolate axis command
		/// </summary>
		ICommand IsolateAxis { get; set; }

		/// <summary>
		/// Gets or sets the select by element type command
		/// </summary>
		ICommand SelectByElementType { get; set; }
		
		/// <summary>
		/// Gets or sets select plane command
		/// </summary>
		ICommand SelectPlane { get; set; }
		
		/// <summary>
		/// Gets or sets the print plane selection command
		/// </summary>
		ICommand PrintPlaneSelection { get; set; }

		/// <summary>
		/// Unhide command
		/// </summary>
		ICommand UnHide { get; set; }

		/// <summary>
		/// Unhide all command
		/// </summary>
		ICommand UnHideAll { get; set; }

		#endregion
	}
}
