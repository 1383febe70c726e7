/*
 * Pairs the line supports produced by one export with the group cache that was filled while those
 * supports were created.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Support;

namespace PREFAB.StruXML.Supports
{
    public class LineSupportExportResult
    {
        public LineSupportExportResult(List<ILineSupport> lineSupports, PredefinedLineSupportGroupCache groupCache)
        {
            LineSupports = lineSupports;
            GroupCache = groupCache;
        }

        public List<ILineSupport> LineSupports { get; }
        public PredefinedLineSupportGroupCache GroupCache { get; }
    }
}
