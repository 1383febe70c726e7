/*
 * Hook called before a page change, with no arguments and no result.
 */
namespace Common.Services
{
	public interface IBeforePageChange
	{
		void DoThisBeforePageChange();
	}
}
