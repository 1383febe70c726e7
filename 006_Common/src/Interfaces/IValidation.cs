/*
 * Reports whether the implementer is valid.
 */
namespace Common.Interfaces
{
	public interface IValidation
	{
		bool IsValid();
	}
}
