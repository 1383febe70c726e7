/*
 * Switches the active culture of both the domain and the common language resources to the tag of
 * the chosen language.
 */
using System.Globalization;
using System.Threading.Tasks;
using Common.InversionOfControl;
using Common.Language;
using Common.ViewModels.Language;
using Domain.Language;

namespace WelveTia.Implementations.Common.InversionOfControl
{
    public class SetLanguage : ISetLanguage
    {
        private readonly DomainLanguage domainLanguage = new DomainLanguage();
        private readonly CommonLanguage defaultCultureResources = new CommonLanguage();

        public async Task ChangeLanguageAsync(LanguageViewModel language)
        {
            // new CultureInfo throws CultureNotFoundException for an unknown tag, and it does so
            // before either resource is changed.
            domainLanguage.ChangeCulture(new CultureInfo(language.LanguageTag));
            defaultCultureResources.ChangeCulture(new CultureInfo(language.LanguageTag));
            await Task.Delay(1);
        }
    }
}
