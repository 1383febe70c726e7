/*
 * Lists the available languages and reports whether multiple annexes apply.
 */
namespace Common.InversionOfControl
{
	using System.Collections.Generic;
	using Common.ViewModels.Language;

	public interface ISupportedLanguages
	{
		IEnumerable<LanguageViewModel> GetLanguages();

		bool MultipleAnnexes { get; }
	}
}
