namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
	using System;

	/// <summary>
	/// Sets the number of iterations to estimate over.
	/// </summary>
	public interface IProgressIterationsBuilder
	{
		IProgressReadingMessage SetIterations(int iterations);
	}

	/// <summary>
	/// Tracks the time for each identifier; start an iteration before finishing it.
	/// </summary>
	public interface IProgressEstimation : INewProgressEstimationBuilder
	{
		void FinishAllEstimations();

		void StartIteration(string identifier);

		void FinishTimeEstimation(string identifier);

		string GetTimeFormatString(string identifier);

		/// <summary>
		/// Estimated time left for the identifier.
		/// </summary>
		TimeSpan GetTimeEstimate(string identifier);
	}
}
