/*
 * Progress tracking for PDF printing. Initialize returns a Thread, and each report part has its
 * own accessor that yields an IProgressStartFinish, whose StartIteration and Finish report
 * progress within that part. IsStarted tells whether tracking is running, and GetViewModel exposes
 * the progress box view model that displays it.
 */
using Common.ViewModels.Dialogs.ProgressBox;
using System.Threading;

namespace WelveTia.Print.Dialog
{
  public interface IPrintTimeEstimation
  {
    Thread Initialize();
    IProgressStartFinish FileSpecification();  
    IProgressStartFinish LoadCombinationInformation();  
    IProgressStartFinish CrossSections();  
    IProgressStartFinish CompanyInformation();  
    IProgressStartFinish TableOfContent();  
    IProgressStartFinish Views3D();  
    IProgressStartFinish ElevationSummary();  
    IProgressStartFinish ElevationMaximum();  
    IProgressStartFinish ElevationLoadCombinations();  
    IProgressStartFinish SurfaceLoadPlanLoadCases();  
    IProgressStartFinish SurfaceLoadPlanLoadCombinations();  
    IProgressStartFinish FloorPlan();  
    IProgressStartFinish FloorPlanAllLoadCombinationsInOne();  
    IProgressStartFinish FloorPlanOneLoadCombinationPerPage();  
    IProgressStartFinish FloorPlanMaximumLoadCombinationType();  
    IProgressStartFinish BeamGraphs();  
    IProgressStartFinish ColumnGraphs();  
    IProgressStartFinish FictitiousBarGraphs();  
    bool IsStarted();
    DialogProgressBoxViewModel GetViewModel();
  }

  public interface IProgressStartFinish
  {
    void StartIteration();
    void Finish();
  }
}
