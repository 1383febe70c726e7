/*
 * Fluent reaction export. The Add methods, which take support and load combination Guids, and
 * Clear return the converter for chaining. SaveSelection and AllReactions return void and so end a
 * chain.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.StruXML.Builders
{
    public interface IStruXMLReactionConverter
    {
        IStruXMLReactionConverter AddLineSupports(IEnumerable<Guid> lineSupportGuids);
        IStruXMLReactionConverter AddPointSupports(IEnumerable<Guid> pointSupportGuids);
        IStruXMLReactionConverter AddLoadCombinations(IEnumerable<Guid> loadCombinationGuids);
        IStruXMLReactionConverter Clear();
        void SaveSelection();
        void AllReactions();
    }
}
