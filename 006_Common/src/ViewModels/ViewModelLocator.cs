/*
 * Gives XAML a static Instance to bind to and resolves the application view model from the IoC
 * container on every access.
 */
using Common.InversionOfControl.Base;

namespace Common.ViewModels
{
    public sealed class ViewModelLocator
    {
        public static ViewModelLocator Instance { get; } = new ViewModelLocator();

        public static ApplicationViewModel ApplicationViewModel => IoC.Get<ApplicationViewModel>();
    }
}
