/*
 * Models a stiffness with separate positive and negative values. It offers a free check, queries
 * named Maximum and Minimum, and a minimum taken against another stiffness.
 */
using Common;
using Common.FileManagement;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.Models.Dimension.Stiffness
{
    public interface IStiffness : ICloneable<IStiffness>, IEquatable<IStiffness>
    {
        double Positive { get; set; }

        double Negative { get; set; }

        bool IsFree();

        double Maximum();

        double Minimum();

        IStiffness GetMinimumStiffness(IStiffness other);
    }
}
