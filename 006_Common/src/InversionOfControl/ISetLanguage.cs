/*
 * Switches the language asynchronously, so callers should await the returned Task.
 */
namespace Common.InversionOfControl
{
	using System.Threading.Tasks;
	using Common.ViewModels.Language;

	public interface ISetLanguage
	{
		Task ChangeLanguageAsync(LanguageViewModel language);
	}
}
