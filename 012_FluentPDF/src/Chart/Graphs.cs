/*
 * Combines several graph builders into one chart. The bounding box spans the corners of all of
 * them, and ExcelArray exports their values as a string grid whose header row holds the first
 * builder's X values. Export works only when every builder has the same number of points at the
 * same X positions, within 1e-5. The first builder's graph type then picks the layout, and
 * PointValues also records the grid width that Columns reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Graph.Enum;
using FluentPDF.Common;

namespace FluentPDF.Chart
{
    public sealed class Graphs : IBoundingBox, IFluentInterface
    {
        /// <summary>
        /// Assigned only in PointValues, as the point count plus one; it stays 0 until such an
        /// export has run.
        /// </summary>
        private int columnCount;

        internal readonly IList<GraphBuilder> GraphBuilders = new List<GraphBuilder>();

        /// <summary>
        /// Takes the smallest X and the smallest Y separately over all builders, so the corner need
        /// not belong to any one graph; it needs at least one builder.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            var x = GraphBuilders.Select(x1 => x1.LeftLowerCorner().GetX()).Min();
            var y = GraphBuilders.Select(x1 => x1.LeftLowerCorner().GetY()).Min();
            return new PdfPoint(x, y);
        }

        public PdfPoint RightTopCorner()
        {
            var x = GraphBuilders.Select(x1 => x1.RightTopCorner().GetX()).Max();
            var y = GraphBuilders.Select(x1 => x1.RightTopCorner().GetY()).Max();
            return new PdfPoint(x, y);
        }

        /// <summary>
        /// Returns a 1x1 array with a null cell when the X values differ, or for function graphs.
        /// An empty builder list passes the X check and then throws at GraphBuilders[0], so at
        /// least one builder is required.
        /// </summary>
        public string[,] ExcelArray(string xAxisLabel)
        {
            if (!EqualXValues()) return new string[1, 1];
            switch (GraphBuilders[0].GraphType)
            {
                case GraphTypeEnum.FunctionGraph:
                    break;
                case GraphTypeEnum.PointGraph:
                    return PointValues(xAxisLabel);
                case GraphTypeEnum.MaxMinGraph:
                    return MaxMinGraph(xAxisLabel);
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return new string[1, 1];
        }

        public int Columns() => columnCount;

        /// <summary>
        /// Compares each builder only with the next one, first by point count and then by X value
        /// at each point. For example, 1.000001 and 1.000004 differ by 3e-6 and count as equal;
        /// zero or one builder gives true.
        /// </summary>
        private bool EqualXValues()
        {
            for (var i = 0; i < GraphBuilders.Count - 1; i++)
            {
                if (GraphBuilders[i].GraphPoints.Count != GraphBuilders[i + 1].GraphPoints.Count)
                {
                    return false;
                }

                for (var j = 0; j < GraphBuilders[i].GraphPoints.Count; j++)
                {
                    if (!(Math.Abs(GraphBuilders[i].GraphPoints[j].X - GraphBuilders[i + 1].GraphPoints[j].X) <
                          Math.Pow(10, -5)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gives each builder three rows after the header, in the order Max, Min and Abs max, at
        /// rows 3k+1 to 3k+3, so builder 1 fills rows 4 to 6. Each group's MaxPoints, MinPoints and
        /// AbsoluteMaxPoints must hold at least as many points as the first builder's GraphPoints.
        /// </summary>
        private string[,] MaxMinGraph(string xAxisLabel)
        {
            var decimals = GraphBuilders[0].PdfBuilder.Settings.Decimal;

            var newArray = new string[1 + GraphBuilders.Count * 3, GraphBuilders[0].GraphPoints.Count + 1];

            newArray[0, 0] = xAxisLabel;
            var length = GraphBuilders[0].GraphPoints.Count;
            for (var i = 0; i < length; i++)
            {
                newArray[0, i + 1] = decimals.ConvertValue(GraphBuilders[0].GraphPoints[i].X);
            }

            for (var grapBuilders = 0; grapBuilders < GraphBuilders.Count; grapBuilders++)
            {
                newArray[grapBuilders * 3 + 1, 0] = GraphBuilders[grapBuilders].Name.GetText() + " Max";
                newArray[grapBuilders * 3 + 2, 0] = GraphBuilders[grapBuilders].Name.GetText() + " Min";
                newArray[grapBuilders * 3 + 3, 0] = GraphBuilders[grapBuilders].Name.GetText() + " Abs max";
                foreach (var graphGroup in GraphBuilders[grapBuilders].GraphGroups)
                {
                    for (var graphPoint = 0; graphPoint < length; graphPoint++)
                    {
                        newArray[grapBuilders * 3 + 1, graphPoint + 1] =
                            decimals.ConvertValue(graphGroup.MaxPoints[graphPoint].Y);
                        newArray[grapBuilders * 3 + 2, graphPoint + 1] =
                            decimals.ConvertValue(graphGroup.MinPoints[graphPoint].Y);
                        newArray[grapBuilders * 3 + 3, graphPoint + 1] =
                            decimals.ConvertValue(graphGroup.AbsoluteMaxPoints[graphPoint].Y);
                    }
                }
            }

            return newArray;
        }

        /// <summary>
        /// Rows are series and columns are X positions. For example, two builders of three points
        /// give a 3x4 grid, with the label in [0,0], the X values across row 0, and each name in
        /// column 0 ahead of its Y values.
        /// </summary>
        private string[,] PointValues(string xAxisLabel)
        {
            var decimals = GraphBuilders[0].PdfBuilder.Settings.Decimal;
            var newArray = new string[1 + GraphBuilders.Count, GraphBuilders[0].GraphPoints.Count + 1];

            newArray[0, 0] = xAxisLabel;
            var length = GraphBuilders[0].GraphPoints.Count;
            for (var i = 0; i < length; i++)
            {
                newArray[0, i + 1] = decimals.ConvertValue(GraphBuilders[0].GraphPoints[i].X);
            }

            for (var grapButilder = 0; grapButilder < GraphBuilders.Count; grapButilder++)
            {
                newArray[grapButilder + 1, 0] = GraphBuilders[grapButilder].Name.GetText();

                for (var graphPoint = 0; graphPoint < length; graphPoint++)
                {
                    newArray[grapButilder + 1, graphPoint + 1] =
                        decimals.ConvertValue(GraphBuilders[grapButilder].GraphPoints[graphPoint].Y);
                }
            }

            columnCount = GraphBuilders[0].GraphPoints.Count + 1;
            return newArray;
        }

        /// <summary>
        /// Forwards the interface's GetType to the object's runtime type.
        /// </summary>
        Type IFluentInterface.GetType() => GetType();
    }
}
