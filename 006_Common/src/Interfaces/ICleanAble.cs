/*
 * Lets the implementer clean its own state in place, with no return value.
 */
namespace Common.Interfaces
{
	public interface ICleanAble
	{
		void Clean();
	}
}
