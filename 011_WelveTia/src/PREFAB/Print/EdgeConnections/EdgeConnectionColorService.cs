/*
 * Gives each edge connection entry its own color from the color scheme and records the color by
 * the connection's Guid, so GetColor can look it up later. Call AssignColorToEdgeConnectionType
 * before GetColor; until then, or for an unknown Guid, GetColor returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.ColorScheme;

using PREFAB.Print.Tables.EdgeConnections;

namespace PREFAB.Print.EdgeConnections
{
    public class EdgeConnectionColorService
    {
        private ColorScheme colorScheme = new ColorScheme();
        private Dictionary<Guid, string> edgeConnectionColors = new Dictionary<Guid, string>();

        public IEnumerable<EdgeConnectionTableInformation> AssignColorToEdgeConnectionType(
            IEnumerable<EdgeConnectionTableInformation> edgeConnectionTableInfos)
        {
            // The input is counted once to size the palette and then enumerated again in the loop,
            // so the colors pair with entries in enumeration order.
            var colors = colorScheme.GenerateColors(edgeConnectionTableInfos.Count()).GetEnumerator();

            // Clearing drops colors from a previous call; if a Guid appears twice in the input,
            // Dictionary.Add throws on the second one.
            edgeConnectionColors.Clear();
            foreach (var edgeConnectionType in edgeConnectionTableInfos)
            {
                colors.MoveNext();
                edgeConnectionColors.Add(edgeConnectionType.EdgeConnection.Guid, colors.Current);
                edgeConnectionType.Color = colors.Current;
            }

            return edgeConnectionTableInfos;
        }

        public String GetColor(Guid edgeConnectionGuid)
        {
            if (edgeConnectionColors.Count == 0)
            {
                return "";
            }

            if (!edgeConnectionColors.TryGetValue(edgeConnectionGuid, out var edgeConnectionColor))
            {
                return "";
            }

            return edgeConnectionColor;
        }
    }
}
