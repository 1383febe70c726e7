/*
 * Reports whether more than one instance of the application is running.
 */
namespace Common.Services
{
	public interface IMultipleInstanceCheckerService
	{
		bool AreMultipleInstancesRunning();
	}
}
