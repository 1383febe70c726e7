using System.Globalization;
using System.Linq;
using System.Reflection;
using Domain.Language.Printing;
using Xunit;

namespace Program.Tests.Domain
{
    /// <summary>
    /// The text classes of Domain read their .resx through their ResourceManager. DomainLanguage
    /// itself switches them once the IoC of Common is in the build; until then the classes are
    /// read directly.
    /// </summary>
    // The text classes' culture is static: tests that set it run one after another.
    [Collection("Text culture")]
    public class TextClassTests
    {
        [Fact]
        public void EveryTextClassFindsAnEnglishTextForEachOfItsKeys()
        {
            var textClasses = typeof(PrintingLanguage).Assembly.GetTypes()
                .Where(t => t.Namespace != null && t.Namespace.StartsWith("Domain.Language.") && t.Name.EndsWith("Language"))
                .ToList();
            // The 47 groups DomainLanguage binds and switches.
            Assert.Equal(47, textClasses.Count);

            foreach (var type in textClasses)
            {
                var instance = System.Activator.CreateInstance(type);
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == typeof(string)))
                {
                    var text = (string)property.GetValue(instance);
                    Assert.False(string.IsNullOrEmpty(text), $"{type.FullName}.{property.Name} has no text");
                }
            }
        }

        [Fact]
        public void ACultureWithoutItsOwnTextsFallsBackToEnglish()
        {
            var language = new PrintingLanguage();
            try
            {
                PrintingLanguage.Culture = new CultureInfo("en-GB");
                Assert.Equal("Less than a minute left", language.LessThanAMinute);

                PrintingLanguage.Culture = new CultureInfo("sv-SE");
                Assert.Equal("Less than a minute left", language.LessThanAMinute);
            }
            finally
            {
                PrintingLanguage.Culture = null;
            }
        }
    }
}
