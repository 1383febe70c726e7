namespace Common.Services
{
	using System.Threading.Tasks;

	/// <summary>
	/// Asynchronous save and save-as, each yielding a bool.
	/// </summary>
	public interface ISaveFileService
	{
		Task<bool> SaveFile();

		Task<bool> SaveFileAs();
	}
}
