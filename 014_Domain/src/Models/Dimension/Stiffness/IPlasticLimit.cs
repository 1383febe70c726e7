/*
 * Represents a plastic limit with nullable positive and negative values, where null leaves that
 * side unset. It can derive a limit from an IStiffness, take the minimum against another limit,
 * and report compression and tension as plain doubles.
 */
using System;
using Domain.DataTransferObject.Stiffness;
using Common.FileManagement;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IPlasticLimit : ICloneable<IPlasticLimit>, IEquatable<IPlasticLimit>,
        IDto<PlasticLimitDto>
    {
        /// <summary>
        /// positive value in Unit
        /// </summary>
        double? Positive { get; set; }

        /// <summary>
        /// negative value in Unit
        /// </summary>
        double? Negative { get; set; }

        IPlasticLimit GetLimit(IStiffness stiffness);

        IPlasticLimit GetMinimumLimit(IPlasticLimit other);

        /// <summary>
        /// These return non-nullable doubles while Positive and Negative are nullable, so an
        /// implementation has to produce some value for a null side.
        /// </summary>
        double GetCompression();
        double GetTension();
    }
}
