/*
 * Reports how many header rows the table has by reading the iText table's header on each call,
 * returning 0 when there is none.
 */
namespace FluentPDF.Table
{
    internal class TableHeader
    {
        private readonly TableBuilder tableBuilder;

        public bool IsComplete { get; set; }

        internal TableHeader(TableBuilder tableBuilder)
        {
            this.tableBuilder = tableBuilder;
        }

        public int GetNumberOfRows()
        {
            if (GetHeader() != null)
            {
               return GetHeader().GetNumberOfRows();
            }
            else
            {
                return 0;
            }
        }

        private iText.Layout.Element.Table GetHeader()
        {
            return tableBuilder.Table.GetHeader();
        }
    }
}
