/*
 * Adds tolerance-based equality, with the tolerance given as a decimal count or as a double.
 */
using System;

namespace Fluent.StruXML.Geometry
{
    public interface IFloatingEquatable<T> : IEquatable<T>
    {
        bool Equals(T other, int decimalTolerance);

        bool Equals(T other, double tolerance);
    }
}
