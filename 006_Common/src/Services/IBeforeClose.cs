/*
 * Hook run before closing that receives CancelEventArgs, whose Cancel flag lets it ask to stop the
 * close.
 */
namespace Common.Services
{
	using System.ComponentModel;

	public interface IBeforeClose
	{
		void DoThisBeforeClose(CancelEventArgs e);
	}
}
