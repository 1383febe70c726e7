/*
 * Offers each Sudoku level as a combo box choice keyed by a Guid, starts on Medium and, on
 * confirmation, maps the chosen Guid back to its level and writes that puzzle as a PDF using the
 * open-after-print settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.InversionOfControl.Base;
using Common.Sudoku;
using Common.ViewModels.Base;
using FluentPDF.Settings;
using FluentPDF.Sudoku;

namespace Common.ViewModels.Dialogs.ComboBox
{
    /// <summary>
    /// Lets the user pick a difficulty and writes one Sudoku sheet of that level as a PDF.
    /// </summary>
    public class SudokuComboBoxDialogViewModel : ComboBoxDialogViewModel
    {
        /// <summary>
        /// Fresh Guids each time a dialog is built, since the combo box items are keyed by Guid
        /// rather than by enum value.
        /// </summary>
        private readonly Dictionary<Guid, SudokuLevel> levels = System.Enum.GetValues(typeof(SudokuLevel)).Cast<SudokuLevel>()
            .ToDictionary(level => Guid.NewGuid(), level => level);

        public SudokuComboBoxDialogViewModel()
        {
            Title = "Sudoku";
            VerifyText = "PDF";
            Items = levels.Select(level => new ComboBoxViewModel(level.Key, level.Value.ToString())).ToList();
            // Medium is preselected, so confirming at once gives a Medium sheet.
            SelectedValue = levels.First(level => level.Value == SudokuLevel.Medium).Key;
        }

        public override ICommand VerifyCommand => new RelayCommand(CreateSudoku);

        private void CreateSudoku()
        {
            // Verify runs before the PDF is written; SelectedValue then holds one of the keys of
            // levels.
            Verify();
            new SudokuCreator(IoC.Get<IOpenAfterPrintSettings>()).CreatePdf(levels[SelectedValue]);
        }
    }
}
