/*
 * Sudoku builder with alignment, size and level steps, finished through IBuilder.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.File;
using System.Collections.Generic;

namespace FluentPDF.Sudoku
{
    public interface ISudokuBuilder : IVerticalAlignmentBuilder<ISudokuBuilder>, IFluentInterface, IHorizontalAlignmentBuilder<ISudokuBuilder>, 
        IWidthBuilder<ISudokuBuilder>, IHeightBuilder<ISudokuBuilder>,
        IBuilder<IPdfBuilder>
    {
        ISudokuBuilder Level(SudokuLevel level);
    }
    /// <summary>
    /// Plain struct whose array and list fields stay null until assigned.
    /// </summary>
    public struct SudokuCreateSettings
    {
        public int[,] PredefinedValues;
        public int[,] CorrectValues;
        public List<int> PossibleValuesList;
    }

    /// <summary>
    /// Levels carry explicit values that fall from Easy 40 to Insane 17; casting to int gives that
    /// number.
    /// </summary>
    public enum SudokuLevel
    {
        Easy = 40,
        Medium = 34,
        Hard = 28,
        Expert = 22,
        Insane = 17
    }
}
