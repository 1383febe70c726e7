/*
 * Gives a string message that describes the implementer.
 */
namespace Common.Interfaces
{
	public interface IStringConverter
	{
		string GetStringMessage();
	}
}
