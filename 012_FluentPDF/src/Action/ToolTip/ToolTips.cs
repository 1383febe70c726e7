/*
 * Static per-page store for deferred work. While a page is drawn, tables and actions are
 * registered here; CreateActions later builds table lines, runs the actions in two passes and
 * drops the per-page canvas. The caller must set Page, PageSize and PageNumber before the canvas
 * is needed, and Reset clears everything between runs. All state is static, so every caller in the
 * process shares it.
 */
using FluentPDF.Common;
using FluentPDF.Table;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Action.ToolTip
{
    public sealed class ToolTips
    {
        private static List<Action<int>> actions = new List<Action<int>>();
        public static int PageNumber;
        public static PdfPage Page;
        private static PdfCanvas pdfCanvas;
        public static PdfPoint PageSize;
        private static List<TableBuilder> tableBuilders = new List<TableBuilder>();

        /// <summary>
        /// Creates one canvas on Page on first use and reuses it until CreateActions or Reset drops
        /// it.
        /// </summary>
        internal static PdfCanvas GetPdfCanvas()
        {
            if (pdfCanvas == null)
            {
                pdfCanvas = new PdfCanvas(Page);
            }
            return pdfCanvas;
        }

        internal static void AddAction<T>(Action<T> action)
        {
            actions.Add(action.Cast(0));
        }

        internal static void AddTable(TableBuilder table)
        {
            tableBuilders.Add(table);
        }

        internal static void CreateActions()
        {
            // With no output stream on the content stream, pending actions and tables are
            // discarded and nothing is drawn.
            if (GetPdfCanvas().GetContentStream().GetOutputStream() == null)
            {
                pdfCanvas = null;
                actions.Clear();
                tableBuilders.Clear();
                return;
            }
            //Tables
            for (int i = 0; i < tableBuilders.Count; i++)
            {
                TableBuilder tableBuilder = tableBuilders[i];
                tableBuilder.RowSpanInformation.AddCellWithRowSpan();
                foreach (FluentPDF.Table.HorizontalLine.ITableLine tableLine in tableBuilder.TableLines)
                {
                    tableLine.Build();
                }
                // Tables whose current page is before PageNumber are dropped after this build,
                // while the others stay registered for the next call. The index steps back so the
                // following table is not skipped.
                if (tableBuilder.TablePageCurrent < PageNumber)
                {
                    tableBuilders.RemoveAt(i);
                    i--;
                }
            }
            // Every action creates its result first, and only then does each result run its own
            // Create, so no second step starts before all first steps are done. Null results are
            // skipped.
            List<CloseToolTipLayerAction> createdActions = new List<CloseToolTipLayerAction>();
            for (int i = 0; i < actions.Count; i++)
            {
                CloseToolTipLayerAction action = actions[i].Create();
                if (action != null)
                {
                    createdActions.Add(action);
                }
            }
            foreach (CloseToolTipLayerAction action in createdActions)
            {
                action.Create();
            }
            pdfCanvas = null;
            // Tables stay registered here, unlike in Reset.
            actions = new List<Action<int>>();
        }

        public static void Reset()
        {
            pdfCanvas?.Release();
            pdfCanvas = null;
            actions = new List<Action<int>>();
            tableBuilders = new List<TableBuilder>();
            ToolTips.Page = null;
            ToolTips.PageSize = null;
            ToolTips.PageNumber = 0;
        }
    }
}
