namespace FluentPDF.Common
{
    /// <summary>
    /// Sets a single value that is used. There is no characteristic for this single value, this is used generally.
    /// </summary>
    public interface IValueBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Returns TBuilder, so the call ends this step of the chain.
        /// </summary>
        TBuilder Value(double value);
    }
}
