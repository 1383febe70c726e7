/*
 * Supplies the fixed set of languages offered for selection. Each entry pairs a display name
 * written in its own language with the culture tag that SetLanguage passes to CultureInfo.
 */
using System.Collections.Generic;
using Common.InversionOfControl;
using Common.ViewModels.Language;

namespace WelveTia.Implementations.Common.InversionOfControl
{
    public class SupportedLanguages : ISupportedLanguages
    {
        public IEnumerable<LanguageViewModel> GetLanguages()
        {
            // A new list is built on every call, so a caller that changes it does not affect later
            // calls. The English entry uses the en-GB tag.
            return new List<LanguageViewModel>()
            {
                new LanguageViewModel(){Language = "Dansk", LanguageTag = "da-DK"},
                new LanguageViewModel(){Language = "English", LanguageTag = "en-GB"},
                new LanguageViewModel(){Language = "Svenska", LanguageTag = "sv-SE"},
                new LanguageViewModel(){Language = "Suomi", LanguageTag = "fi-FI"},
                new LanguageViewModel(){Language = "Norsk", LanguageTag = "nb-NO"},
                new LanguageViewModel(){Language = "Polski", LanguageTag = "pl-PL"},
                new LanguageViewModel(){Language = "Nederlands", LanguageTag = "nl-NL"},
            };
        }

        public bool MultipleAnnexes { get; }
    }
}
