/*
 * Adds equality within a decimal or absolute tolerance to the exact equality of IEquatable.
 */
namespace Common.InversionOfControl
{
	using System;
	using Common.Interfaces;
	using Common.Math;

	public interface IFloatingEquatable<T> : IEquatable<T>
	{
		bool Equals(T other, int decimalTolerance);

		bool Equals(T other, double tolerance);
	}
}
