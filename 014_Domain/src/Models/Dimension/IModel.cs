using System;

namespace Domain.Models.Dimension
{
    /// <summary>
    /// Main interface for "PREFAB Dimension/Viewer Models" (like IStirrup)<br/>
    /// </summary>
    public interface IModel
    {
        /// <summary>
        /// The Guid is settable, so identity can be reassigned when loading.
        /// </summary>
        Guid Guid { get; set; }
    }
}
