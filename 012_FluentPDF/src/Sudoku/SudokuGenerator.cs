/*
 * Generates 9x9 Sudoku grids by randomized backtracking and derives puzzles from them.
 * GeneratePuzzle returns a completely filled valid grid. CreateSolvablePuzzle blanks cells on a
 * copy of that grid as long as a solution count confirms the result still has exactly one
 * solution. CreateSolution returns only the values of the blanked cells. A single static Random
 * sets both the digit order while filling and the order in which cells are tried for removal.
 */
using System;
using System.Linq;

namespace FluentPDF.Sudoku;

public class SudokuGenerator
{
    private const int ColumnNumber = 9;
    /// <summary>
    /// Static, so every instance draws from the same random sequence.
    /// </summary>
    private static readonly Random rand = new Random();
    /// <summary>
    /// Its integer value is used as the number of filled cells at which removal stops.
    /// </summary>
    private SudokuLevel level = SudokuLevel.Medium;

    public SudokuLevel Level
    {
        get => level;
        set => level = value;
    }

    public int[,] GeneratePuzzle()
    {
        var grid = new int[ColumnNumber, ColumnNumber];
        FillGrid(grid);
        return grid;
    }

    public int[,] CreateSolvablePuzzle(int[,] grid)
    {
        // Cloning an int array copies the values, so the caller's full grid is left untouched.
        var puzzle = (int[,])grid.Clone();
        RemoveNumbers(puzzle, (int)level);
        return puzzle;
    }

    public int[,] CreateSolution(int[,] grid, int[,] solvablePuzzle)
    {
        if (grid.GetLength(0) != solvablePuzzle.GetLength(0) ||
            grid.GetLength(1) != solvablePuzzle.GetLength(1))
        {
            return null;
        }

        // The result is the complement of the puzzle. A cell blank in the puzzle gets the grid's
        // digit (blank with grid 7 gives 7), and a given cell (say 5) becomes 0.
        var solution = new int[ColumnNumber, ColumnNumber];

        for (var i = 0; i < solvablePuzzle.GetLength(0); i++)
        {
            for (var j = 0; j < solvablePuzzle.GetLength(1); j++)
            {
                if (solvablePuzzle[i, j] == 0) // Empty cell in the puzzle
                {
                    solution[i, j] = grid[i, j]; // Assign from the solved grid
                }
                else
                {
                    solution[i, j] = 0; // Leave it empty
                }
            }
        }

        return solution;
    }

    /// <summary>
    /// Walks the cells in row-major order and tries digits 1 to 9 in shuffled order at each one. It
    /// returns true once the row index reaches 9. When no digit fits, it resets the cell to 0 and
    /// returns false, so the previous cell moves on to its next digit.
    /// </summary>
    private bool FillGrid(int[,] grid, int row = 0, int col = 0)
    {
        if (row == ColumnNumber)
        {
            return true; // Fully solved
        }

        if (col == ColumnNumber)
        {
            return FillGrid(grid, row + 1, 0); // Move to next row
        }

        // Ordering by random keys shuffles the nine digits, which makes each filled grid
        // different.
        var numbers = Enumerable.Range(1, ColumnNumber).OrderBy(_ => rand.Next()).ToList();

        foreach (var num in numbers)
        {
            if (IsSafe(grid, row, col, num))
            {
                grid[row, col] = num;
                if (FillGrid(grid, row, col + 1)) return true;
                grid[row, col] = 0; // Backtrack
            }
        }

        return false;
    }

    private void RemoveNumbers(int[,] grid, int clues)
    {
        // Cells are tried once each in random order. A position maps to a cell as row pos/9 and
        // column pos%9, so 40 is the centre cell (4,4).
        var positions = Enumerable.Range(0, 81).OrderBy(_ => rand.Next()).ToList();

        foreach (var pos in positions)
        {
            var row = pos / ColumnNumber;
            var col = pos % ColumnNumber;
            var temp = grid[row, col];
            // The blanked grid is tested on a clone so the search cannot change the working grid.
            // If the position list runs out first, more filled cells than the level value can
            // remain.
            grid[row, col] = 0;

            // Check if puzzle still has unique solution
            if (!HasUniqueSolution((int[,])grid.Clone()))
                grid[row, col] = temp; // Revert if not unique

            // Stop after enough clues removed
            if (grid.Cast<int>().Count(x => x != 0) <= clues) break;
        }
    }

    /// <summary>
    /// A limit of 2 lets the search stop as soon as a second solution turns up; only a count of
    /// exactly 1 counts as unique.
    /// </summary>
    private bool HasUniqueSolution(int[,] grid)
    {
        var solutions = 0;
        Solve(grid, ref solutions, 2); // We only need to know if more than one

        return solutions == 1;
    }

    /// <summary>
    /// Counts complete fillings into count, which is shared by reference across the whole
    /// recursion. Filled cells are skipped, and each digit tried is undone after the recursive
    /// call. The limit is checked only after a digit has been tried, so one branch may briefly take
    /// count past it.
    /// </summary>
    private void Solve(int[,] grid, ref int count, int limit, int row = 0, int col = 0)
    {
        if (row == ColumnNumber)
        {
            count++;

            return;
        }

        if (col == ColumnNumber)
        {
            // Moves to the start of the next row, because the column parameter defaults to 0.
            Solve(grid, ref count, limit, row + 1);

            return;
        }

        if (grid[row, col] != 0)
        {
            Solve(grid, ref count, limit, row, col + 1);

            return;
        }

        for (var num = 1; num <= ColumnNumber; num++)
            if (IsSafe(grid, row, col, num))
            {
                grid[row, col] = num;
                Solve(grid, ref count, limit, row, col + 1);
                grid[row, col] = 0;
                // Stops trying further digits once enough solutions are known.
                if (count >= limit) return;
            }
    }

    // Check if num can be placed in grid[row, col]
    private bool IsSafe(int[,] grid, int row, int col, int num)
    {
        // Row & Column check
        for (var i = 0; i < ColumnNumber; i++)
            if (grid[row, i] == num || grid[i, col] == num)
                return false;

        // 3x3 Box check
        var boxRow = row - row % 3;
        // Rounding down to a multiple of 3 finds the top-left cell of the box. For row 5 and
        // column 7 that gives (3,6), so the box covers rows 3 to 5 and columns 6 to 8.
        var boxCol = col - col % 3;

        for (var i = 0; i < 3; i++)
        for (var j = 0; j < 3; j++)
            if (grid[boxRow + i, boxCol + j] == num)
                return false;

        return true;
    }
}
