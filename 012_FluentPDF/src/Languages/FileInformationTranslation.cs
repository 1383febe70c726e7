/*
 * Supplies fixed labels for a file-information block in the document's language. The language is
 * read once from pdfBuilder.Settings at construction, so a later change to that setting does not
 * reach an existing instance. Each getter maps the seven handled languages to one string and
 * throws ArgumentOutOfRangeException for any other value.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Languages
{
    internal sealed class FileInformationTranslation
    {
		/// <summary>
		/// Readonly, so an instance keeps one language for its lifetime; the parameterless
		/// constructor leaves it at the default value of Enum.Languages.
		/// </summary>
		private readonly Enum.Languages language;

		/// <summary>
		/// An unhandled language is not caught here; it only throws once a getter is called.
		/// </summary>
		internal FileInformationTranslation(IPdfBuilder pdfBuilder) => language = pdfBuilder.Settings.GetLanguage();
		public FileInformationTranslation() { }

        internal string GetProjectNumber()
        {
	        // Adding a value to Enum.Languages needs a new arm in every getter in this class, or
	        // that getter throws for it.
	        return
		        language switch
		        {
			        Enum.Languages.daDK => "Projektnummer",
			        Enum.Languages.enGB => "Project number",
			        Enum.Languages.svSE => "Projektnummer",
			        Enum.Languages.fiFI => "Projektinumero",
			        Enum.Languages.nbNO => "Prosjektnummer",
			        Enum.Languages.plPL => "Numer projektu",
			        Enum.Languages.nlNL => "Projectnummer",
			        _ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetProjectName()
        {
	        return
		        language switch
		        {
			        Enum.Languages.daDK => "Projektnavn",
			        Enum.Languages.enGB => "Project name",
			        Enum.Languages.svSE => "Projektnamn",
			        Enum.Languages.fiFI => "Projektinimi",
			        Enum.Languages.nbNO => "Prosjektnavn",
			        Enum.Languages.plPL => "Nazwa projektu",
			        Enum.Languages.nlNL => "Projectnaam",
			        _ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetDate()
        {
	        // Several languages share a word, such as "Dato" for Danish and Norwegian and "Datum"
	        // for Swedish and Dutch, so a label cannot be used to tell the language back.
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Dato",
					Enum.Languages.enGB => "Date",
					Enum.Languages.svSE => "Datum",
					Enum.Languages.fiFI => "Päivämäärä",
					Enum.Languages.nbNO => "Dato",
					Enum.Languages.plPL => "Data",
					Enum.Languages.nlNL => "Datum",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetVersion()
        {
	        // Danish, English and Swedish all return "Version"; only the other four differ.
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Version",
					Enum.Languages.enGB => "Version",
					Enum.Languages.svSE => "Version",
					Enum.Languages.fiFI => "Versio",
					Enum.Languages.nbNO => "Versjon",
					Enum.Languages.plPL => "Wersja",
					Enum.Languages.nlNL => "Versie",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetCreatedBy()
        {
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Udarbejdet af",
					Enum.Languages.enGB => "Created by",
					Enum.Languages.svSE => "Skapad av",
					Enum.Languages.fiFI => "Luonut",
					Enum.Languages.nbNO => "Opprettet av",
					Enum.Languages.plPL => "Utworzone przez",
					Enum.Languages.nlNL => "Aangemaakt door",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetCheckBy()
        {
	        // The English text is "Controlled by", though the method name says check.
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Kontrolleret af",
					Enum.Languages.enGB => "Controlled by",
					Enum.Languages.svSE => "Kontrollerad av",
					Enum.Languages.fiFI => "Tarkastanut",
					Enum.Languages.nbNO => "Kontrollert av",
					Enum.Languages.plPL => "Sprawdzone przez",
					Enum.Languages.nlNL => "Gecontroleerd door",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetRevisionDate()
        {
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Revisionsdato",
					Enum.Languages.enGB => "Revision date",
					Enum.Languages.svSE => "Revisionsdatum",
					Enum.Languages.fiFI => "Tarkistuspäivä",
					Enum.Languages.nbNO => "Revisjonsdato",
					Enum.Languages.plPL => "Data rewizji",
					Enum.Languages.nlNL => "Revisiedatum",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string GetMaximumValues()
        {
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Maksimale værdier",
					Enum.Languages.enGB => "Maximum values",
					Enum.Languages.svSE => "Maximala värden",
					Enum.Languages.fiFI => "Maksimiarvot",
					Enum.Languages.nbNO => "Maksimale verdier",
					Enum.Languages.plPL => "Wartości maksymalne",
					Enum.Languages.nlNL => "Maximale waarden",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }

        internal string CopyClipBoard()
        {
	        // Unlike the other getters this returns an action label rather than a field name, but
	        // it uses the same language switch and throws the same way.
	        return
		        language switch
		        {
					Enum.Languages.daDK => "Kopier til udklipsholderen",
					Enum.Languages.enGB => "Copy to clipboard",
					Enum.Languages.svSE => "Kopiera till Urklipp",
					Enum.Languages.fiFI => "Kopioi leikepöydälle",
					Enum.Languages.nbNO => "Kopier til utklippstavlen",
					Enum.Languages.plPL => "Kopiuj do schowka",
					Enum.Languages.nlNL => "Kopieer naar klembord",
					_ => throw new ArgumentOutOfRangeException()
		        };
        }
    }
}
