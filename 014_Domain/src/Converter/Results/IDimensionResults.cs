namespace Domain.Converter.Results
{
    /// <summary>
    /// Service for unit conversion of <see cref=" Domain.Models.Dimension.DimensionResult.IDimensionResult"/>.
    /// </summary>
    public interface IDimensionResults
    {
        /// <summary>
        /// Converts result values from bottom reinforcement<br/>
        /// based on selected solution type.
        /// </summary>
        void GetSelectedSolutionType();

        /// <summary>
        /// Converts values based on settings<br/>
        /// except for selected solution type <br/>
        /// which needs to be calculated separately <br/>
        /// because it can be overriden by the user's BOR.
        /// </summary>
        void RefreshDimensionResults();

        /// <summary>
        /// Separate from RefreshDimensionResults, which leaves out the selected solution type.
        /// </summary>
        void GetOptimizedPlasticSolution();
    }
}
