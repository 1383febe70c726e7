/*
 * Fluent step that takes any enum value, passed as System.Enum.
 */
namespace Common.Interfaces
{
	using System;
	using global::Common.InversionOfControl.FluentAPI;

	public interface IEnumBuilder<out T> : IFluentInterface
	{
		T Enum(Enum enumInput);
	}
}
