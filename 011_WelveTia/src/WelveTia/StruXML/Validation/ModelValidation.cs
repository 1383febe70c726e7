/*
 * Combines model checks for import; here the only check is the bar and line support validation,
 * and the result turns false when it fails.
 */
using Common.Interfaces;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;

namespace WelveTia.StruXML.Validation {
    public class ModelValidation : IValidation {
        private readonly BarLineSupportValidation barLineSupportValidation;

        public ModelValidation(BarLineSupportValidation barLineSupportValidation) {
            this.barLineSupportValidation = barLineSupportValidation;
        }

        public bool IsValid() {
            var isValid = true;
            // Adds an empty line to the ImportFile dialog message before the check can append its
            // own text.
            IoC.UI.GetProgressDialogViewModel("ImportFile", 1000).MessageStringBuilder.AppendLine();

            if (!barLineSupportValidation.IsValid()) {
                isValid = false;
            }

            return isValid;
        }
    }
}
