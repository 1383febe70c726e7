/*
 * Attached string property for a TextBlock. It rebuilds the block's inlines from the text, turning
 * each http or https address into a Hyperlink and keeping the rest as plain runs. Clicking a link
 * opens the address through the shell.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;


namespace Common.AttachedProperties
{
    public static class HyperlinkTextBehavior
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.RegisterAttached("Text", typeof(string), typeof(HyperlinkTextBehavior),
                new PropertyMetadata(null, OnTextChanged));

        public static string GetText(DependencyObject obj)
        {
            return (string)obj.GetValue(TextProperty);
        }

        public static void SetText(DependencyObject obj, string value)
        {
            obj.SetValue(TextProperty, value);
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBlock textBlock)
                return;

            // The inlines are cleared before the empty check, so null or empty text leaves the
            // block blank rather than showing the old content.
            textBlock.Inlines.Clear();

            string text = e.NewValue as string;

            if (string.IsNullOrEmpty(text))
                return;

            const string urlPattern = @"(https?://[^\s]+)";
            Regex regex = new Regex(urlPattern, RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(text);

            var lastIndex = 0;

            foreach (Match match in matches)
            {
                if (match.Index > lastIndex)
                {
                    textBlock.Inlines.Add(new Run(text.Substring(lastIndex, match.Index - lastIndex)));
                }

                Hyperlink hyperlink = new Hyperlink(new Run(match.Value)) { NavigateUri = new Uri(match.Value) };
                hyperlink.RequestNavigate += OnRequestNavigate;
                textBlock.Inlines.Add(hyperlink);

                lastIndex = match.Index + match.Length;
            }

            // Adds whatever follows the last link. With no matches, lastIndex stays 0 and the
            // whole text becomes one run.
            if (lastIndex < text.Length)
            {
                textBlock.Inlines.Add(new Run(text.Substring(lastIndex)));
            }
        }

        private static void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute hands the address to the system's default handler. Marking the event
            // handled ends navigation handling here.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }
    }
}
