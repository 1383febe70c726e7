/*
 * Holds the table builder and the load combination Guids that LoadCombinationPdfTable turns into
 * rows.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Table.Layer;

namespace PREFAB.Print.LoadCombinationInformation
{
    public class LoadCombinationTableContext
    {
        public IColumnAddLayerBuilder TableBuilder { get; set; }
        public IEnumerable<Guid> Rows { get; set; }
    }
}
