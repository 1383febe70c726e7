/*
 * Nested fluent builder that collects keywords for a parent builder. Add and AddRange chain on
 * this builder and keep duplicates, and Build returns the parent so the outer chain can continue.
 */
using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;


namespace Common.Builders.Common
{
    public sealed class KeyWordBuilder<TParentBuilder> : IKeyWordBuilder<TParentBuilder>
    {
        private readonly TParentBuilder builder;
        private readonly List<string> keyWords = new List<string>();

        public KeyWordBuilder(TParentBuilder builder)
        {
            this.builder = builder;
        }

        public TParentBuilder Build()
        {
            return builder;
        }

        public IKeyWordBuilder<TParentBuilder> Add(string toAdd)
        {
            keyWords.Add(toAdd);

            return this;
        }

        public IKeyWordBuilder<TParentBuilder> AddRange(IEnumerable<string> toAdd)
        {
            keyWords.AddRange(toAdd);

            return this;
        }

        /// <summary>
        /// Returns the live list, not a copy, so later Add calls show through to anyone holding it.
        /// </summary>
        internal IList<string> GetKeyWords()
        {
            return keyWords;
        }
    }
}
