namespace Common.ViewModels.Language
{
    /// <summary>
    /// View model for the language selector
    /// </summary>
    public sealed class LanguageViewModel
    {
        /// <summary>
        /// The Language
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// The Language tag
        /// </summary>
        public string LanguageTag { get; set; }
    }
}
