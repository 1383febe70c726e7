/*
 * Picks the labels for the company contact table (address, website and phone) by the language set
 * in the document's settings. Each getter reads the language when it is called, not when the
 * object is made, so a language changed later in the settings still applies. A language outside
 * the seven listed makes any getter throw ArgumentOutOfRangeException instead of falling back to
 * English.
 */
using System;
using FluentPDF.File;

namespace FluentPDF.Languages
{
	/// <summary>
	/// Labels of the company contact table in the document's language.
	/// </summary>
	internal sealed class CompanyInformationTranslation
	{
		/// <summary>
		/// Held only to read Settings.GetLanguage() on each call.
		/// </summary>
		private readonly IPdfBuilder pdfBuilder;

		internal CompanyInformationTranslation(IPdfBuilder pdfBuilder) => this.pdfBuilder = pdfBuilder;

		internal string GetAddress()
		{
			// Both Danish and Norwegian give "Adresse"; each language needs its own arm, because a
			// missing one goes to the throwing default.
			return
				pdfBuilder.Settings.GetLanguage() switch
				{
					Enum.Languages.daDK => "Adresse",
					Enum.Languages.enGB => "Address",
					Enum.Languages.svSE => "Adress",
					Enum.Languages.fiFI => "Osoite",
					Enum.Languages.nbNO => "Adresse",
					Enum.Languages.plPL => "Adres",
					Enum.Languages.nlNL => "Adres",
					_ => throw new ArgumentOutOfRangeException()
				};
		}

		internal string GetWebsite()
		{
			return
				pdfBuilder.Settings.GetLanguage() switch
				{
					Enum.Languages.daDK => "Hjemmeside",
					Enum.Languages.enGB => "Website",
					Enum.Languages.svSE => "Webbplats",
					Enum.Languages.fiFI => "Verkkosivusto",
					Enum.Languages.nbNO => "Nettside",
					Enum.Languages.plPL => "Strona internetowa",
					Enum.Languages.nlNL => "Website",
					_ => throw new ArgumentOutOfRangeException()
				};
		}

		internal string GetPhone()
		{
			// Several languages share "Telefon", but each still has its own arm so the default is
			// never reached for them.
			return
				pdfBuilder.Settings.GetLanguage() switch
				{
					Enum.Languages.daDK => "Telefon",
					Enum.Languages.enGB => "Phone",
					Enum.Languages.svSE => "Telefon",
					Enum.Languages.fiFI => "Puhelin",
					Enum.Languages.nbNO => "Telefon",
					Enum.Languages.plPL => "Telefon",
					Enum.Languages.nlNL => "Telefoon",
					_ => throw new ArgumentOutOfRangeException()
				};
		}
	}
}
