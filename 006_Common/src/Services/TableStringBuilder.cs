/*
 * Renders a list of items as a fixed-width text table. Each column pairs a header name with a
 * function that turns an item into its cell text. CreateString first measures each column as the
 * longest of its header and all its cell strings. It then writes a header row split by '|', a
 * dashed rule joined by '+', and one row per item. Every cell is left-aligned and padded to its
 * column width. Columns keep the order in which they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common.Services
{
    public sealed class TableStringBuilder<T>
    {
        /// <summary>
        /// These lists run in parallel: index i in columnNames and in stringFunctions describes the
        /// same column, and AddColumn keeps them in step.
        /// </summary>
        private readonly List<string> columnNames;
        private readonly List<Func<T, string>> stringFunctions;

        public TableStringBuilder()
        {
            this.columnNames = new List<string>();
            this.stringFunctions = new List<Func<T, string>>();
        }

        public void AddColumn(string columnName, Func<T, string> fieldFunction)
        {
            columnNames.Add(columnName);
            stringFunctions.Add(fieldFunction);
        }

        /// <summary>
        /// Prepends c until s reaches the given length; a longer s comes back unchanged. Called
        /// with an empty string, it builds a rule of that many dashes.
        /// </summary>
        static string PadLeft(string s, char c, int length)
        {
            while (s.Length < length)
                s = c + s;
            return s;
        }

        private int ComputeMaxWidth(int column, IEnumerable<T> elements)
        {
            int defaultWidth = this.columnNames[column].Length;
            var extractFunction = stringFunctions[column];
            // The header length is added to the sequence, so Max never sees an empty sequence, and
            // an empty list gives the header width. Example: header "Id" with cells "7" and "123"
            // gives width 3.
            return elements.Select(element => extractFunction(element)).Select(s => s.Length).Concat(new[] { defaultWidth }).Max();
        }

        private List<int> ComputeColumnWidths(IReadOnlyCollection<T> elements)
        {
            var widths = new List<int>();
            for (int i = 0; i < columnNames.Count(); i++)
            {
                var maxWidth = ComputeMaxWidth(i, elements);
                widths.Add(maxWidth);
            }
            return widths;
        }

        public string CreateString(List<T> elements)
        {
            var columnWidths = ComputeColumnWidths(elements);
            var stringBuilder = new StringBuilder();

            for (int i = 0; i < columnNames.Count(); ++i)
            {
                if (i > 0) stringBuilder.Append("|");
                // Builds a format such as {0,-5}, where the negative alignment left-aligns the
                // value and pads it to width 5.
                var text = "{0," + string.Format("-{0}", columnWidths[i]) + "}";
                stringBuilder.AppendFormat(text, columnNames[i]);
            }

            stringBuilder.Append(Environment.NewLine);

            for (int i = 0; i < columnNames.Count(); ++i)
            {
                if (i > 0) stringBuilder.Append("+");
                stringBuilder.Append(PadLeft("", '-', columnWidths[i]));
            }

            stringBuilder.Append(Environment.NewLine);

            foreach (var element in elements)
            {
                for (int i = 0; i < columnNames.Count(); ++i)
                {
                    if (i > 0) stringBuilder.Append("|");
                    // The cell function is called again here, so each one runs twice per item:
                    // once while measuring and once while writing.
                    var value = stringFunctions[i](element);
                    var text = "{0," + string.Format("-{0}", columnWidths[i]) + "}";
                    stringBuilder.AppendFormat(text, value);
                }

                stringBuilder.Append(Environment.NewLine);
            }

            return stringBuilder.ToString();
        }
    }
}
