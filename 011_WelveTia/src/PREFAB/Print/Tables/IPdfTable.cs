using FluentPDF.Enum;
using FluentPDF.Table;
using iText.Layout.Element;

namespace PREFAB.Print.Tables
{
  /// <summary>
  /// A PDF table bound to one context type; columns, header, rows and footer each style their part
  /// of the table.
  /// </summary>
  public interface IPdfTable<TContext>
  {
    TContext Context { get; }

    /// <summary>
    ///   Set the data of the table
    /// </summary>
    /// <remarks>
    ///   It can always be changed by the SetData method.
    /// </remarks>
    /// <param name="data">Data to create the table with</param>
    IPdfTable<TContext> SetData(TContext data);

    /// <remarks>
    ///   The columns are used to style the article cell (Example, background color, height width etc.)
    /// </remarks>
    ITableBuilder Columns();

    /// <remarks>
    ///   The header's are created and get a styling.
    /// </remarks>
    ITableBuilder Header();

    /// <remarks>
    ///   The row's are created, and get a styling.
    /// </remarks>
    ITableBuilder Rows();

    ITableBuilder Footer();

    /// <summary>
    /// Returns the table so alignment can be chained before building.
    /// </summary>
    IPdfTable<TContext> SetAlignment(HorizontalAlignment alignment);
    
    /// <summary>
    /// Builds the table for the given data, which replaces the data set before.
    /// </summary>
    IBlockElement Build(TContext data);

    /// <summary>
    /// Builds and places the table at the current position of the document.
    /// </summary>
    void AddToDocumentHere(TContext data);
  }
}
