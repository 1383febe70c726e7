/*
 * Scores a list of strings against a keyword list, weighting earlier keywords more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Common;

namespace Common.ExtensionMethods.KeyWords {
    using Math = System.Math;
    public static class KeyWordExtensionMethods {
        /// <summary>
        /// The keyword at index i adds max − i on an exact match, where max is at least 20. With a
        /// five-string source and keywords a, b, c, of which only b and c are present, the score is
        /// 19 + 18 = 37.
        /// </summary>
        public static int GetCounter(
            this IKeyWords keyWords,
            IEnumerable<string> keyWordSource) {
            int counter = 0;
            List<string> stringSource = keyWordSource.ToList();

            int max = Math.Max(stringSource.Count, 20);
            foreach (string keyWord in keyWords.GetKeyWords()) {
                if (stringSource.Any(
                    x => x == keyWord)) {
                    counter += max;
                }
                
                max--;
            }

            return counter;
        }
    }
}
