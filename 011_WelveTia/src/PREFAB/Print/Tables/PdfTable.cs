/*
 * Base class that builds a table from a context in a fixed order. CreateTable stores the context
 * and asks AnyContent. If there is content, it runs ContextBeforeTable, then Columns, which must
 * return the builder used for everything after. It then applies the optional alignment, adds the
 * top line, Header, the mid line, Rows and Footer. Build returns the finished element, or null
 * when there is no content. AddToDocumentHere places the table and then runs ContextAfterTable.
 * AnyContent is called twice per build, so it must give the same answer on repeated calls.
 */
using Domain.DataTransferObject.Enums;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Table;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Table.Layer;
using iText.Layout.Element;

namespace PREFAB.Print.Tables
{
    /// <summary>
    /// The <see cref="TContext"/> should only contain a reference to the data that is needed to build the table. 
    /// Not restricted to only having one object, can also be a tuple
    /// </summary>
    /// <typeparam name="TContext"></typeparam>
    public abstract class PdfTable<TContext> : IPdfTable<TContext>
    {
        //Context can be accessed in columns/headers/rows
        public TContext Context { get; protected set; }

        /// <summary>
        /// Set from the value returned by Columns(); Header, Rows and Footer all add to this
        /// builder.
        /// </summary>
        protected ITableBuilder Table;

        /// <summary>
        /// Applied to the table only when it is not NotSpecified.
        /// </summary>
        private HorizontalAlignment tableAlignment;


        public abstract bool AnyContent();

        public abstract ITableBuilder Columns();

        public abstract ITableBuilder Header();

        public abstract ITableBuilder Rows();

        /// <summary>
        /// The default footer only closes the table with a bottom line; override it to add footer
        /// rows.
        /// </summary>
        public virtual ITableBuilder Footer()
        {
            return Table.BeginFooter().AddBottomLine();
        }


        public virtual void ContextBeforeTable()
        {
        }

        public virtual void ContextAfterTable()
        {
        }


        public virtual IPdfTable<TContext> SetData(TContext data)
        {
            Context = data;
            return this;
        }

        public IPdfTable<TContext> SetAlignment(HorizontalAlignment alignment)
        {
            tableAlignment = alignment;
            return this;
        }


        /// <summary>
        /// Returns null when AnyContent is false, so callers must handle a missing element;
        /// ContextAfterTable is not called on this path.
        /// </summary>
        public IBlockElement Build(TContext data)
        {
            CreateTable(data);

            if (AnyContent() == false)
            {
                return null;
            }
            
            return Table.Build();
        }

        public void AddToDocumentHere(TContext data)
        {
            CreateTable(data);

            if (AnyContent() == false)
            {
                return;
            }
            
            Table.AddToDocumentHere();
            // Runs only after the table has actually been placed in the document.
            ContextAfterTable();
        }


        private void CreateTable(TContext data)
        {
            SetData(data);

            if (AnyContent() == false)
            {
                return;
            }
            
            ContextBeforeTable();
            
            Table = Columns();

            if (tableAlignment != HorizontalAlignment.NotSpecified)
            {
                Table.HorizontalAlignment(tableAlignment);
            }
            
            Table.AddTopLine();
            Header();
            Table.AddMidLine();

            // The header is marked complete only when the table allows page breaks.
            if (Table.NoPageBreak == false)
            {
                Table.HeaderComplete();
            }
            
            Rows();
            Footer();
        }
    }
}
