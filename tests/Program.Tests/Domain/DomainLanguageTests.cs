using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Domain.Language;
using Domain.Language.Printing;
using Xunit;

namespace Program.Tests.Domain
{
    /// <summary>
    /// The language setting calls DomainLanguage.ChangeCulture (as SetLanguage does), which sets
    /// the culture of every text group and then refreshes the WPF providers. WPF does not load
    /// here, so the refresh fails after the cultures are set.
    /// </summary>
    // The text classes' culture is static: tests that set it run one after another.
    [Collection("Text culture")]
    public class DomainLanguageTests
    {
        [Fact]
        public void ChangingTheCultureSwitchesEveryTextGroupAndTextsFallBackToEnglish()
        {
            var groups = typeof(DomainLanguage).Assembly.GetTypes()
                .Where(t => t.Namespace != null && t.Namespace.StartsWith("Domain.Language.") && t.GetProperty("Culture", BindingFlags.Public | BindingFlags.Static) != null)
                .Select(t => t.GetProperty("Culture", BindingFlags.Public | BindingFlags.Static))
                .ToList();
            var swedish = new CultureInfo("sv-SE");
            try
            {
                Assert.ThrowsAny<FileNotFoundException>(() => new DomainLanguage().ChangeCulture(swedish));

                Assert.All(groups, culture => Assert.Equal(swedish, culture.GetValue(null)));
                Assert.Equal("Less than a minute left", new DomainLanguage().GetPrintingLanguageInstance().LessThanAMinute);
            }
            finally
            {
                groups.ForEach(culture => culture.SetValue(null, null));
            }
        }
    }
}
