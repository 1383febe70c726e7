/*
 * Gives the page-numbering words for the header in the current language. It reads
 * pdfBuilder.Settings on every call, so a language change is picked up at once. An unhandled
 * language throws ArgumentOutOfRangeException.
 */
using System;
using FluentPDF.File;

namespace FluentPDF.Languages
{
	internal sealed class HeaderTranslation
	{
		private readonly IPdfBuilder pdfBuilder;

		internal HeaderTranslation(IPdfBuilder pdfBuilder) => this.pdfBuilder = pdfBuilder;

		internal string GetPage()
		{
			return
				pdfBuilder.Settings.GetLanguage() switch
				{
					Enum.Languages.daDK => "Side",
					Enum.Languages.enGB => "Page",
					Enum.Languages.svSE => "Sida",
					Enum.Languages.fiFI => "Sivu",
					Enum.Languages.nbNO => "Side",
					Enum.Languages.plPL => "Strona",
					Enum.Languages.nlNL => "Pagina",
					_ => throw new ArgumentOutOfRangeException()
				};
		}

		internal string GetOf()
		{
			// Looked up on each call like GetPage, so each word follows the setting in force when
			// it is called.
			return
				pdfBuilder.Settings.GetLanguage() switch
				{
					Enum.Languages.daDK => "af",
					Enum.Languages.enGB => "of",
					Enum.Languages.svSE => "av",
					Enum.Languages.fiFI => "of",
					Enum.Languages.nbNO => "av",
					Enum.Languages.plPL => "z",
					Enum.Languages.nlNL => "van",
					_ => throw new ArgumentOutOfRangeException()
				};
		}
	}
}
