/*
 * Groups plastic edges for merging. Edges with no loaded anchorage are gathered into groups of
 * continuous segments that share the same connections. Each edge touching a loaded anchorage is
 * kept in a group of its own. GetMerge drives the loop, and GetOnLine consumes the shared
 * validLines and validLineSegments lists as it builds each group, so GetMerge leaves its loop only
 * once those segments are used up.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using PREFAB.PlasticOptimization.Elements;

namespace WelveTia.PlasticOptimization.Utilization.Variables.Edge
{
    public class PlasticLineMerger
    {
        /// <summary>
        /// Segments of the edges still waiting for a group; GetMerge fills it, and GetOnLine
        /// removes each segment it places, together with its edge from validLines.
        /// </summary>
        private List<LineSegment3D> validLineSegments;
        private List<PlasticEdge> validLines;

        public List<List<PlasticEdge>> GetMerge(List<PlasticEdge> plasticLines)
        {
            // Only edges with no loaded anchorage take part in merging; an edge with no anchorages
            // at all passes this filter, since All is true on an empty sequence.
            validLines = LinesWithOutTruss(plasticLines);
            var listOfLines = new List<List<PlasticEdge>>();
            
            validLineSegments = validLines.Select(x => x.Get3DLineSegment()).ToList();

            while (validLineSegments.Any())
            {
                // Each pass seeds a group with the first remaining segment; the loop advances only
                // through GetOnLine removing segments from the list.
                var newValidLines = GetOnLine(validLineSegments[0]);
                listOfLines.Add(newValidLines);
            }

            // This filter is the exact complement of LinesWithOutTruss, so each input edge takes
            // exactly one of the two paths.
            foreach (var plasticEdge in LinesWithTrusses(plasticLines))
            {
                listOfLines.Add(new List<PlasticEdge>{plasticEdge});
            }

            return listOfLines;
        }

        private List<PlasticEdge> GetOnLine(LineSegment3D lineSegment)
        {
            var sameLines = new List<PlasticEdge>();
            // The edge matching the seed within default tolerance becomes the reference; its
            // connections decide which continuous edges join the group.
            var findLine = validLines.First(x => x.Get3DLineSegment().EqualLineSegments(lineSegment).ToleranceDefault());

            foreach (var continuouslyLineSegment in lineSegment.GetContinuously(validLineSegments).ToleranceDefault())
            {
                if (!validLines.Any())
                {
                    return sameLines;
                }

                var continuouslyLine = validLines.First(x => x.Get3DLineSegment().EqualLineSegments(continuouslyLineSegment).ToleranceDefault());

                // traz só linhas que compartilham apoios - evita que elementos como caixa d'água traga as linhas de F
                if (findLine.EqualConnections(continuouslyLine))
                {
                    sameLines.Add(continuouslyLine);
                    validLines.Remove(continuouslyLine);
                    validLineSegments.Remove(continuouslyLineSegment);
                }
            }

            return sameLines;
        }

        private static List<PlasticEdge> LinesWithOutTruss(IEnumerable<PlasticEdge> lines)
        {
            var linesWithOutTruss = new List<PlasticEdge>();

            foreach (var line in lines)
            {
                if (line.GetConnectedAnchorages().All(connectedTruss => !connectedTruss.TrussResultant.AnyLoad()))
                {
                    linesWithOutTruss.Add(line);
                }
            }
            return linesWithOutTruss;
        }

        private static List<PlasticEdge> LinesWithTrusses(IEnumerable<PlasticEdge> lines)
        {
            var linesWithTrusses = new List<PlasticEdge>();

            foreach (var line in lines)
            {
                if (line.GetConnectedAnchorages().Any(connectedTruss => connectedTruss.TrussResultant.AnyLoad()))
                {
                    linesWithTrusses.Add(line);
                }
            }

            return linesWithTrusses;
        }
    }
}
