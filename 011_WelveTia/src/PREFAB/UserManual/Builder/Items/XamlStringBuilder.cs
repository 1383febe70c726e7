/*
 * Builds one block of text piece by piece and adds it to the parent manual on Build. Every Append
 * and AppendLine call edits the same text object, and Build wraps that object in a view model at
 * the end of the parent's list. For example, Append("a").AppendLine("b").AppendLine() gives
 * "a\nb\n".
 */
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.Builders.SlideShow.Interfaces;
using Common.Builders.SlideShow.Text;
using Common.InversionOfControl.FluentAPI;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlStringBuilder : ISlideShowStringBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;
        private readonly SlideShowString slideShowString;

        /// <summary>
        /// Each time this is read it makes a new style builder over the string's current style
        /// object, and that builder returns to this text builder when it finishes.
        /// </summary>
        public ITextStyleBuilder<ISlideShowStringBuilder<IUserManualBuilder>> TextStyle => new TextStyleBuilder<ISlideShowStringBuilder<IUserManualBuilder>>(this, slideShowString.TextStyleObject);

        public XamlStringBuilder(UserManualBuilder userManualBuilder)
        {
            this.userManualBuilder = userManualBuilder;
            slideShowString = new SlideShowString();
        }

        /// <summary>
        /// Only the text built so far goes in, and each extra call to Build adds the same text
        /// object again.
        /// </summary>
        public IUserManualBuilder Build()
        {
            userManualBuilder.XamlViewModels.Add(new XamlStringViewModel(slideShowString));
            return userManualBuilder;
        }

        /// <summary>
        /// The line break goes at the end of the text; if the text is still null, C# concatenation
        /// treats it as empty, so the result is "\n".
        /// </summary>
        public ISlideShowStringBuilder<IUserManualBuilder> AppendLine()
        {
            slideShowString.Text += "\n";
            return this;
        }

        /// <summary>
        /// The break goes before the content, so "a" followed by AppendLine("b") gives "a\nb", not
        /// "a\nb\n".
        /// </summary>
        public ISlideShowStringBuilder<IUserManualBuilder> AppendLine(string content)
        {
            slideShowString.Text = slideShowString.Text + "\n" + content;
            return this;
        }

        public ISlideShowStringBuilder<IUserManualBuilder> Append(string content)
        {
            slideShowString.Text += content;
            return this;
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }

    }
}
