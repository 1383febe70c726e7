/*
 * Holds one LaTeX formula string as an IXamlViewModel tree item, exposed through a
 * change-notifying FunctionString property for binding.
 */
using System;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;

namespace PREFAB.UserManual.ViewModels.XamlViewModels
{
    public class XamlLatexFunctionViewModel : BaseViewModel, IXamlViewModel
    {
        private string functionString;

        public string FunctionString
        {
            get => functionString;
            set
            {
                // Ordinal, case-sensitive comparison: setting "x \\le b" twice raises one
                // notification, but any change in case or spacing counts as a new value.
                if (string.Equals(functionString, value, StringComparison.Ordinal)) return;
                functionString = value;
                OnPropertyChanged(nameof(FunctionString));
            }
        }

        public XamlLatexFunctionViewModel(string functionString)
        {
            FunctionString = functionString;
        }

        public void Break()
        {
            throw new NotImplementedException();
        }

        public void ToPdf()
        {
            throw new NotImplementedException();
        }
    }


}
