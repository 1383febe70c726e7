namespace Common.InversionOfControl.FluentAPI
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The interface is used to hide the Object.Type method.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentInterface
    {
        /// <summary>
        /// Gets the type, needed for all <see cref="IntelliSense"/>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Type GetType();
    }
}
