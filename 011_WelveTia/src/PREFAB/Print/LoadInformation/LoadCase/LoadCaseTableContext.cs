/*
 * Holds the builder and the load cases to print; the combination table swaps Rows to one case per
 * row.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using FluentPDF.Table.Layer;

namespace PREFAB.Print.LoadInformation.LoadCase
{
    public class LoadCaseTableContext
    {
        public IColumnAddLayerBuilder TableBuilder { get; set; }
        public List<ILoadCombinationLoadCase> Rows { get; set; }
    }
}
