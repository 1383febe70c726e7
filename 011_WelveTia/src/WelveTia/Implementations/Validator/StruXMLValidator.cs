/*
 * Gathers the parts of an imported StruXML model that the program does not support and reports
 * them in a single message box. IsFileValid starts from an optional caller message and adds an
 * entry when the database holds surface supports. It shows the collected lines under a "not
 * supported" heading. It returns true whether or not anything was reported, so callers are only
 * informed.
 */
using Common.Language.Default;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.File.IO;
using Domain.Language.ImportStruXML;
using Domain.Validation;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;

namespace WelveTia.Implementations.Validator
{
    public class StruXMLValidator : IStruXMLValidator
    {
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Rebuilt on each IsFileValid call so entries from an earlier call do not carry over.
        /// </summary>
        private StringBuilder errors;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage= new ImportStruXMLLanguage();

        public StruXMLValidator(IDatabaseStruXML databaseStruXML)
        {
            this.databaseStruXML = databaseStruXML;
        }
        public bool IsFileValid(string errorMessage)
        {
            errors = new StringBuilder();
            // Null, empty or whitespace-only messages are not listed.
            if (string.IsNullOrWhiteSpace(errorMessage) == false)
            {
                errors.AppendLine(errorMessage);
            }

            if (databaseStruXML.GetSurfaceSupports().Any())
            {
                errors.AppendLine("Surface supports");
            }


            // The dialog appears only when at least one entry was collected.
            if (errors.Length > 0)
            {
                var messageBoxViewModel = new MessageBoxDialogViewModel()
                {
                    Title = importStruXMLLanguage.Error,
                    CancelText = defaultLanguage.Ok.UppercaseFirst(),
                };

                messageBoxViewModel
                    .MessageStringBuilder.AppendLine(importStruXMLLanguage.NotSupported + ":")
                    .Append(errors);

                IoC.UI.ShowMessageThreadSafe(messageBoxViewModel);
            }
            return true;
        }
    }
}
