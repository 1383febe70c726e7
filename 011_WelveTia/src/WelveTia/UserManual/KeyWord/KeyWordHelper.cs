/*
 * Collects keywords by running the selector on a KeyWordsLanguage in the current culture and,
 * unless that is en-GB, again under en-GB. Current-language words come first, and a word present
 * in both cultures appears twice.
 */
using Domain.Language.KeyWords;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WelveTia.UserManual.KeyWord {
    public static class KeyWordHelper {
        public static IList<string> GetKeyWords(Func<KeyWordsLanguage, IList<string>> keyWordsLanguage) {
            var keyWords = new List<string>();
            var _oldCulture = KeyWordsLanguage.Culture;

            keyWords.AddRange(keyWordsLanguage.Invoke(new KeyWordsLanguage()));

            if (_oldCulture.Name != "en-GB") {
                // The static Culture is switched for the second instance and restored afterwards,
                // so later lookups use the previous culture again.
                KeyWordsLanguage.Culture = new CultureInfo("en-GB");
                var newKeyWordsLanguage = new KeyWordsLanguage();

                keyWords.AddRange(keyWordsLanguage.Invoke(newKeyWordsLanguage));

                KeyWordsLanguage.Culture = _oldCulture;
            }

            return keyWords;
        }
    }
}
