namespace FluentPDF.Canvas.Shape.Structure.Force.MultiLeader
{
    /// <summary>
    /// Interface for Forces MultiLeader
    /// </summary>
    public interface IAddForceMultiLeaderBuilder<out TBuilder>
    {
        /// <summary>
        /// Add a MultiLeader. With this Method you can continue with the MultiLeader Commands.
        /// </summary>
        /// <returns>setting for a new leader</returns>
        IForceMultiLeaderBuilder<TBuilder> AddMultiLeader();
    }
}
