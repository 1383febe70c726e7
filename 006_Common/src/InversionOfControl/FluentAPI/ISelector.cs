namespace Common.InversionOfControl.FluentAPI
{
    /// <summary>
    /// Fluent step that returns the selected result.
    /// </summary>
    public interface ISelector<out TResultType> : IFluentInterface
    {
        /// <summary>
        /// Selects the result.
        /// </summary>
        /// <returns>The corresponding result.</returns>
        TResultType Select();
    }
}
