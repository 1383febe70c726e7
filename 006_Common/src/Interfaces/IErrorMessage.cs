/*
 * Gives an error message as a string.
 */
namespace Common.Interfaces
{
	public interface IErrorMessage
	{
		string GetErrorMessage();
	}
}
